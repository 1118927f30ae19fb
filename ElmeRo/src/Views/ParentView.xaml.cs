/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is precompiled.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElmeRo.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ParentView : ContentPage
	{
		public ParentView()
		{
			// Builds the controls declared in the page's XAML.
			InitializeComponent();
		}
	}
}
