/*
 * Drives the applicant details form: it edits the Applicant taken from the shared submission
 * service and enables Next only when that applicant is valid. The constructor copies the stored
 * applicant type onto the applicant and subscribes to its PropertyChanged, so every field edit
 * re-queries IsValid through ChangeCanExecute. On Next, a non-adult applicant born within the past
 * year is reclassified as an infant. The flow then either returns the updated applicant to a modal
 * caller or moves on to the parent or signature page.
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
    public class ApplicantInfoViewModel : ViewModelBase
    {
        readonly ISettingsService _settingsService;
        private Applicant _applicant;


        public ApplicantInfoViewModel(INavigationService navigationService,
                                       ISubmissionDataService applicantSubmission,
                                       ISettingsService settingsService)
                                       : base(navigationService)
        {
            _settingsService = settingsService;
            _applicant = applicantSubmission.ApplicantSubmission.ApplicantInfo;

            _applicant.ApplicantType = _settingsService.ApplicantTypeSelection;
            
            _applicant.PropertyChanged += ChildChanged;
            // The can-execute delegate is evaluated again on each ChangeCanExecute call, so Next
            // follows IsValid as fields change.
            NextTappedCommand = new Command(() => OnNext(), () => _applicant.IsValid());
            
        }

        /// <summary>
        /// Any property change on the applicant, whatever its name, re-evaluates the Next command.
        /// </summary>
        private void ChildChanged (object o, System.ComponentModel.PropertyChangedEventArgs e)
        {
            ResetCanExecute();
        }

        void ResetCanExecute()
        {
            (NextTappedCommand as Command).ChangeCanExecute();

        }

        #region DefaultCommands
        public ICommand NextTappedCommand { get; private set; }
        
        #endregion

        #region Methods

        async void OnNext()
        {
            // Example: an applicant of type Child born six months ago meets all three conditions
            // and is stored as Infant, while one born two years ago keeps their type. The HasValue
            // check stops a missing birth date from triggering the reclassification.
            if (!IsAdultApplicant && _applicant.DateOfBirth.HasValue && _applicant.DateOfBirth > DateTime.Now.AddYears(-1)) 
            {
                _settingsService.ApplicantTypeSelection = ApplicantType.Infant.ToString("G");
            }

            // When editing modally, the updated applicant is sent back over MessagingCenter and
            // the modal closes instead of the flow advancing.
            if (IsModal)
            {
                MessagingCenter.Send(this, "UpdateApplicant", _applicant);
                await _navigationService.GoBackAsync(useModalNavigation: true, animated: true);
            }
            else
            {
				// If an adult is inputing info, send him straight to the sign
				// Else, send him to review the parent
                if (!IsAdultApplicant)
                {
                    await _navigationService.NavigateAsync("ParentView");
                }
                else
                {
                    await _navigationService.NavigateAsync("ApplicantSignatureView");
                }
				
            }

            
        }

        #endregion

        public Applicant ApplicantInfo
        {
            get { return _applicant; }
            set
            {
                _applicant = value;
            }
        }

        /// <summary>
        /// Upper bound for the birth date, evaluated on each read, so it is always the current
        /// time.
        /// </summary>
        public DateTime? MaxDateRule => DateTime.Now;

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

        /// <summary>
        /// Infants count as children here, so a reclassified infant still reads as a child
        /// applicant.
        /// </summary>
        public bool IsChildApplicant
        {
            get
            {
                if (!_settingsService.ApplicantTypeSelection.Equals(ApplicantType.Child.ToString("G")) &&
                    !_settingsService.ApplicantTypeSelection.Equals(ApplicantType.Infant.ToString("G")))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public bool IsDependentAdultApplicant
        {
            get
            {
                if (!_settingsService.ApplicantTypeSelection.Equals(ApplicantType.DependentAdult.ToString("G")))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
    }
}
