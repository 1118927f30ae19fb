// Stand-in for android.app (Mono.Android's Android.App): Activity with its lifecycle on the phone's main thread, ActivityAttribute, Application and AlertDialog shown as a dialog on the stand-in phone.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using StandIn;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Theme { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public bool SupportsPictureInPicture { get; set; }
        public bool ResizeableActivity { get; set; }
    }

    public static class Application
    {
        public static Context Context => Phone.Activity;
    }

    public class Activity : Context
    {
        public Activity()
        {
            Window = new Window(this);
            LayoutInflater = new LayoutInflater(this);
        }

        public Window Window { get; }
        public LayoutInflater LayoutInflater { get; }
        public bool IsFinishing { get; private set; }

        public ScreenOrientation RequestedOrientation
        {
            // Any orientation other than Landscape reads back as Portrait here; for example,
            // setting SensorLandscape stores "SensorLandscape" and reads back Portrait. Android
            // instead returns the value that was requested, such as Unspecified or
            // SensorLandscape.
            get => Phone.Orientation == "Landscape" ? ScreenOrientation.Landscape : ScreenOrientation.Portrait;
            set => Phone.Orientation = value.ToString();
        }

        /// <summary>What the phone does when it starts the activity.</summary>
        internal void Launch()
        {
            var attribute = (ActivityAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ActivityAttribute));
            if (attribute != null && attribute.ScreenOrientation != ScreenOrientation.Unspecified)
                RequestedOrientation = attribute.ScreenOrientation;
            OnCreate(null);
            OnStart();
            OnResume();
        }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }

        public virtual void OnBackPressed() => Finish();

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }

        public View FindViewById(int id) => Window.DecorView.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        /// <summary>
        /// This only marks the activity and reports it on the phone; unlike Android, finishing
        /// never runs OnPause or any later lifecycle callback.
        /// </summary>
        public void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            Phone.Show("activity finished");
        }
    }

    public class AlertDialog : Java.Lang.Object
    {
        // BUTTON_POSITIVE (-1) and BUTTON_NEGATIVE (-2), shown in that order.
        readonly SortedDictionary<int, KeyValuePair<string, EventHandler<DialogClickEventArgs>>> _buttons = new SortedDictionary<int, KeyValuePair<string, EventHandler<DialogClickEventArgs>>>(Comparer<int>.Create((a, b) => b.CompareTo(a)));
        string _title, _message;

        AlertDialog() { }

        public void SetTitle(string title) => _title = title;
        public void SetMessage(string message) => _message = message;
        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler) => _buttons[-1] = new KeyValuePair<string, EventHandler<DialogClickEventArgs>>(text, handler);
        public void SetButton2(string text, EventHandler<DialogClickEventArgs> handler) => _buttons[-2] = new KeyValuePair<string, EventHandler<DialogClickEventArgs>>(text, handler);

        public void Show()
        {
            Phone.ShowDialog(_title, _message, _buttons.Select(b =>
                new DialogButton(b.Value.Key, () => b.Value.Value?.Invoke(this, new DialogClickEventArgs(b.Key)))).ToArray());
        }

        public class Builder : Java.Lang.Object
        {
            public Builder(Context context) { }
            public AlertDialog Create() => new AlertDialog();
        }
    }
}
