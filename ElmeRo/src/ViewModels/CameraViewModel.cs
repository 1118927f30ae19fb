/*
 * Backs the camera page: it stores a chosen full photo and thumbnail on the submission's applicant
 * and then either returns or advances. When the page was opened modally, the photo is broadcast
 * over MessagingCenter and the modal closes; otherwise the flow goes on to photo validation.
 * Cancel and Next both just close the modal, and ReturnMainPage goes back to the navigation root.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using ElmeRo.ViewModels.Base;

using Prism.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ElmeRo.Models;
using ElmeRo.Contracts.Services.Data;
using ElmeRo.Contracts.Services.General;

namespace ElmeRo.ViewModels
{
    public class CameraViewModel : ViewModelBase
    {
        readonly ISubmissionDataService _applicantData;
        readonly ISettingsService _settingsService;

        #region DefaultCommands
        public ICommand NextTappedCommand => new Command(OnNext);
        #endregion

        public CameraViewModel(INavigationService navigationService, ISubmissionDataService applicantSubmission,
                               ISettingsService settingsService)
                                : base(navigationService)
        {
            _applicantData = applicantSubmission;
            _settingsService = settingsService;
        }

        #region Methods

        public void CancelCapture()
        {
            // The navigation is not awaited, so the method returns before the modal has closed.
            _navigationService.GoBackAsync(useModalNavigation: true, animated: true);
        }

        void OnNext()
        {
            _navigationService.GoBackAsync(useModalNavigation: true, animated: true);
        }

        public async void SelectPhoto(ImageSource fullPhoto, ImageSource thumbnailPhoto)
        {
            // Both images are written before navigation, so the next page can read them from the
            // shared submission.
            ApplicantInfo.Photo = fullPhoto;
            ApplicantInfo.ThumbnailPhoto = thumbnailPhoto;

            if (IsModal)
            {
                MessagingCenter.Send(this, "UpdateApplicantPhoto", fullPhoto);
                await _navigationService.GoBackAsync(useModalNavigation: true, animated: true);
            }
            else
            {
                await _navigationService.NavigateAsync("PhotoValidationView");
            }


        }
        #endregion

        /// <summary>
        /// Reads and writes the submission service's applicant directly, with no field of its own;
        /// the setter replaces it there and notifies bindings.
        /// </summary>
        public Applicant ApplicantInfo
        {
            get { return _applicantData.ApplicantSubmission.ApplicantInfo; }
            set
            {
                _applicantData.ApplicantSubmission.ApplicantInfo = value;
                RaisePropertyChanged("ApplicantInfo");
            }
        }

        public async Task ReturnMainPage()
        {
            await _navigationService.GoBackToRootAsync();
        }
    }
}
