/*
 * Keeps the app's language choice: it is persisted as a short code through the settings service,
 * GetLanguage turns it back into a culture (device culture when unset), and SetCulture applies a
 * culture to the resource strings and the multilingual plugin. The static helpers read the
 * plugin's current culture, so translations follow whatever SetCulture last applied.
 */
using Plugin.Multilingual;
using ElmeRo.Contracts.Services.General;
using ElmeRo.Extensions;
using ElmeRo.Resources;
using ElmeRo.Utility;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Text;

namespace ElmeRo.Services.General
{
    public class LanguageService : ILanguageService
    {
        private readonly ISettingsService _settingsService;

        public ObservableCollection<Language> Languages { get; }
        public Language CurrentLanguage { get; set; }

        public LanguageService(ISettingsService settingsService)
        {
            _settingsService = settingsService;

            // Only English and French are offered, matching the two codes SetCulture stores.
            Languages = new ObservableCollection<Language>
            {
                new Language() { DisplayName = "English", ShortName = "en" },
                new Language() { DisplayName = "Français - French", ShortName = "fr" }

            };

            // Starts at English; the constructor does not read the stored selection.
            CurrentLanguage = Languages[0];
        }



        public CultureInfo GetLanguage()
        {
            var language = _settingsService.LanguageSelection;

            // Only an empty stored value falls back to the device culture; SettingsService.GetItem
            // returns empty for a missing key.
            if (language == "")
            {
                return CrossMultilingual.Current.DeviceCultureInfo;
            }

            return new CultureInfo(language);
        }

        public void SetCulture(CultureInfo culture)
        {
            
            // English is set first so any other culture, e.g. de-DE, ends up stored and applied as
            // en.
            AppResources.Culture = new CultureInfo("en");
            _settingsService.LanguageSelection = "en";
                
            if(culture.TwoLetterISOLanguageName.Equals("fr"))
            {
                _settingsService.LanguageSelection = "fr";
                AppResources.Culture = new CultureInfo("fr");
            }



            // Done last so the plugin culture read by TranslateText matches AppResources.
            CrossMultilingual.Current.CurrentCultureInfo = AppResources.Culture;
        }



        public bool IsLanguageSet()
        {
            return (!String.IsNullOrEmpty(_settingsService.LanguageSelection));
        }


        // Static Language Resources Manager called statically to translate text within non-presentation classes
        private static readonly Lazy<ResourceManager> resmgr = new Lazy<ResourceManager>(() => new ResourceManager(ResourceId,
            typeof(TranslateExtension).GetTypeInfo().Assembly));
        private const string ResourceId = "ElmeRo.Resources.AppResources";

        // Returns the translation of a resource key in the current culture, for classes that have no
        // language service of their own, e.g. for error messages
        public static string TranslateText(string text)
        {
            // Read on each call, so results change right after SetCulture.
            var ci = CrossMultilingual.Current.CurrentCultureInfo;
            return resmgr.Value.GetString(text, ci);
        }

        // Used to retrieve the current language selection and return the language and locale
        public static CultureInfo DeviceLanguage()
        {
            var ci = CrossMultilingual.Current.CurrentCultureInfo;
            return ci;
        }
    }
}
