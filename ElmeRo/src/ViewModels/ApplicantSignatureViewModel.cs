/*
 * Finishes the applicant signature step: the signature captured through SignatureBase is stored on
 * the submission's applicant, and then the flow branches. A modal caller receives the signature
 * over MessagingCenter and the modal closes. Otherwise the guarantor requirement in settings
 * decides between the hand-off page and the photo guide.
 */
using System;
using ElmeRo.ViewModels.Base;
using ElmeRo.Models;
using ElmeRo.Contracts.Services.General;
using ElmeRo.Contracts.Services.Data;
using Prism.Navigation;
using Xamarin.Forms;

namespace ElmeRo.ViewModels
{
    public class ApplicantSignatureViewModel : SignatureBase
    {
        readonly ISettingsService _settingsService;

        public ApplicantSignatureViewModel(INavigationService navigationService,
                                ISubmissionDataService applicantSubmission,
                                ISettingsService settingsService)
                                    : base(navigationService, applicantSubmission)
        {
            _settingsService = settingsService;
        }

        public override async void OnNext()
        {
            // The signature is awaited and stored before any branch, so every path leaves it on
            // the applicant.
            Signature = await SignatureFromStream();
            _applicantData.ApplicantSubmission.ApplicantInfo.SignatureData = Signature;

            if (IsModal)
            {
                // Sends the applicant's Signature property rather than the SignatureData value
                // assigned above.
                MessagingCenter.Send(this, "UpdateApplicantSignature", _applicantData.ApplicantSubmission.ApplicantInfo.Signature);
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
    }
}
