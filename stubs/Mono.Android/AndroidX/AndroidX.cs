// Stand-in for AndroidX (AppCompat, Core): the app-compat activity and toolbar, and the camera permission asked of the stand-in phone's user.
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using StandIn;

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Activity { }
}

namespace AndroidX.AppCompat.Widget
{
    public class Toolbar : Android.Views.ViewGroup
    {
        public Toolbar(Context context) : base(context) { }
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static int CheckSelfPermission(Context context, string permission)
            => (int)(IsGranted(permission) ? Permission.Granted : Permission.Denied);

        internal static bool IsGranted(string permission)
            => permission == Android.Manifest.Permission.Camera && Phone.CameraPermission == CameraPermission.Granted;
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        /// <summary>True only after a denial that did not silence further prompts.</summary>
        public static bool ShouldShowRequestPermissionRationale(Activity activity, string permission)
            => permission == Android.Manifest.Permission.Camera && Phone.CameraPermission == CameraPermission.Denied;

        /// <summary>The system's permission dialog, answered by the user; a permission granted or denied for good is answered at once.</summary>
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            void Answer() => activity.OnRequestPermissionsResult(requestCode, permissions,
                permissions.Select(p => AndroidX.Core.Content.ContextCompat.IsGranted(p) ? Permission.Granted : Permission.Denied).ToArray());

            if (Phone.CameraPermission == CameraPermission.Granted || Phone.CameraPermission == CameraPermission.DeniedForGood)
            {
                Phone.RunOnMain(Answer);
                return;
            }
            var buttons = new[]
            {
                new DialogButton("Allow", () => { Phone.CameraPermission = CameraPermission.Granted; Answer(); }),
                new DialogButton("Deny", () => { Phone.CameraPermission = CameraPermission.Denied; Answer(); }),
                new DialogButton("Don't ask again", () => { Phone.CameraPermission = CameraPermission.DeniedForGood; Answer(); }),
            };
            Phone.ShowDialog(true, $"Allow {AppResources.Label} to take pictures and record video?", "",
                Phone.CameraPermission == CameraPermission.Denied ? buttons : buttons.Take(2).ToArray());
        }
    }
}
