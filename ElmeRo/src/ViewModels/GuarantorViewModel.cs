/*
 * Backs a guarantor entry screen. It takes the guarantor record from the shared submission data,
 * watches that record for property changes, and enables Next only while the record reports itself
 * valid. On Next, when IsModal is set, it sends the record through MessagingCenter and goes back;
 * otherwise it navigates on to the photo guide page.
 */
using System;
using System.Windows.Input;
using Prism.Navigation;
using ElmeRo.Contracts.Services.Data;
using ElmeRo.Contracts.Services.General;
using Xamarin.Forms;
using ElmeRo.Models;
using ElmeRo.ViewModels.Base;
using System.ComponentModel;
using ElmeRo.Enumerations;

namespace ElmeRo.ViewModels
{
    public class GuarantorViewModel : ViewModelBase
    {
        private Guarantor _guarantor;
        private readonly ISettingsService _settingsService;

        public ICommand NextTappedCommand { get; private set; }

        private bool _showModal;

        public bool ShowModal
        {
            get { return _showModal; }
            set
            {
                _showModal = value;
                RaisePropertyChanged(nameof(ShowModal));
            }
        }

        public GuarantorViewModel(INavigationService navigationService,
                                ISubmissionDataService applicantSubmission,
                                ISettingsService settingsService) : base(navigationService)
        {
            _settingsService = settingsService;
            _guarantor = applicantSubmission.ApplicantSubmission.GuarantorInfo;
            // Each change on the record re-queries the command's can-execute state, so bound
            // buttons follow IsValid as fields are edited.
            _guarantor.PropertyChanged += ChildChanged;

            // The can-execute check reads whatever _guarantor holds when it runs.
            NextTappedCommand = new Command(() => { OnNext(); },
                                            () => { return _guarantor.IsValid(); });
        }

        private void ChildChanged(object o, PropertyChangedEventArgs e)
        {
            ResetCanExecute();
        }

        private void ResetCanExecute()
        {
            (NextTappedCommand as Command)?.ChangeCanExecute();
        }

        private async void OnNext()
        {
            if (IsModal)
            {
                // Subscribers must listen for the "UpdateGuarantor" key with GuarantorViewModel as
                // the sender type to receive the edited record.
                MessagingCenter.Send(this, "UpdateGuarantor", GuarantorInfo);
                _navigationService.GoBackAsync(null, true, true);
            }
            else
            {
                await _navigationService.NavigateAsync("PhotoGuideView");
            }
        }

        public Guarantor GuarantorInfo
        {
            get { return _guarantor; }
            set
            {
                _guarantor = value;
                RaisePropertyChanged(nameof(GuarantorInfo));
            }
        }

        public bool IsAdultApplicant
        {
            get
            {
                // ToString("G") gives the enum member's name, so this is true only when the stored
                // selection equals "Adult".
                if (_settingsService.ApplicantTypeSelection.Equals(ApplicantType.Adult.ToString("G")))
                    return true;
                else
                    return false;
            }
        }
    }
}
