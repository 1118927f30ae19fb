/*
 * Shows the final confirmation texts and restarts the flow. The follow-up and reminder texts are
 * chosen by whether a guarantor is required, using resource keys translated through
 * LanguageService. Restart clears the applicant and guarantor records on the shared submission,
 * broadcasts RestartNavigation and then goes back one page.
 */
using System;
using System.Windows.Input;
using ElmeRo.ViewModels.Base;
using ElmeRo.Models;
using ElmeRo.Contracts.Services.General;
using ElmeRo.Contracts.Services.Data;
using Prism.Navigation;
using Xamarin.Forms;
using ElmeRo.Services.General;

namespace ElmeRo.ViewModels
{
    public class ConfirmationViewModel : ViewModelBase
    {
        /// <summary>
        /// Submission taken once in the constructor; OnRestart resets some of its members.
        /// </summary>
        Submission _submission;
        readonly ISettingsService _settingsService;
        readonly ILanguageService _languageService;

        #region DefaultCommands
        public ICommand RestartTappedCommand => new Command(OnRestart);
        #endregion

        /// <summary>
        /// Exposes the guarantor requirement so the view can switch its instructions.
        /// </summary>
        public bool FollowupInstructionsWithGuarantor
        {
            get
            {
                return _settingsService.GuarantorRequired;
            }
        }

        public ConfirmationViewModel(INavigationService navigationService,
                                     ISubmissionDataService applicantSubmission,
                                     ISettingsService settingsService,
                                     ILanguageService languageService)
                                        : base(navigationService)
        {
            _submission = applicantSubmission.ApplicantSubmission;
            _settingsService = settingsService;
            _languageService = languageService;
        }

        #region Resource File Text
        public string Followup
        {
            get
            {
                // Example: with GuarantorRequired false, the key FollowUpInstructionNoGuarantor is
                // translated; with true, FollowupInstruction1 is used.
                if (!_settingsService.GuarantorRequired)
                {
                    // The text is translated on every read, so it follows the current culture
                    // whenever bindings refresh.
                    return LanguageService.TranslateText("FollowUpInstructionNoGuarantor");
                }
                else
                    return LanguageService.TranslateText("FollowupInstruction1");
            }
        }

        public string Reminder
        {
            get
            {
                if (!_settingsService.GuarantorRequired)
                {
                    return LanguageService.TranslateText("ReminderNoGuarantor");
                }
                else
                    return LanguageService.TranslateText("Reminder");
            }
        }

        public string ApplicationFormsInfo
        {
            get
            {
                return LanguageService.TranslateText("ApplicationFormsInfo");
            }
        }

        #endregion

        #region Methods

        public async void OnRestart()
        {
            // Only the applicant and guarantor are replaced; the submission's parent info is left
            // unchanged.
            _submission.ApplicantInfo = new Applicant();
            _submission.GuarantorInfo = new Guarantor();
            // The message is sent before the back navigation starts.
            MessagingCenter.Send(this, "RestartNavigation");
            await _navigationService.GoBackAsync();
        }

        #endregion
    }
}
