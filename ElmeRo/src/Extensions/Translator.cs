using System.ComponentModel;
using ElmeRo.Services.General;

namespace ElmeRo.Extensions
{
    /// <summary>
    /// Source of the texts that TranslateExtension binds to; Invalidate makes every such binding
    /// read its text again, e.g. after the language changed.
    /// </summary>
    public class Translator : INotifyPropertyChanged
    {
        public static Translator Instance { get; } = new Translator();

        public event PropertyChangedEventHandler PropertyChanged;

        public string this[string key] => LanguageService.TranslateText(key);

        public void Invalidate()
        {
            // A null property name tells bindings that every property, the indexer included, changed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));
        }
    }
}
