/*
 * Records which type of applicant is applying and starts the required-info step. On Next it stores
 * the chosen type in settings, defaulting to Adult when nothing was picked. For an adult it also
 * replaces the submission's parent info with a fresh Parent before navigating.
 */
using System;
using System.Windows.Input;
using ElmeRo.ViewModels.Base;
using ElmeRo.Models;
using ElmeRo.Contracts.Services.General;
using ElmeRo.Contracts.Services.Data;

using Prism.Navigation;
using Xamarin.Forms;
using ElmeRo.Enumerations;

namespace ElmeRo.ViewModels
{
    public class ApplicantQuestionViewModel : ViewModelBase
    {
        readonly ISettingsService _settingsService;
        readonly ISubmissionDataService _submission;
        /// <summary>
        /// Public field set from outside this class; null or empty means no choice was made.
        /// </summary>
        public string ApplicantTypeSelected;

        #region DefaultCommands
        public ICommand NextTappedCommand => new Command(OnNext);
        #endregion

        public bool IsAdultApplicant
        {
            get
            {
                if (!_settingsService.ApplicantTypeSelection.Equals(ApplicantType.Adult.ToString("G")))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public ApplicantQuestionViewModel(INavigationService navigationService,
                               ISettingsService settingsService, ISubmissionDataService applicantSubmission)
                                   : base(navigationService)
        {
            _settingsService = settingsService;
            _submission = applicantSubmission;
        }

        #region Methods

        async void OnNext()
        {
            // Example: when ApplicantTypeSelected is null, the stored value is ApplicantType.Adult
            // formatted with "G", which gives its name.
            _settingsService.ApplicantTypeSelection = String.IsNullOrEmpty(ApplicantTypeSelected) ? ApplicantType.Adult.ToString("G") : ApplicantTypeSelected;

            if (_settingsService.ApplicantTypeSelection.Equals(ApplicantType.Adult.ToString("G")))
            {
                // An adult applicant starts with an empty Parent record, so no earlier parent data
                // carries over.
                _submission.ApplicantSubmission.ParentInfo = new Parent();
            }

            await _navigationService.NavigateAsync("RequiredInfoView");
        }

        #endregion
    }
}
