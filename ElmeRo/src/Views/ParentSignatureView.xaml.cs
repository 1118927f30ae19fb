/*
 * Builds the XAML-defined view and passes its padView control to the inherited base_padView field.
 */
using ElmeRo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElmeRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ParentSignatureView : BaseSigContent
    {
        public ParentSignatureView()
        {
            InitializeComponent();
            // padView exists only after InitializeComponent runs, so this assignment must stay
            // after that call.
            base_padView = padView;
        }
    }
}
