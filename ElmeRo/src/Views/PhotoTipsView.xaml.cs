using ElmeRo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElmeRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoTipsView : ContentPage
    {
        public PhotoTipsView()
        {
            // The button reads Accept; the IsModal trigger turns it to Close when opened from the
            // menu.
            InitializeComponent();
        }
    }
}
