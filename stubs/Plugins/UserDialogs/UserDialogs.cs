// Stand-in for Acr.UserDialogs: shows dialogs, toasts and the loading indicator on the stand-in phone (StandIn.Phone) and takes the answer from a button press.
using System.Threading.Tasks;
using StandIn;

namespace Acr.UserDialogs
{
    public interface IUserDialogs
    {
        Task AlertAsync(string message, string title, string okText);
        Task<bool> ConfirmAsync(string message, string title, string okText, string cancelText);
        void Toast(string message);
        void ShowLoading(string title);
        void HideLoading();
    }

    public static class UserDialogs
    {
        public static IUserDialogs Instance { get; } = new PhoneUserDialogs();

        /// <summary>
        /// The dialogs go to the stand-in phone whatever the activity, so there is nothing to keep.
        /// </summary>
        public static void Init(Android.App.Activity activity)
        {
        }

        private class PhoneUserDialogs : IUserDialogs
        {
            public Task AlertAsync(string message, string title, string okText)
            {
                var pressed = new TaskCompletionSource<bool>();
                Phone.ShowDialog(title, message, new DialogButton(okText, () => pressed.SetResult(true)));
                return pressed.Task;
            }

            public Task<bool> ConfirmAsync(string message, string title, string okText, string cancelText)
            {
                var answer = new TaskCompletionSource<bool>();
                Phone.ShowDialog(title, message,
                    new DialogButton(okText, () => answer.SetResult(true)),
                    new DialogButton(cancelText, () => answer.SetResult(false)));
                return answer.Task;
            }

            public void Toast(string message) => Phone.Toast(message);

            public void ShowLoading(string title) => Phone.ShowBusy(title);

            public void HideLoading() => Phone.HideBusy();
        }
    }
}
