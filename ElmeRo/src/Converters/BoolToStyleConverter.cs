using System;
using System.Globalization;
using Xamarin.Forms;

namespace ElmeRo.Converters
{
    /// <summary>
    /// Picks TrueStyle or FalseStyle from a bool, e.g. a validator's IsValid; the styles are set
    /// where the converter is declared (App.xaml).
    /// </summary>
    public class BoolToStyleConverter : IValueConverter
    {
        public Style TrueStyle { get; set; }
        public Style FalseStyle { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool isTrue && isTrue ? TrueStyle : FalseStyle;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
