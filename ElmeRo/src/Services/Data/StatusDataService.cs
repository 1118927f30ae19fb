/*
 * Asks a remote status endpoint whether the app may be used and reacts when it may not.
 * CheckServiceStatus posts a version and environment and stores the returned status string in the
 * settings service. For any value other than "1", or when the call throws, it publishes a
 * StatusCallback message through MessagingCenter carrying the CheckAgain flag. InitializeMessenger
 * subscribes this instance to that message so CheckServiceStatusCallBack runs; call it before the
 * first check, or this instance's callback never fires. The callback shows an update or
 * service-down dialog and, when CheckAgain is true, starts another check, so the cycle repeats
 * until the status comes back as "1".
 */
using System;
using System.Threading.Tasks;
using ElmeRo.Contracts.Repository;
using ElmeRo.Contracts.Services.Data;
using ElmeRo.Contracts.Services.General;
using ElmeRo.Models;
using ElmeRo.Services.General;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace ElmeRo.Services.Data
{
    class StatusDataService : IStatusDataService
    {
        private readonly IGenericRepository _genericRepository;
        private readonly ISettingsService _settingsService;
        private readonly IDialogService _dialogueService;

        public StatusDataService(IGenericRepository genericRepository,
                                 ISettingsService settingsService,
                                 IDialogService dialogService)
        {
            _genericRepository = genericRepository;
            _settingsService = settingsService;
            _dialogueService = dialogService;
        }
        /// <summary>
        /// CheckAgain is not part of the request; it only rides along in the message to decide
        /// whether the callback checks again.
        /// </summary>
        public async Task CheckServiceStatus(bool CheckAgain)
        {
            var builder = new UriBuilder("https://snap.photoapp.example/GALLANORSnap/api/status");
            string appVersion = "4.0";
            try {
                StatusRequest response = await _genericRepository.PostAsync<StatusRequest>(builder.ToString(),
                                                                                new StatusRequest
                                                                                {
                                                                                    version = appVersion,
                                                                                    env = "PRD",
                                                                                    kiosk_mode = false
                                                                                });
                // Stored before the test because the callback reads the status from settings, not
                // from the message.
                _settingsService.AppStatus = response.AppStatus;
                if (_settingsService.AppStatus != "1") {
                    MessagingCenter.Send<StatusDataService, bool>(this, "StatusCallback", CheckAgain);
                }
            }
            catch {
                // The catch all clause is for the case which the service
                // is not available such as: No Internet signal.
                _settingsService.AppStatus = "3"; // Service Down
                // Any failure, including a network error or a null response, lands here and is
                // reported as "3", which the callback handles like every other non-"2" value.
                MessagingCenter.Send<StatusDataService, bool>(this, "StatusCallback", CheckAgain);
            }
        }
       public void InitializeMessenger()
        {
            // A null source is passed, so a StatusCallback from any StatusDataService instance
            // triggers this instance's callback.
            MessagingCenter.Subscribe<StatusDataService, bool>(this, "StatusCallback" ,(sender, arg) =>
                {
                    CheckServiceStatusCallBack(arg);
                }
            );
        }
        public async void CheckServiceStatusCallBack(bool CheckAgain)
        {
            // Only "2" takes the update path; every other value, listed or not, shows the
            // service-down dialog.
            switch (_settingsService.AppStatus) {
                case "2":
                    await _dialogueService.ShowDialog(LanguageService.TranslateText("UpdateAppMessage"),
                                                      LanguageService.TranslateText("UpdateAppTitle"),
                                                      LanguageService.TranslateText("GotIt"));
                    string url = string.Empty;
                    // GuarantorRequired picks between two pairs of links; within each pair iOS
                    // gets the first link and every other platform the second.
                    if (_settingsService.GuarantorRequired) {
                        url = "https://apps.apple.com/app/idAPP_STORE_ID";
                        if (!Device.RuntimePlatform.Equals("iOS")) {
                            url = "https://play.google.com/store/apps/details?id=com.example.photoapp";
                        }      
          
                    } else {
                        url = "https://testflight.apple.com/join/TESTFLIGHT_CODE";
                        if (!Device.RuntimePlatform.Equals("iOS")) {
                            url = "https://play.google.com/store/apps/details?id=com.example.photoapp.kiosk";
                        }
                    }

                    // If no app can open the link, nothing is launched and the dialog is the only
                    // effect.
                    if (await Launcher.CanOpenAsync(url)) {
                        await Launcher.OpenAsync(url);
                    }

                    break;
                case "3":
                case "4":
                case "5":
                default:
                    await _dialogueService.ShowDialog(LanguageService.TranslateText("ServiceDownMessage"),
                                                      LanguageService.TranslateText("Error"),
                                                      CheckAgain ? LanguageService.TranslateText("Retry") : LanguageService.TranslateText("GotIt"));
                    break;
            }

            // Example: service down with CheckAgain true. The catch sets "3", the dialog offers
            // Retry, and after it is dismissed this call posts again.
            if (CheckAgain) {
                await CheckServiceStatus(CheckAgain);
            }
        }
    }
}
