/*
 * Shows user messages: alert and confirm dialogs returned as tasks, where the confirm dialogs give
 * a bool, plus toasts and a busy indicator that ShowBusy shows and HideBusy removes.
 */
using System.Threading.Tasks;

namespace ElmeRo.Contracts.Services.General
{
    public interface IDialogService
    {
        Task ShowDialog(string message, string title, string buttonLabel);
        Task<bool> ShowConfirmDialog(string message, string title);
        Task<bool> ShowConfirmDialog(string message, string title, string yesMessage, string noMessage);
        void ShowToast(string message);
        void ShowBusy(string message);
        void HideBusy();
    }
}
