/*
 * Backs the about page: it exposes fixed version and environment strings, the kiosk picker state
 * and the language toggles, all read from or written to the shared settings service. Kiosk data
 * comes from a new KioskRegionRepository on each call, looked up by the stored kiosk code and
 * language. The English and French commands set the culture through the language service, raise
 * the IsEN and IsFR notifications and then broadcast MessagingCenter messages so other screens can
 * refresh their text. The dismiss command goes back one page.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using ElmeRo.ViewModels.Base;
using ElmeRo.Models;
using ElmeRo.Contracts.Services.General;

using Prism.Navigation;
using Xamarin.Forms;
using ElmeRo.Enumerations;

namespace ElmeRo.ViewModels
{
    public class AboutViewModel : ViewModelBase
    {
        readonly ISettingsService _settingsService;
        readonly ILanguageService _languageService;
        readonly IDialogService _dialogService;

        public AboutViewModel(INavigationService navigationService,
                              ISettingsService settingsService,
                              ILanguageService languageService,
                              IDialogService dialogService)
            : base(navigationService)
        {
            _settingsService = settingsService;
            _languageService = languageService;
            _dialogService = dialogService;
        }

        /// <summary>
        /// Backing store for KioskList; only LoadKioskList fills it, so it stays null until that
        /// method is called.
        /// </summary>
        ObservableCollection<Kiosk> _kioskList;

        #region DefaultCommands
        /// <summary>
        /// These properties are expression-bodied, so every read returns a new Command instance
        /// wrapping the handler.
        /// </summary>
        public ICommand DismissTappedCommand => new Command(OnDismissed);

        public ICommand EnglishCommand => new Command(OnEnglishClicked);

        public ICommand FrenchCommand => new Command(OnFrenchClicked);

        #endregion
        
        public string AppVersion
        {
            get { return "1.4.9"; }
        }

        public string Environment
        {
            get { return "PRD"; }
        }

        /// <summary>
        /// Returns the Kiosk_Index of the kiosk that matches the stored kiosk code and language, or
        /// an empty string when no kiosk is stored. When KioskSelection is empty, no repository is
        /// created.
        /// </summary>
        public string Kiosk_SelectedIndex
        {
            get 
            {
                if (!String.IsNullOrEmpty(_settingsService.KioskSelection))
                {
                    KioskRegionRepository kioskRepository = new KioskRegionRepository();
                    Kiosk kiosk = kioskRepository.GetKioskByCodeandLang(_settingsService.KioskSelection, _settingsService.LanguageSelection);
                    return kiosk.Kiosk_Index;
                }
                else
                {
                    return "";
                }
            }
        }

        public ObservableCollection<Kiosk> KioskList
        {
            get { return _kioskList; }
            set { _kioskList = value; RaisePropertyChanged("KioskList"); }
        }

        Kiosk _selectedKiosk;
        public Kiosk SelectedKiosk
        {
            get { return _selectedKiosk; }
            set
            {
                // The setting and the change notification update only when the chosen kiosk's code
                // differs from the stored one, so picking the current kiosk again raises no event.
                if (!_settingsService.KioskSelection.Equals(value.Kiosk_Code))
                {
                    _selectedKiosk = value;
                    _settingsService.KioskSelection = _selectedKiosk.Kiosk_Code;
                    RaisePropertyChanged("SelectedKiosk");
                }
            }
        }

        void OnDismissed()
        {            
            _navigationService.GoBackAsync();
        }

        /// <summary>
        /// These are fixed values; ShowKioskRegion and KioskHasValue are derived from them.
        /// </summary>
        public bool IsKioskMode 
        {
            get { return false; }
        }

        public bool IsPublicMode
        {
            get { return true; }
        }

        /// <summary>
        /// The language page shows the kiosk picker only in kiosk mode.
        /// </summary>
        public bool ShowKioskRegion
        {
            get { return IsKioskMode; }
        }

        /// <summary>
        /// The language buttons stay disabled until a kiosk is chosen, which public mode does not
        /// need.
        /// </summary>
        public bool KioskHasValue
        {
            // IsPublicMode always returns true here, so this is always true and short-circuiting
            // skips the settings lookup.
            get { return IsPublicMode || !String.IsNullOrEmpty(_settingsService.KioskSelection); }
        }

        #region LanguageProperties
        bool _IsEN;

        /// <summary>
        /// Derived from the stored language code: true for any value other than "fr". The setter
        /// raises the notification so bindings re-read this getter after the culture changes.
        /// </summary>
        public bool IsEN
        {
            get
            {
                if (_settingsService.LanguageSelection.Equals("fr"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            set { _IsEN = value; RaisePropertyChanged("IsEN"); }
        }

        bool _IsFR;

        /// <summary>
        /// The exact complement of IsEN: true only when the stored language is "fr".
        /// </summary>
        public bool IsFR
        {
            get
            {
                if (!_settingsService.LanguageSelection.Equals("fr"))
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
            set { _IsFR = value; RaisePropertyChanged("IsFR"); }
        }

        #endregion

        /// <summary>
        /// Replaces KioskList with the repository's kiosks for the current language; the setter
        /// raises KioskList so a bound picker reloads.
        /// </summary>
        public void LoadKioskList()
        {
            KioskRegionRepository kioskRepository = new KioskRegionRepository();
            KioskList = kioskRepository.GetKioskList(_settingsService.LanguageSelection);
        }

        #region Methods
        void OnEnglishClicked()
        {
            //set the culture of the device
            _languageService.SetCulture(new System.Globalization.CultureInfo(_languageService.Languages[0].ShortName));
            // Both properties are set so that each raises its change notification, while the
            // getters themselves read the language setting.
            IsEN = true;
            IsFR = !IsEN;
            RefreshTexts();
            
        }

        void OnFrenchClicked()
        {
            //set the culture of the device
            _languageService.SetCulture(new System.Globalization.CultureInfo(_languageService.Languages[1].ShortName));
            IsFR = true;
            IsEN = !IsFR;
            RefreshTexts();
        }

        void RefreshTexts()
        {
            // Subscribers to these message names update the menu and camera texts, and the
            // Translator instance is invalidated after both messages are sent.
            MessagingCenter.Send(this, "TranslateMenu");
            MessagingCenter.Send(this, "ResetCameraText");

            Extensions.Translator.Instance.Invalidate();
        }
        #endregion


    }
}
