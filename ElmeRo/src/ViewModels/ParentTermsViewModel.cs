using System.Windows.Input;
using ElmeRo.ViewModels.Base;

using Prism.Navigation;
using Xamarin.Forms;

namespace ElmeRo.ViewModels
{
    /// <summary>
    /// Parent or guardian terms page; accepting moves on to the parent's signature.
    /// </summary>
    public class ParentTermsViewModel : ViewModelBase
    {
        #region DefaultCommands
        public ICommand AcceptCommand => new Command(OnNext);
        #endregion

        public ParentTermsViewModel(INavigationService navigationService)
                                        : base(navigationService)
        { }

        #region Methods
        void OnNext()
        {
            _navigationService.NavigateAsync("ParentSignatureView");
        }
        #endregion
    }
}
