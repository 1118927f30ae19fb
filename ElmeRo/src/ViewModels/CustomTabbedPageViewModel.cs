/*
 * View model for the tabbed page: it passes navigation to the base class and keeps a reference to
 * the language service, with no commands or bound properties of its own.
 */
using Prism.Navigation;
using ElmeRo.Contracts.Services.General;
using ElmeRo.ViewModels.Base;
using Syncfusion.SfRotator.XForms;
using Xamarin.Forms;

namespace ElmeRo.ViewModels
{
    public class CustomTabbedPageViewModel : ViewModelBase
    {
        private readonly ILanguageService _languageService;

        public CustomTabbedPageViewModel(INavigationService navigationService,
                              ISettingsService settingService,
                              ILanguageService languageService)
                                      : base(navigationService)
        {
            _languageService = languageService;
        }
    }
}
