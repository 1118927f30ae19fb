using System.Windows.Input;
using ElmeRo.ViewModels.Base;

using Prism.Navigation;
using Xamarin.Forms;

namespace ElmeRo.ViewModels
{
    /// <summary>
    /// Asks for the phone to be handed to the guarantor, whose terms come next.
    /// </summary>
    public class HandOffViewModel : ViewModelBase
    {
        #region DefaultCommands
        public ICommand NextTappedCommand => new Command(OnNext);
        #endregion

        public HandOffViewModel(INavigationService navigationService)
                                    : base(navigationService)
        { }

        #region Methods
        void OnNext()
        {
            _navigationService.NavigateAsync("GuarantorTermsView");
        }
        #endregion
    }
}
