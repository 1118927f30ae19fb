using System.Windows.Input;
using ElmeRo.ViewModels.Base;
using ElmeRo.Services.General;

using Prism.Navigation;
using Xamarin.Forms;

namespace ElmeRo.ViewModels
{
    /// <summary>
    /// Privacy notice opened from the menu; its text is simple HTML from the resources.
    /// </summary>
    public class PrivacyViewModel : ViewModelBase
    {
        #region DefaultCommands
        public ICommand DismissTappedCommand => new Command(OnDismissed);
        #endregion

        public PrivacyViewModel(INavigationService navigationService)
                                    : base(navigationService)
        { }

        /// <summary>
        /// Read in the current language each time the page is opened.
        /// </summary>
        public string Html
        {
            get { return LanguageService.TranslateText("PrivacyText"); }
        }

        void OnDismissed()
        {
            _navigationService.GoBackAsync();
        }
    }
}
