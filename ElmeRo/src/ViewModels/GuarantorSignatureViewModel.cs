/*
 * Finishes the guarantor signature step: the captured signature is stored on the submission's
 * guarantor. A modal caller then receives it over MessagingCenter and the modal closes, while the
 * normal flow continues to the submission review. IsAdultApplicant compares the stored applicant
 * type with the Adult name so the view can vary by applicant.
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
    public class GuarantorSignatureViewModel : SignatureBase
    {
        readonly ISettingsService _settingsService;

        public GuarantorSignatureViewModel(INavigationService navigationService,
                                           ISubmissionDataService applicantSubmission,
                                           ISettingsService settingsService)
                                           : base(navigationService, applicantSubmission)
        {
            _settingsService = settingsService;
        }

        public override async void OnNext()
        {
            // Same capture path as the applicant signature, but the result is written to
            // GuarantorInfo instead.
            Signature = await SignatureFromStream();
            _applicantData.ApplicantSubmission.GuarantorInfo.SignatureData = Signature;

            if (IsModal)
            {
                MessagingCenter.Send(this, "UpdateGuarantorSignature", _applicantData.ApplicantSubmission.GuarantorInfo.Signature);
                await _navigationService.GoBackAsync(useModalNavigation: true, animated: true);
            }
            else
            {
                await _navigationService.NavigateAsync("ReviewSubmissionView");
            }

        }

        public bool IsAdultApplicant
        {
            get
            {
                // Example: a stored type of Child makes this false; only the exact Adult name
                // gives true.
                if (!_settingsService.ApplicantTypeSelection.Equals(Enumerations.ApplicantType.Adult.ToString("G")))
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
