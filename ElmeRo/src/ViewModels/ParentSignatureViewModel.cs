using ElmeRo.ViewModels.Base;
using ElmeRo.Contracts.Services.General;
using ElmeRo.Contracts.Services.Data;
using Prism.Navigation;
using Xamarin.Forms;
using ElmeRo.Enumerations;

namespace ElmeRo.ViewModels
{
    /// <summary>
    /// Parent or guardian signature step; after saving the signature it goes to the guarantor
    /// hand-off if one is needed, otherwise to the photo guide.
    /// </summary>
    public class ParentSignatureViewModel : SignatureBase
    {
        readonly ISettingsService _settingsService;

        public ParentSignatureViewModel(INavigationService navigationService,
                                        ISubmissionDataService applicantSubmission,
                                        ISettingsService settingsService)
                                            : base(navigationService, applicantSubmission)
        {
            _settingsService = settingsService;
        }

        public override async void OnNext()
        {
            // The signature is read from the pad and stored on the parent before any navigation.
            Signature = await SignatureFromStream();
            _applicantData.ApplicantSubmission.ParentInfo.SignatureData = Signature;

            // When opened from review, it sends the signature back and closes instead of moving
            // on.
            if (IsModal)
            {
                MessagingCenter.Send(this, "UpdateParentSignature", _applicantData.ApplicantSubmission.ParentInfo.Signature);
                await _navigationService.GoBackAsync(useModalNavigation: true, animated: true);
            }
            else if (_settingsService.GuarantorRequired)
            {
                await _navigationService.NavigateAsync("HandOffView");
            }
            else
            {
                await _navigationService.NavigateAsync("PhotoGuideView");
            }
        }

        /// <summary>
        /// The pad's caption asks for the parent's signature while this is false.
        /// </summary>
        public bool IsAdultApplicant
        {
            get { return _settingsService.ApplicantTypeSelection.Equals(ApplicantType.Adult.ToString("G")); }
        }
    }
}
