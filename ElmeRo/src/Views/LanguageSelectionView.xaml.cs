/*
 * Code-behind for a Xamarin.Forms page whose XAML is compiled at build time; it only loads that
 * markup.
 */
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElmeRo.Views
{
  [SuppressMessage("FxCopReliabilityRules", "CA2007:DoNotDirectlyAwaitATask")]
  [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = "Base Xamarin.Forms types do not have public Dispose, so there is no need to suppress calls to GC")]
  [XamlCompilation(XamlCompilationOptions.Compile)]
  public partial class LanguageSelectionView : ContentPage
  {
    public LanguageSelectionView()
    {
      // Builds the controls declared in the page's XAML, so the page is empty until this runs.
      InitializeComponent();
    }
  }
}
