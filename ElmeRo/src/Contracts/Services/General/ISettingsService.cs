/*
 * Stores string and bool items by key, and exposes named settings as properties: language,
 * applicant type, kiosk, app status, guarantor requirement, and privacy and EULA acceptance.
 */
namespace ElmeRo.Contracts.Services.General
{
    public interface ISettingsService
    {
        void AddItem(string key, string value);
        void AddBoolItem(string key, bool value);
        string GetItem(string key);
        bool GetBoolItem(string key);
        string LanguageSelection { get; set; }
        string ApplicantTypeSelection { get; set; }
        string PrivacyAccepted { get; set; }
        bool EulaAccepted { get; set; }
        bool GuarantorRequired { get; set; }
        string AppStatus { get; set; }
        string KioskSelection { get; set; }
    }
}
