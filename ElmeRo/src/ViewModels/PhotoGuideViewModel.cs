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
    /// Photo guide: a rotator of example images for the applicant type; Proceed is enabled once
    /// the last image has been shown.
    /// </summary>
    public class PhotoGuideViewModel : ViewModelBase
    {
        readonly ISettingsService _settingsService;
        bool _nextIsEnabled;

        #region DefaultCommands
        public ICommand NextCommand { get; private set; }
        #endregion

        public PhotoGuideViewModel(INavigationService navigationService,
                                   IPhotoGuideService photoGuideService,
                                   ISettingsService settingsService)
                                        : base(navigationService)
        {
            _settingsService = settingsService;

            // Adults and dependent adults get the adult guide, infants their own, children the
            // child one.
            string applicantType = _settingsService.ApplicantTypeSelection;
            if (applicantType.Equals(ApplicantType.Infant.ToString("G")))
            {
                ImageCollection = photoGuideService.GetImagesForInfantGuide();
            }
            else if (applicantType.Equals(ApplicantType.Child.ToString("G")))
            {
                ImageCollection = photoGuideService.GetImagesForChildGuide();
            }
            else
            {
                ImageCollection = photoGuideService.GetImagesForAdultGuide();
            }

            // The page hands this command to its button, so CanExecute enables it, as the
            // IsEnabled binding does.
            NextCommand = new Command(OnNext, () => NextIsEnabled);
        }

        public List<PhotoGuideModel> ImageCollection { get; private set; }

        public bool NextIsEnabled
        {
            get { return _nextIsEnabled; }
            set
            {
                _nextIsEnabled = value;
                RaisePropertyChanged(nameof(NextIsEnabled));
                (NextCommand as Command).ChangeCanExecute();
            }
        }

        #region Methods
        void OnNext()
        {
            _navigationService.NavigateAsync("PhotoTipsView");
        }
        #endregion
    }
}
