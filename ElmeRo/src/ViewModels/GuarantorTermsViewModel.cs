/*
 * Accepting the guarantor terms always moves on to the guarantor page; unlike the applicant terms,
 * there is no modal branch.
 */
using System.Windows.Input;
using ElmeRo.ViewModels.Base;

using Prism.Navigation;
using Xamarin.Forms;
using ElmeRo.Enumerations;

namespace ElmeRo.ViewModels
{
    public class GuarantorTermsViewModel : ViewModelBase
    {
        #region DefaultCommands
        public ICommand AcceptCommand => new Command(OnNext);
        #endregion

        public GuarantorTermsViewModel(INavigationService navigationService)
                                        : base(navigationService)
        { }

        #region Methods
        void OnNext()
        {
            // The navigation task is not awaited.
            _navigationService.NavigateAsync("GuarantorView");
        }
        #endregion
    }
}
