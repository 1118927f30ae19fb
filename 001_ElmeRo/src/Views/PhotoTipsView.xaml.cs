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
            // Button text comes only from the IsModal triggers, so it stays blank without a
            // BindingContext.
            InitializeComponent();
        }
    }
}
