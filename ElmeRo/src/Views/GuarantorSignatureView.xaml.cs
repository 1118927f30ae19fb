/*
 * Builds a XAML signature page and hands its signature pad control to the base class.
 */
using SignaturePad.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElmeRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GuarantorSignatureView : BaseSigContent
    {
        public GuarantorSignatureView ()
		{
			InitializeComponent ();
            // Must follow InitializeComponent, which creates padView; before it, padView is still
            // null.
            base.base_padView = this.padView;
		}
    }
}
