using System.Collections.Generic;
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
    /// <summary>
    /// Shows the photo just taken beside the optimal example and the checks for the applicant
    /// type; Retake returns to the camera, Accept goes on.
    /// </summary>
    public class PhotoValidationViewModel : ViewModelBase
    {
        readonly ISubmissionDataService _applicantData;
        readonly ISettingsService _settingsService;

        #region DefaultCommands
        public ICommand NextCommand => new Command(OnNext);

        public ICommand RetakeTappedCommand => new Command(OnRetake);
        #endregion

        public PhotoValidationViewModel(INavigationService navigationService,
                                        ISubmissionDataService applicantSubmission,
                                        IPhotoGuideService photoGuideService,
                                        ISettingsService settingsService)
                                            : base(navigationService)
        {
            _applicantData = applicantSubmission;
            _settingsService = settingsService;

            // Adults and dependent adults are checked against the adult list and example; children
            // and infants against the child example and their own lists.
            string applicantType = _settingsService.ApplicantTypeSelection;
            if (applicantType.Equals(ApplicantType.Infant.ToString("G")))
            {
                ImageCollection = photoGuideService.GetImagesForInfantValidation();
                OptimalExample = photoGuideService.GetChildOptimalExampleImage();
            }
            else if (applicantType.Equals(ApplicantType.Child.ToString("G")))
            {
                ImageCollection = photoGuideService.GetImagesForChildValidation();
                OptimalExample = photoGuideService.GetChildOptimalExampleImage();
            }
            else
            {
                ImageCollection = photoGuideService.GetImagesForAdultValidation();
                OptimalExample = photoGuideService.GetAdultOptimalExampleImage();
            }
        }

        public List<PhotoGuideModel> ImageCollection { get; private set; }

        public string OptimalExample { get; private set; }

        public ImageSource ApplicantThumbnailPhoto
        {
            get { return _applicantData.ApplicantSubmission.ApplicantInfo.ThumbnailPhoto; }
        }

        #region Methods
        void OnRetake()
        {
            // This page lies over the camera page, which opens the camera again when it shows.
            _navigationService.GoBackAsync();
        }

        void OnNext()
        {
            if (_settingsService.GuarantorRequired)
            {
                _navigationService.NavigateAsync("GuarantorSignatureView");
            }
            else
            {
                _navigationService.NavigateAsync("ReviewSubmissionView");
            }
        }
        #endregion
    }
}
