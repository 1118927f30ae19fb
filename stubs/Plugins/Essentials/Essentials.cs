// Stand-in for Xamarin.Essentials (Launcher, Platform.Init): links open on the stand-in phone (StandIn.Phone.OpenLink).
using System;
using System.Threading.Tasks;
using StandIn;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        public static Task<bool> CanOpenAsync(string uri)
        {
            // Only absolute http(s) counts; Xamarin.Essentials asks the platform for any handler.
            return Task.FromResult(Uri.TryCreate(uri, UriKind.Absolute, out var parsed)
                && (parsed.Scheme == Uri.UriSchemeHttp || parsed.Scheme == Uri.UriSchemeHttps));
        }

        public static Task OpenAsync(string uri)
        {
            Phone.OpenLink(uri);
            return Task.CompletedTask;
        }
    }

    public static class Platform
    {
        public static void Init(Android.App.Activity activity, Android.OS.Bundle bundle)
        {
        }
    }
}
