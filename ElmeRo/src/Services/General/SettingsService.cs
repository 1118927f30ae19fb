using System;
using System.Collections.Generic;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using ElmeRo.Contracts.Services.General;

namespace ElmeRo.Services.General
{
    public class SettingsService : ISettingsService
    {

        private readonly ISettings _settings;

        public SettingsService()
        {
            _settings = CrossSettings.Current;
        }

        /// <summary>
        /// Method to store an item in the key-value pair setting store within a device
        /// </summary>
        /// <param name="key">Name of the key</param>
        /// <param name="value">String value of the setting</param>
        public void AddItem(string key, string value)
        {
            // Adds the value or overwrites it, so the last write to a key wins.
            _settings.AddOrUpdateValue(key, value);
        }

        /// <summary>
        /// Method to store an item in the key-value pair setting store within a device
        /// </summary>
        /// <param name="key">Name of the key</param>
        /// <param name="value">Bool value of the setting</param>
        public void AddBoolItem(string key, bool value)
        {
            _settings.AddOrUpdateValue(key, value);
        }



        /// <summary>
        /// Method to retrieve an item in the key-value pair setting store within a device
        /// </summary>
        /// <param name="key">Item key</param>
        /// <returns>string of the item requested</returns>
        public string GetItem(string key)
        {
            // A key that was never stored reads as an empty string, which LanguageService takes to
            // mean no selection.
            return _settings.GetValueOrDefault(key, string.Empty);
        }

        /// <summary>
        /// Method to retrieve an item in the key-value pair setting store within a device
        /// </summary>
        /// <param name="key">Item key</param>
        /// <returns>bool of the item requested</returns>
        public bool GetBoolItem(string key)
        {
            // A key that was never stored reads as false, so EulaAccepted stays false until it is
            // written.
            return _settings.GetValueOrDefault(key, false);
        }

        /// <summary>
        /// Static variable to store the settings string value default
        /// </summary>
        private static readonly string SettingsDefault = string.Empty;

        /// <summary>
        /// Changing any key string leaves values already saved on devices under the old name
        /// unread.
        /// </summary>
        private const string LanguageSelectionSettingsKey = "language_selection_settings_key";
        /// <summary>
        /// Gets or sets the applicants language selection
        /// </summary>
        public string LanguageSelection
        {
            get => GetItem(LanguageSelectionSettingsKey);
            // SetCulture writes only en or fr here, and GetLanguage turns any non-empty value into
            // a CultureInfo.
            set => AddItem(LanguageSelectionSettingsKey, value);
        }

        private const string ApplicantTypeSelectionSettingsKey = "applicant_type_selection_settings_key";
        /// <summary>
        /// Gets or sets the applicant type selection
        /// </summary>
        public string ApplicantTypeSelection
        {
            get => GetItem(ApplicantTypeSelectionSettingsKey);
            set => AddItem(ApplicantTypeSelectionSettingsKey, value);
        }


        private const string PrivacyAcceptedSettingsKey = "privacy_accepted_settings_key";
        /// <summary>
        /// Gets or sets whether the privacy terms were accepted
        /// </summary>
        public string PrivacyAccepted
        {
            // This is stored as a string, unlike EulaAccepted, and reads as empty when it was
            // never set.
            get => GetItem(PrivacyAcceptedSettingsKey);
            set => AddItem(PrivacyAcceptedSettingsKey, value);
        }

        private const string EULAAcceptedSettingsKey = "eula_accepted_settings_key";
        /// <summary>
        /// Gets or sets whether the licence agreement was accepted
        /// </summary>
        public bool EulaAccepted
        {
            get => GetBoolItem(EULAAcceptedSettingsKey);
            set => AddBoolItem(EULAAcceptedSettingsKey, value);
        }

        private const string GuarantorRequiredSettingsKey = "guarantor_required_settings_key";
        /// <summary>
        /// Gets whether a guarantor is required (always true) or stores the setting
        /// </summary>
        public bool GuarantorRequired
        {
            // The getter ignores the stored value and always returns true, while the setter still
            // writes the key.
            get => true;
            set => AddBoolItem(GuarantorRequiredSettingsKey, value);
        }

        private const string AppOfflineSettingsKey = "app_offline_settings_key";
        /// <summary>
        /// Gets or sets the app status
        /// </summary>
        public string AppStatus
        {
            // This is kept under the app_offline key and reads as empty until a status is stored.
            get => GetItem(AppOfflineSettingsKey);
            set => AddItem(AppOfflineSettingsKey, value);
        }


        private const string KioskSelectionSettingsKey = "kiosk_selection_settings_key";
        /// <summary>
        /// Gets or sets the kiosk selection
        /// </summary>
        public string KioskSelection
        {
            // This reads as empty when no kiosk selection has been stored.
            get => GetItem(KioskSelectionSettingsKey);
            set => AddItem(KioskSelectionSettingsKey, value);
        }


    }
}
