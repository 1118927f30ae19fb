/*
 * Accepting the applicant terms closes the page when it was shown modally and otherwise continues
 * to the applicant info page.
 */
using System.Windows.Input;
using ElmeRo.ViewModels.Base;

using Prism.Navigation;
using Xamarin.Forms;

namespace ElmeRo.ViewModels
{
    public class ApplicantTermsViewModel : ViewModelBase
    {
        #region DefaultCommands
        /// <summary>
        /// A new Command is built each time this property is read.
        /// </summary>
        public ICommand AcceptCommand => new Command(DismissModal);
        #endregion

        public ApplicantTermsViewModel(INavigationService navigationService)
                                        : base(navigationService)
        { }

        void DismissModal()
        {
            if (IsModal)
            {
                _navigationService.GoBackAsync();
            }
            else
            {
                _navigationService.NavigateAsync("ApplicantInfoView");
            }
        }
    }
}
