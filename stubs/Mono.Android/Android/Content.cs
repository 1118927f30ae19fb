// Stand-in for android.content (Mono.Android's Android.Content, .PM, .Res): Context, Intent, the package enums and the app's own resources.
using System;
using Android.Content.Res;
using StandIn;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public string PackageName => AppResources.PackageName;

        public string GetString(int resId) => AppResources.GetString(resId);

        public virtual void StartActivity(Intent intent) => StandIn.Phone.StartIntent(intent.Action, intent.Data?.ToString());

        public const string CameraService = "camera";

        public Java.Lang.Object GetSystemService(string name) => name == CameraService ? new Android.Hardware.Camera2.CameraManager() : null;

        /// <summary>The app's own cache folder (here under the host's temp folder).</summary>
        public Java.IO.File CacheDir => new Java.IO.File(System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), PackageName, "cache")).FullName);
    }

    public class Intent : Java.Lang.Object
    {
        public string Action { get; private set; }
        public Android.Net.Uri Data { get; private set; }

        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 128, ScreenSize = 1024 }

    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }

    public enum Permission { Denied = -1, Granted = 0 }
}

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message) { }
        }
    }
}
