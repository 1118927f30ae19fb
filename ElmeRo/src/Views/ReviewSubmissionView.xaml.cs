/*
 * Code-behind for a Xamarin.Forms page whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElmeRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ReviewSubmissionView : ContentPage
    {
        public ReviewSubmissionView()
        {
            // Builds the page's XAML-defined content.
            InitializeComponent();
        }
    }
}
