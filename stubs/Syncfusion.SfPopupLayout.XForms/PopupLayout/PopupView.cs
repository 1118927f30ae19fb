// Stand-in for Syncfusion.XForms.PopupLayout.PopupView, PopupStyle and their enums: what the popup shows, as the app's XAML sets it.
using Xamarin.Forms;

namespace Syncfusion.XForms.PopupLayout
{
    public class PopupView : ContentView
    {
        public static readonly BindableProperty HeaderTitleProperty =
            BindableProperty.Create(nameof(HeaderTitle), typeof(string), typeof(PopupView), null);

        public static readonly BindableProperty AcceptButtonTextProperty =
            BindableProperty.Create(nameof(AcceptButtonText), typeof(string), typeof(PopupView), null);

        public string HeaderTitle
        {
            get => (string)GetValue(HeaderTitleProperty);
            set => SetValue(HeaderTitleProperty, value);
        }

        public string AcceptButtonText
        {
            get => (string)GetValue(AcceptButtonTextProperty);
            set => SetValue(AcceptButtonTextProperty, value);
        }

        public DataTemplate ContentTemplate { get; set; }

        public PopupStyle PopupStyle { get; set; }

        public AutoSizeMode AutoSizeMode { get; set; }

        public AnimationMode AnimationMode { get; set; }
    }

    public class PopupStyle
    {
        public Color HeaderBackgroundColor { get; set; }

        public FontAttributes HeaderFontAttribute { get; set; }

        public string HeaderFontFamily { get; set; }

        public TextAlignment HeaderTextAlignment { get; set; }

        public Color HeaderTextColor { get; set; }
    }

    /// <summary>
    /// Each enum here has a single member, while the library's AutoSizeMode and AnimationMode offer
    /// several modes.
    /// </summary>
    public enum AutoSizeMode { Height }

    public enum AnimationMode { Zoom }
}
