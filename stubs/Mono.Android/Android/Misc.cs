// Stand-in for the small parts of Mono.Android the head names: Android.Util.Log, Android.Net.Uri, Android.Provider.Settings, Android.Manifest, Android.Resource and Android.Runtime.
using System;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string Camera = "android.permission.CAMERA";
        }
    }

    public static class Resource
    {
        public static class Id
        {
            public const int Content = 16908290;
        }
    }
}

namespace Android.Util
{
    /// <summary>Logcat: not the screen, so it goes to the debug output.</summary>
    public static class Log
    {
        public static int Info(string tag, string msg) { System.Diagnostics.Debug.WriteLine($"I/{tag}: {msg}"); return 0; }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string _text;
        Uri(string text) { _text = text; }

        public static Uri Parse(string uriString) => new Uri(uriString);
        public override string ToString() => _text;
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionApplicationDetailsSettings = "android.settings.APPLICATION_DETAILS_SETTINGS";
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    public static class ResourceIdManager
    {
        /// <summary>On a phone this merges library resource ids; the head's ids are all its own here.</summary>
        public static void UpdateIdValues() { }
    }
}
