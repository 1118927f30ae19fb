/*
 * Page whose content comes wholly from its compiled XAML; the code-behind only initializes it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElmeRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServiceStatusView : ContentPage
    {
        public ServiceStatusView()
        {
            InitializeComponent();
        }
    }
}
