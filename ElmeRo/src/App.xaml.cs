/*
 * Sets up the app at launch through Prism: dependency registration, the Syncfusion licence, the
 * XAML resources, the stored language, the service status check and the first navigation to the
 * tabbed page with the welcome tab selected. Prism calls RegisterTypes before OnInitialized, so
 * the services that OnInitialized and its helpers resolve from the container are already
 * registered. The app also listens for a restart message from the confirmation page. When that
 * message arrives, it replaces the whole navigation stack with a fresh tabbed page.
 */
namespace ElmeRo
{
	using Syncfusion.Licensing;
    using Prism.DryIoc;
    using Prism.Ioc;
    using Xamarin.Forms;
    using ElmeRo.Contracts.Repository;
    using ElmeRo.Contracts.Services.Data;
    using ElmeRo.Contracts.Services.General;
    using ElmeRo.Repository;
    using ElmeRo.Services.Data;
    using ElmeRo.Services.General;
    using ElmeRo.ViewModels;
    using ElmeRo.Views;

	public partial class App : PrismApplication
	{
		protected override async void OnInitialized()
		{
			// Register before InitializeComponent so Syncfusion controls created from XAML find
			// the licence.
			SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");
			InitializeComponent();
            // Runs before the first navigation, so pages built by that navigation are created
            // after the culture has been set.
            ApplyStoredLanguage();
            // The App itself is the subscriber and is never unsubscribed here. Only messages sent
            // by a ConfirmationViewModel with exactly this message name reach the handler.
            MessagingCenter.Subscribe<ConfirmationViewModel>(this, "RestartNavigation", OnRestartNavigation);
            // CheckServiceStatus is async void and is not awaited, so the navigation below starts
            // without waiting for the server's answer and the status check runs alongside it.
            CheckServiceStatus();
            // The query parameter picks the initially selected tab.
            await NavigationService.NavigateAsync($"CustomTabbedPage?selectedTab=WelcomeView");
        }

        /// <summary>
        /// Services are single instances, so every page shares one submission and one settings
        /// store; the views are those that the flow and the menu navigate to.
        /// </summary>
        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            // Pages that take these interfaces in their constructors get the same instances that
            // the App resolves through Container.Resolve.
            containerRegistry.RegisterSingleton<IGenericRepository, GenericRepository>();
            containerRegistry.RegisterSingleton<ISettingsService, SettingsService>();
            containerRegistry.RegisterSingleton<ILanguageService, LanguageService>();
            containerRegistry.RegisterSingleton<IDialogService, DialogService>();
            containerRegistry.RegisterSingleton<IConnectionService, ConnectionService>();
            containerRegistry.RegisterSingleton<IStatusDataService, StatusDataService>();
            containerRegistry.RegisterSingleton<ISubmissionDataService, SubmissionDataService>();
            containerRegistry.RegisterSingleton<IPhotoGuideService, PhotoGuideService>();

            // Prism uses each view's class name as its navigation key, so names in URIs such as
            // "CustomTabbedPage" and "WelcomeView" must match these types exactly.
            containerRegistry.RegisterForNavigation<NavigationPage>();
            containerRegistry.RegisterForNavigation<GALLANORNavigationPage>();
            containerRegistry.RegisterForNavigation<CustomTabbedPage>();
            containerRegistry.RegisterForNavigation<WelcomeView>();
            containerRegistry.RegisterForNavigation<ApplicantQuestionView>();
            containerRegistry.RegisterForNavigation<RequiredInfoView>();
            containerRegistry.RegisterForNavigation<ApplicantTermsView>();
            containerRegistry.RegisterForNavigation<ApplicantInfoView>();
            containerRegistry.RegisterForNavigation<ApplicantSignatureView>();
            containerRegistry.RegisterForNavigation<ParentView>();
            containerRegistry.RegisterForNavigation<ParentTermsView>();
            containerRegistry.RegisterForNavigation<ParentSignatureView>();
            containerRegistry.RegisterForNavigation<HandOffView>();
            containerRegistry.RegisterForNavigation<GuarantorTermsView>();
            containerRegistry.RegisterForNavigation<GuarantorView>();
            containerRegistry.RegisterForNavigation<PhotoGuideView>();
            containerRegistry.RegisterForNavigation<PhotoTipsView>();
            containerRegistry.RegisterForNavigation<CameraView>();
            containerRegistry.RegisterForNavigation<PhotoValidationView>();
            containerRegistry.RegisterForNavigation<GuarantorSignatureView>();
            containerRegistry.RegisterForNavigation<ReviewSubmissionView>();
            containerRegistry.RegisterForNavigation<ConfirmationView>();
            containerRegistry.RegisterForNavigation<MenuView>();
            containerRegistry.RegisterForNavigation<AboutView>();
            containerRegistry.RegisterForNavigation<PrivacyView>();
            containerRegistry.RegisterForNavigation<ContactView>();
            // The language page shows the about page's language and kiosk choices.
            containerRegistry.RegisterForNavigation<LanguageSelectionView, AboutViewModel>();
        }

        /// <summary>
        /// Sets up the status dialogs, then asks the server, asking again until it answers "1".
        /// </summary>
        private async void CheckServiceStatus()
        {
            // Resolved here instead of injected, because the App gets its services from the
            // container after RegisterTypes has run.
            IStatusDataService statusDataService = Container.Resolve<IStatusDataService>();
            statusDataService.InitializeMessenger();
            // The awaited check keeps this method suspended while it repeats, but OnInitialized
            // has already moved on.
            await statusDataService.CheckServiceStatus(true);
        }

        /// <summary>
        /// A language chosen before a restart stands; with none stored, the device's is taken.
        /// </summary>
        private void ApplyStoredLanguage()
        {
            ILanguageService languageService = Container.Resolve<ILanguageService>();
            languageService.SetCulture(languageService.GetLanguage());
        }

        /// <summary>
        /// Ignores its sender; any matching message restarts navigation the same way.
        /// </summary>
        private async void OnRestartNavigation(ConfirmationViewModel sender)
        {
            // The leading slash makes this an absolute URI, so Prism discards the current stack
            // instead of pushing onto it. The startup navigation uses the same target without the
            // slash.
            await NavigationService.NavigateAsync("/CustomTabbedPage?selectedTab=WelcomeView");
        }
    }
}
