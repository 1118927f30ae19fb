using System.Windows.Input;
using ElmeRo.ViewModels.Base;

using Prism.Navigation;
using Xamarin.Forms;

namespace ElmeRo.ViewModels
{
    /// <summary>
    /// Photo check list; in the flow it opens the camera, and opened from the menu it just closes.
    /// </summary>
    public class PhotoTipsViewModel : ViewModelBase
    {
        #region DefaultCommands
        public ICommand NextTappedCommand => new Command(OnNext);
        #endregion

        public PhotoTipsViewModel(INavigationService navigationService)
                                    : base(navigationService)
        { }

        #region Methods
        void OnNext()
        {
            if (IsModal)
            {
                _navigationService.GoBackAsync();
            }
            else
            {
                // The camera page is shown modally, and its view model closes it the same way.
                _navigationService.NavigateAsync("CameraView", useModalNavigation: true);
            }
        }
        #endregion
    }
}
