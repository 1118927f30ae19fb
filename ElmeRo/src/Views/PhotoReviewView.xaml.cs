using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElmeRo.Views
{
    /// <summary>
    /// Photo Review View class
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoReviewView : ContentPage
    {
        /// <summary>
        /// Photo Review View
        /// </summary>
        public PhotoReviewView()
        {
            // Builds the XAML tree; the spinner follows the image's own IsLoading rather than the
            // view model.
            InitializeComponent();
        }

    }
}
