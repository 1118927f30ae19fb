using System.Windows.Input;
using ElmeRo.ViewModels.Base;
using ElmeRo.Contracts.Services.General;

using Prism.Navigation;
using Xamarin.Forms;
using ElmeRo.Enumerations;

namespace ElmeRo.ViewModels
{
    /// <summary>
    /// Lists what the applicant needs at hand; the lines shown follow the applicant type chosen on
    /// the previous page.
    /// </summary>
    public class RequiredInfoViewModel : ViewModelBase
    {
        readonly ISettingsService _settingsService;

        #region DefaultCommands
        public ICommand NextTappedCommand => new Command(OnNext);
        #endregion

        public RequiredInfoViewModel(INavigationService navigationService,
                                     ISettingsService settingsService)
                                        : base(navigationService)
        {
            _settingsService = settingsService;
        }

        #region Methods
        void OnNext()
        {
            _navigationService.NavigateAsync("ApplicantTermsView");
        }
        #endregion

        public bool IsAdultApplicant
        {
            get { return _settingsService.ApplicantTypeSelection.Equals(ApplicantType.Adult.ToString("G")); }
        }

        /// <summary>
        /// Everyone but an adult comes with a parent or guardian.
        /// </summary>
        public bool IsNonAdultApplicant
        {
            get { return !IsAdultApplicant; }
        }

        /// <summary>
        /// Infants count as children, as on the applicant details page.
        /// </summary>
        public bool IsChildApplicant
        {
            get
            {
                return _settingsService.ApplicantTypeSelection.Equals(ApplicantType.Child.ToString("G")) ||
                       _settingsService.ApplicantTypeSelection.Equals(ApplicantType.Infant.ToString("G"));
            }
        }

        public bool IsDependentAdultApplicant
        {
            get { return _settingsService.ApplicantTypeSelection.Equals(ApplicantType.DependentAdult.ToString("G")); }
        }
    }
}
