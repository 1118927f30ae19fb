/*
 * Code-behind for a Xamarin.Forms page whose content comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElmeRo.Views
{   
    [XamlCompilation(XamlCompilationOptions.Compile)]  
    public partial class WelcomeView : ContentPage
    {
        #region Constructors
        public WelcomeView()
        {
            // Builds the XAML layout; named elements stay null until this runs.
            InitializeComponent();
        }
        #endregion
    }
}
