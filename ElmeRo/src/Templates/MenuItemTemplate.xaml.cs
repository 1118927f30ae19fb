/*
 * Code-behind for a compiled XAML template; the constructor only loads its markup.
 */
using Xamarin.Forms.Xaml;

namespace ElmeRo.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuItemTemplate
    {
        public MenuItemTemplate()
        {
            InitializeComponent();
        }
    }
}
