using System.Collections.ObjectModel;
using System.Linq;

namespace ElmeRo.Models
{
    /// <summary>
    /// The kiosk regions, named in French when the language is "fr" and in English otherwise.
    /// </summary>
    public class KioskRegionRepository
    {
        private static readonly string[][] Regions =
        {
            // code, English name, French name
            new[] { "ATL", "Atlantic", "Atlantique" },
            new[] { "QC", "Quebec", "Québec" },
            new[] { "ON", "Ontario", "Ontario" },
            new[] { "WST", "West", "Ouest" }
        };

        public ObservableCollection<Kiosk> GetKioskList(string lang)
        {
            return new ObservableCollection<Kiosk>(Regions.Select((region, index) => new Kiosk
            {
                Kiosk_Index = index.ToString(),
                Kiosk_Code = region[0],
                Kiosk_Name = lang == "fr" ? region[2] : region[1]
            }));
        }

        /// <summary>
        /// Returns null when no region has that code.
        /// </summary>
        public Kiosk GetKioskByCodeandLang(string code, string lang)
        {
            return GetKioskList(lang).FirstOrDefault(kiosk => kiosk.Kiosk_Code == code);
        }
    }
}
