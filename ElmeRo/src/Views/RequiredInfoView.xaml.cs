/*
 * Xamarin.Forms page whose content comes entirely from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElmeRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RequiredInfoView : ContentPage
    {
        public RequiredInfoView()
        {
            // Builds the XAML layout before any of its elements are used.
            InitializeComponent();
        }
    }
}
