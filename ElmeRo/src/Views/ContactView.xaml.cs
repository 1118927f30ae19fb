/*
 * Code-behind for a Xamarin.Forms page whose layout comes from build-time-compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElmeRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ContactView : ContentPage
    {
        public ContactView()
        {
            // Builds the XAML-defined content, which must happen before named elements are used.
            InitializeComponent();
        }
    }
}
