// Stand-in for the phone itself: its screen (lines on standard output and a list), its one main thread, dialogs and their buttons, its Android's API level, the camera permission, started intents, opened links, the back key and the screen orientation.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace StandIn
{
    public enum CameraPermission { NotAsked, Granted, Denied, DeniedForGood }

    public class Dialog
    {
        public string Title, Message;
        public List<DialogButton> Buttons;
        internal bool System;
    }

    public class DialogButton
    {
        public string Text;
        public Action OnPress;
        public DialogButton(string text, Action onPress) { Text = text; OnPress = onPress; }
    }

    public static class Phone
    {
        static readonly object _lock = new object();
        static readonly List<Dialog> _dialogs = new List<Dialog>();
        static LoopThread _looper;
        static string _orientation = "Portrait";

        public static readonly List<string> Screen = new List<string>();
        public static readonly List<string> OpenedLinks = new List<string>();
        public static readonly List<string> StartedIntents = new List<string>();
        /// <summary>Exceptions that escaped work on the main thread (each also shown as a "crash:" line).</summary>
        public static readonly List<Exception> Crashes = new List<Exception>();

        public static Android.App.Activity Activity { get; private set; }
        public static CameraPermission CameraPermission { get; set; }
        /// <summary>The API level of the phone's Android.</summary>
        public static Android.OS.BuildVersionCodes SdkInt { get; set; } = Android.OS.BuildVersionCodes.R;
        public static string Busy { get; private set; }
        /// <summary>Set by the Forms platform: the page on the screen, worked out after each main-thread work item.</summary>
        public static Xamarin.Forms.Page VisiblePage { get; internal set; }

        internal static LoopThread Looper
        {
            get { lock (_lock) return _looper ?? (_looper = new LoopThread("main", true)); }
        }

        public static void Show(string line)
        {
            lock (_lock) Screen.Add(line);
            Console.WriteLine(line);
        }

        public static void RunOnMain(Action action) => Looper.Post(action);

        public static T OnMain<T>(Func<T> func) => Looper.Invoke(func);

        public static bool WaitUntil(Func<bool> condition, int timeoutMs = 10000)
        {
            var end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (true)
            {
                if (OnMain(condition)) return true;
                if (DateTime.UtcNow > end) return false;
                Thread.Sleep(20);
            }
        }

        public static void WaitIdle() => Looper.WaitIdle();

        public static IReadOnlyList<Dialog> Dialogs { get { lock (_lock) return _dialogs.ToList(); } }

        public static Dialog ShowDialog(string title, string message, params DialogButton[] buttons) => ShowDialog(false, title, message, buttons);

        /// <summary>A system dialog (the permission prompt) is another activity: the app's own dialogs open beneath it.</summary>
        internal static Dialog ShowDialog(bool system, string title, string message, params DialogButton[] buttons)
        {
            var dialog = new Dialog { Title = title, Message = message, Buttons = buttons.ToList(), System = system };
            lock (_lock)
            {
                int below = system ? -1 : _dialogs.FindIndex(d => d.System);
                _dialogs.Insert(below < 0 ? _dialogs.Count : below, dialog);
            }
            Show($"dialog: {title} | {message} | " + string.Join(" ", buttons.Select(b => $"[{b.Text}]")));
            return dialog;
        }

        public static void Press(string buttonText)
        {
            DialogButton button;
            lock (_lock)
            {
                var dialog = _dialogs.LastOrDefault() ?? throw new InvalidOperationException("No dialog shows.");
                button = dialog.Buttons.FirstOrDefault(b => b.Text == buttonText)
                    ?? throw new InvalidOperationException($"The dialog '{dialog.Title}' has no button '{buttonText}'.");
                _dialogs.Remove(dialog);
            }
            RunOnMain(() => button.OnPress?.Invoke());
            WaitIdle();
        }

        public static void ShowBusy(string text) { Busy = text; Show("busy: " + text); }
        public static void HideBusy() { if (Busy == null) return; Busy = null; Show("busy: done"); }
        public static void Toast(string text) => Show("toast: " + text);

        public static void OpenLink(string url)
        {
            lock (_lock) OpenedLinks.Add(url);
            Show("link: " + url);
        }

        internal static void StartIntent(string action, string data)
        {
            var line = $"{action} {data}";
            lock (_lock) StartedIntents.Add(line);
            Show("intent: " + line);
        }

        public static string Orientation
        {
            get => _orientation;
            // Setting the orientation here only shows a line. The activity stays as it is, whereas
            // Android by default destroys and recreates the activity on a rotation.
            set { if (_orientation == value) return; _orientation = value; Show("orientation: " + value); }
        }

        public static void Back()
        {
            var activity = Activity;
            RunOnMain(() => activity.OnBackPressed());
            WaitIdle();
        }

        public static T Start<T>() where T : Android.App.Activity, new()
        {
            var activity = OnMain(() =>
            {
                var a = new T();
                Activity = a;
                a.Launch();
                return a;
            });
            WaitIdle();
            return activity;
        }

        public static void Reset()
        {
            LoopThread old;
            lock (_lock)
            {
                old = _looper;
                _looper = null;
                Screen.Clear(); _dialogs.Clear(); OpenedLinks.Clear(); StartedIntents.Clear(); Crashes.Clear();
            }
            old?.Quit();
            Activity = null; VisiblePage = null; Busy = null;
            _orientation = "Portrait";
            CameraPermission = CameraPermission.NotAsked;
            SdkInt = Android.OS.BuildVersionCodes.R;
            Xamarin.Forms.Application.Current = null;
            // A fresh phone is a fresh process: no subscriber of the last app hears the next one's messages.
            var clear = typeof(Xamarin.Forms.MessagingCenter).GetMethod("ClearSubscribers", BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
            clear.Invoke(clear.IsStatic ? null : Xamarin.Forms.MessagingCenter.Instance, null);
        }

        internal static void Crash(Exception e)
        {
            lock (_lock) Crashes.Add(e);
            Show("crash: " + e);
        }
    }
}
