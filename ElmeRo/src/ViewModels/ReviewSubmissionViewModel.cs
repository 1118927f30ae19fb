using System;
using System.Windows.Input;
using ElmeRo.ViewModels.Base;
using ElmeRo.Models;
using ElmeRo.Contracts.Services.General;
using ElmeRo.Contracts.Services.Data;
using ElmeRo.Services.General;

using Prism.Navigation;
using Xamarin.Forms;
using ElmeRo.Enumerations;

namespace ElmeRo.ViewModels
{
    /// <summary>
    /// Review of the whole application before it is sent; each part can be edited on its own page,
    /// opened modally, which sends its update back here.
    /// </summary>
    public class ReviewSubmissionViewModel : ViewModelBase
    {
        readonly ISubmissionDataService _applicantData;
        readonly ISettingsService _settingsService;
        readonly IDialogService _dialogService;

        #region DefaultCommands
        public ICommand NextTappedCommand => new Command(OnSubmit);

        public ICommand EditApplicantPhotoCommand => new Command(() => OpenModal("CameraView"));

        public ICommand EditApplicantCommand => new Command(() => OpenModal("ApplicantInfoView"));

        public ICommand EditApplicantSignatureCommand => new Command(() => OpenModal("ApplicantSignatureView"));

        public ICommand EditParentCommand => new Command(() => OpenModal("ParentView"));

        public ICommand EditParentSignatureCommand => new Command(() => OpenModal("ParentSignatureView"));

        public ICommand EditGuarantorCommand => new Command(() => OpenModal("GuarantorView"));

        public ICommand EditGuarantorSignatureCommand => new Command(() => OpenModal("GuarantorSignatureView"));
        #endregion

        public ReviewSubmissionViewModel(INavigationService navigationService,
                                         ISubmissionDataService applicantSubmission,
                                         ISettingsService settingsService,
                                         IDialogService dialogService)
                                            : base(navigationService)
        {
            _applicantData = applicantSubmission;
            _settingsService = settingsService;
            _dialogService = dialogService;

            // The edit pages change the shared submission and then send their message; each
            // message refreshes what shows that part.
            MessagingCenter.Subscribe<ApplicantInfoViewModel, Applicant>(this, "UpdateApplicant", (sender, arg) =>
            {
                RaisePropertyChanged(nameof(ApplicantInfo));
                RaisePropertyChanged(nameof(GuarantorDeclaration));
            });
            MessagingCenter.Subscribe<ApplicantSignatureViewModel, ImageSource>(this, "UpdateApplicantSignature", (sender, arg) => RaisePropertyChanged(nameof(ApplicantSignature)));
            MessagingCenter.Subscribe<CameraViewModel, ImageSource>(this, "UpdateApplicantPhoto", (sender, arg) => RaisePropertyChanged(nameof(ApplicantPhoto)));
            MessagingCenter.Subscribe<ParentViewModel, Parent>(this, "UpdateParent", (sender, arg) => RaisePropertyChanged(nameof(ParentInfo)));
            MessagingCenter.Subscribe<ParentSignatureViewModel, ImageSource>(this, "UpdateParentSignature", (sender, arg) => RaisePropertyChanged(nameof(ParentSignature)));
            MessagingCenter.Subscribe<GuarantorViewModel, Guarantor>(this, "UpdateGuarantor", (sender, arg) =>
            {
                RaisePropertyChanged(nameof(GuarantorInfo));
                RaisePropertyChanged(nameof(GuarantorDeclaration));
            });
            MessagingCenter.Subscribe<GuarantorSignatureViewModel, ImageSource>(this, "UpdateGuarantorSignature", (sender, arg) => RaisePropertyChanged(nameof(GuarantorSignature)));
        }

        #region Submission
        public Applicant ApplicantInfo => _applicantData.ApplicantSubmission.ApplicantInfo;

        public Parent ParentInfo => _applicantData.ApplicantSubmission.ParentInfo;

        public Guarantor GuarantorInfo => _applicantData.ApplicantSubmission.GuarantorInfo;

        public ImageSource ApplicantPhoto => ApplicantInfo.Photo;

        public ImageSource ApplicantSignature => ApplicantInfo.Signature;

        public ImageSource ParentSignature => ParentInfo.Signature;

        public ImageSource GuarantorSignature => GuarantorInfo.Signature;

        /// <summary>
        /// The guarantor's statement, naming the guarantor and the applicant.
        /// </summary>
        public string GuarantorDeclaration
        {
            get { return String.Format(LanguageService.TranslateText("GuarantorDeclaration"), GuarantorInfo.FullName, ApplicantInfo.FullName); }
        }
        #endregion

        #region ApplicantType
        public bool IsAdultApplicant
        {
            get { return _settingsService.ApplicantTypeSelection.Equals(ApplicantType.Adult.ToString("G")); }
        }

        /// <summary>
        /// Infants count as children, as on the applicant details page.
        /// </summary>
        public bool IsChildApplicant
        {
            get
            {
                return _settingsService.ApplicantTypeSelection.Equals(ApplicantType.Child.ToString("G")) ||
                       _settingsService.ApplicantTypeSelection.Equals(ApplicantType.Infant.ToString("G"));
            }
        }

        public bool IsDependentAdultApplicant
        {
            get { return _settingsService.ApplicantTypeSelection.Equals(ApplicantType.DependentAdult.ToString("G")); }
        }

        /// <summary>
        /// Only an adult signs for themself; the others have a parent who signs.
        /// </summary>
        public bool ShowAdultApplicant => IsAdultApplicant;

        public bool ShowParentInfo => !IsAdultApplicant;

        public bool ShowGuarantorInfo => _settingsService.GuarantorRequired;

        public bool IsPublicMode
        {
            get { return true; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Edit pages are opened modally with IsModal, so that they send their update and close.
        /// </summary>
        void OpenModal(string page)
        {
            _navigationService.NavigateAsync(page, new NavigationParameters { { "IsModal", true } }, true, true);
        }

        /// <summary>
        /// Sends the application; a refusal or an unreachable server leaves the user here with an
        /// error dialog, so that it can be sent again.
        /// </summary>
        async void OnSubmit()
        {
            bool sent = false;
            string errorMessage = LanguageService.TranslateText("SubmissionErrorMessage");

            _dialogService.ShowBusy(LanguageService.TranslateText("Submitting"));
            try
            {
                sent = await _applicantData.SendSubmission();
            }
            catch
            {
                // No answer from the server, such as no Internet signal.
                errorMessage = LanguageService.TranslateText("ServiceDownMessage");
            }
            _dialogService.HideBusy();

            if (sent)
            {
                await _navigationService.NavigateAsync("ConfirmationView");
            }
            else
            {
                await _dialogService.ShowDialog(errorMessage, LanguageService.TranslateText("Error"), LanguageService.TranslateText("GotIt"));
            }
        }
        #endregion
    }
}
