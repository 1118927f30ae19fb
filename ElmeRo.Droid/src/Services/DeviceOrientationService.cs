using Android.Content.PM;
using ElmeRo.Contracts.Services.General;

[assembly: Xamarin.Forms.Dependency(typeof(ElmeRo.Droid.Services.DeviceOrientationService))]
namespace ElmeRo.Droid.Services
{
    /// <summary>
    /// Turns the screen for pages that need another orientation (the signature pages sign in landscape).
    /// </summary>
    public class DeviceOrientationService : IDeviceOrientation
    {
        public void ForceLandscape()
        {
            MainActivity.Instance.RequestedOrientation = ScreenOrientation.Landscape;
        }

        public void ForcePortrait()
        {
            MainActivity.Instance.RequestedOrientation = ScreenOrientation.Portrait;
        }
    }
}
