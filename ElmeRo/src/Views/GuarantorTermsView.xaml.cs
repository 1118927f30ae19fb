/*
 * Xamarin.Forms page whose content comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElmeRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GuarantorTermsView : ContentPage
    {
        public GuarantorTermsView()
        {
            // Builds the XAML-declared layout into this page.
            InitializeComponent();
        }
    }
}
