/*
 * Code-behind for a Xamarin.Forms page whose layout comes entirely from its XAML, compiled at
 * build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ElmeRo.Extensions;
using Xamarin.Essentials;
using Acr.UserDialogs;

namespace ElmeRo.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ParentTermsView : ContentPage
	{
		public ParentTermsView ()
		{
			// Builds the XAML-declared controls; named elements stay null until this call runs.
			InitializeComponent ();
		}
	}
}
