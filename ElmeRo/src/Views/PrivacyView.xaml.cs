/*
 * Code-behind for a Xamarin.Forms page whose content is declared in XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElmeRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PrivacyView : ContentPage
    {
        public PrivacyView()
        {
            // Builds the XAML-declared content; without this call the page stays empty.
            InitializeComponent();
        }
    }
}
