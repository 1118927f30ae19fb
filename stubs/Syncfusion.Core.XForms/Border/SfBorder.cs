// Stand-in for Syncfusion.XForms.Border.SfBorder: a ContentView with the border properties the app's XAML sets.
using Syncfusion.Licensing;
using Xamarin.Forms;

namespace Syncfusion.XForms.Border
{
    /// <summary>
    /// These properties are only stored: nothing draws a border or rounds corners here, as
    /// Syncfusion's SfBorder does.
    /// </summary>
    public class SfBorder : ContentView
    {
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(SfBorder), Color.Default);

        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(SfBorder), 0d);

        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(double), typeof(SfBorder), 0d);

        public SfBorder()
        {
            SyncfusionLicenseProvider.ValidateLicense();
        }

        public Color BorderColor
        {
            get => (Color)GetValue(BorderColorProperty);
            set => SetValue(BorderColorProperty, value);
        }

        public double BorderWidth
        {
            get => (double)GetValue(BorderWidthProperty);
            set => SetValue(BorderWidthProperty, value);
        }

        public double CornerRadius
        {
            get => (double)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }
    }
}
