namespace ElmeRo
{
	using Syncfusion.Licensing;
    using Prism.DryIoc;

	public partial class App : PrismApplication
	{
        private void __InitComponentRuntime() {
            Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(App));
        }

		protected override async void OnInitialized()
		{
			// Register before InitializeComponent so Syncfusion controls created from XAML find
			// the licence.
			SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");
			InitializeComponent();
            CheckServiceStatus();
            // The query parameter picks the initially selected tab.
            await NavigationService.NavigateAsync($"CustomTabbedPage?selectedTab=WelcomeView");
        }
    }
}
