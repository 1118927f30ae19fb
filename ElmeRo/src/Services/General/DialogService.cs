/*
 * Thin pass-through to the UserDialogs singleton for alerts, yes/no confirmations, toasts and a
 * busy overlay; each call goes straight to UserDialogs.Instance and async ones return its task
 * unchanged.
 */
using Acr.UserDialogs;
using ElmeRo.Contracts.Services.General;
using System.Threading.Tasks;

namespace ElmeRo.Services.General
{
    public class DialogService : IDialogService
    {
        public Task ShowDialog(string message, string title, string buttonLabel)
        {
            return UserDialogs.Instance.AlertAsync(message, title, buttonLabel);
        }

        public Task<bool> ShowConfirmDialog(string message, string title)
        {
            // Button labels come from the static LanguageService.TranslateText, so they follow the
            // culture SetCulture last applied.
            return UserDialogs.Instance.ConfirmAsync(message, title, LanguageService.TranslateText("Yes"), LanguageService.TranslateText("No"));
        }
        public Task<bool> ShowConfirmDialog(string message, string title, string yesMessage, string noMessage)
        {
            return UserDialogs.Instance.ConfirmAsync(message, title, yesMessage, noMessage);
        }

        public void ShowToast(string message)
        {
            UserDialogs.Instance.Toast(message);
        }


        /// <summary>
        /// Pair with HideBusy, which dismisses the loading overlay shown here.
        /// </summary>
        public void ShowBusy(string message)
        {
            UserDialogs.Instance.ShowLoading(message);
        }

        public void HideBusy()
        {
            UserDialogs.Instance.HideLoading();
        }
    }
}
