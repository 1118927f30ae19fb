using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElmeRo.Extensions
{
    /// <summary>
    /// Binds to the translation of Text, so the text follows a language change; Converter, when
    /// set, turns the translation into the target's type (e.g. a FormattedString).
    /// </summary>
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension<BindingBase>
    {
        public string Text { get; set; }
        public IValueConverter Converter { get; set; }

        public BindingBase ProvideValue(IServiceProvider serviceProvider)
        {
            return new Binding($"[{Text}]", BindingMode.OneWay, Converter, source: Translator.Instance);
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue(serviceProvider);
        }
    }
}
