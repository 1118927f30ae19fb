/*
 * Lists the selectable languages, holds the current one, reads and sets the CultureInfo, and
 * reports through IsLanguageSet whether a language has been set.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using ElmeRo.Utility;

namespace ElmeRo.Contracts.Services.General
{
    public interface ILanguageService
    {
        ObservableCollection<Language> Languages { get; }
        Language CurrentLanguage { get; set; }
        CultureInfo GetLanguage();
        void SetCulture(CultureInfo culture);
        bool IsLanguageSet();
    }
}
