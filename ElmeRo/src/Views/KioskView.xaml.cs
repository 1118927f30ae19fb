/*
 * Xamarin.Forms page built from XAML that is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ElmeRo.ViewModels;

namespace ElmeRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KioskView : ContentPage
    {
        public KioskView()
        {
            // Creates the controls declared in XAML; they must exist before any use.
            InitializeComponent();
        }
	}
}
