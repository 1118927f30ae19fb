/*
 * Tabbed page whose tabs from its XAML markup get a welcome tab, with a translated title, placed
 * first when the page is built.
 */
using ElmeRo.Services.General;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElmeRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomTabbedPage : TabbedPage
    {
        public CustomTabbedPage()
        {
            InitializeComponent();
            // Runs after InitializeComponent so that inserting at index 0 puts the welcome tab
            // ahead of the tabs declared in XAML.
            SetupTabs();
        }

        private void SetupTabs()
        {
            Children.Insert(0, new GALLANORNavigationPage(new WelcomeView()) { Title = LanguageService.TranslateText("Application"), IconImageSource = "faidcard.png" });
        }
    }
}
