/*
 * Builds a compiled XAML signature view and passes its pad control to the base class.
 */
using System.CodeDom.Compiler;
using Xamarin.Forms.Xaml;

namespace ElmeRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApplicantSignatureView : BaseSigContent
    {
        public ApplicantSignatureView()
        {
            InitializeComponent();
            // Runs after InitializeComponent, since that call assigns padView.
            base.base_padView = padView;
        }
    }
}
