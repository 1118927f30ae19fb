/*
 * A content page whose constructor only loads its XAML layout, compiled ahead by the attribute.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElmeRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApplicantInfoView : ContentPage
    {
        public ApplicantInfoView()
        {
            InitializeComponent();
        }
    }
}
