using System;
using ElmeRo.Services.General;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElmeRo.Extensions
{
    /// <summary>
    /// The translation of Text as a plain string, read once, for places that take no binding.
    /// </summary>
    [ContentProperty("Text")]
    public class TranslateBasicExtension : IMarkupExtension<string>
    {
        public string Text { get; set; }

        public string ProvideValue(IServiceProvider serviceProvider)
        {
            return LanguageService.TranslateText(Text);
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue(serviceProvider);
        }
    }
}
