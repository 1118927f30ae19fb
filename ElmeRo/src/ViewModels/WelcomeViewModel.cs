using System.Windows.Input;
using ElmeRo.ViewModels.Base;

using Prism.Navigation;
using Xamarin.Forms;

namespace ElmeRo.ViewModels
{
    /// <summary>
    /// Welcome page, the root of the application tab; Proceed starts the flow with the applicant
    /// type question.
    /// </summary>
    public class WelcomeViewModel : ViewModelBase
    {
        #region DefaultCommands
        public ICommand NextTappedCommand => new Command(OnNext);
        #endregion

        public WelcomeViewModel(INavigationService navigationService)
                                    : base(navigationService)
        { }

        #region Methods
        void OnNext()
        {
            _navigationService.NavigateAsync("ApplicantQuestionView");
        }
        #endregion
    }
}
