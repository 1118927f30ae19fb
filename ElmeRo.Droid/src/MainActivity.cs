/*
 * Hosts the Xamarin.Forms app in one portrait Android activity, starting App Center, dialogs,
 * popups and Essentials before loading App. Camera permission is checked on each create, and a
 * CameraPageRenderer can request it again through a MessagingCenter message. Denials come back to
 * OnRequestPermissionsResult, which shows the rationale dialog again or opens the app's settings
 * screen. The back button opens an exit confirmation instead of navigating.
 */
using System;

using Android;
using Android.App;
using Android.Content.PM;
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.Core.App;
using Android.Widget;
using Android.OS;
using Android.Content;
using Android.Util;

using Microsoft.AppCenter;
using Microsoft.AppCenter.Crashes;
using Microsoft.AppCenter.Analytics;

using Autofill = Android.Views.Autofill;
using Android.Net;
using Acr.UserDialogs;
using Syncfusion.XForms.Android.PopupLayout;
using Xamarin.Essentials;

namespace ElmeRo.Droid
{
    [Activity(Theme = "@style/MainTheme",
        ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation,
        ScreenOrientation = ScreenOrientation.Portrait,
        SupportsPictureInPicture = false, ResizeableActivity = false)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        /// <summary>
        /// Request code passed to RequestPermissions; OnRequestPermissionsResult matches on it to
        /// recognise the camera request.
        /// </summary>
        private const int REQUEST_CAMERA = 0;
        private View layout;
        public string TAG
        {
            get
            {
                return "MainActivity";
            }

        }

        /// <summary>
        /// Assigned in OnCreate, so it stays null until the first creation and then points at the
        /// most recently created activity.
        /// </summary>
        internal static MainActivity Instance { get; private set; }


        protected override void OnCreate(Bundle bundle)
        {
            AppCenter.Start("<APP_CENTER_APP_SECRET>", typeof(Analytics), typeof(Crashes));

            // ImportantForAutofill exists only from API 26 onward, so older devices skip it.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                // NoExcludeDescendants keeps the whole view tree, descendants included, out of
                // autofill.
                Window.DecorView.ImportantForAutofill = ImportantForAutofill.NoExcludeDescendants;
            }

            // ToolbarResource is set before base.OnCreate so the Forms activity inflates this
            // toolbar layout.
            ToolbarResource = Resource.Layout.toolbar;

            // The Secure flag blocks screenshots and shows the window blank in recent-apps
            // previews.
            Window.SetFlags(WindowManagerFlags.Secure, WindowManagerFlags.Secure);

            base.OnCreate(bundle);
            UserDialogs.Init(this);
            // Instance is set before LoadApplication so code run while App is built can already
            // reach the activity.
            MainActivity.Instance = this;
            layout = FindViewById(Android.Resource.Id.Content);
            global::Xamarin.Forms.Forms.Init(this, bundle);
            SfPopupLayoutRenderer.Init();
            Xamarin.Essentials.Platform.Init(this, bundle);

            // A null source accepts this message from any CameraPageRenderer sender.
            Xamarin.Forms.MessagingCenter.Subscribe<CameraPageRenderer>(this, "RequestCameraPersmission", (sender) =>
            {
                RequestCameraPermission();


            },
            null);


            // This runs on every OnCreate, so recreating the activity asks again while the
            // permission is still denied.
            if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.Camera) != (int)global::Android.Content.PM.Permission.Granted)
            {
                RequestCameraPermission();
            }
            else
            {
                Log.Info(TAG, "Camera permission granted");
            }
            LoadApplication(new App());
        }



        /// <summary>
        /// Back never navigates or closes directly; only OK in the confirmation dialog finishes the
        /// activity.
        /// </summary>
        public override void OnBackPressed()
        {

            ShowExitConfirmationMessage();
        }

        void RequestCameraPermission()
        {
            Log.Info(TAG,
                "CAMERA permission has NOT been granted. Requesting permission.");

            // The rationale check is true after an earlier denial where the user did not block
            // further prompts.
            if (ActivityCompat.ShouldShowRequestPermissionRationale(this,
                Android.Manifest.Permission.Camera))
            {
                // Provide an additional rationale to the user if the permission was not granted
                // and the user would benefit from additional context for the use of the permission.
                // For example if the user has previously denied the permission.
                Log.Info(TAG,
                    "Displaying camera permission rationale to provide additional context.");

                ShowPermissionCameraRational();
            }
            else
            {
                // Camera permission has not been granted yet. Request it directly.
                ActivityCompat.RequestPermissions(this, new String[] { Android.Manifest.Permission.Camera },
                    REQUEST_CAMERA);
            }
        }







        /// <summary>
        /// Positive button finishes the activity; the negative button's empty handler only
        /// dismisses the dialog.
        /// </summary>
        void ShowExitConfirmationMessage()
        {

            Android.App.AlertDialog.Builder dialog = new Android.App.AlertDialog.Builder(this);

            Android.App.AlertDialog alert = dialog.Create();
            alert.SetTitle(this.GetString(Resource.String.exitapp));
            alert.SetMessage(this.GetString(Resource.String.exitmsg));
            alert.SetButton(this.GetString(Resource.String.ok), (c, ev) =>
                {
                    this.Finish();
                });
            alert.SetButton2(this.GetString(Resource.String.cancel), (c, ev) =>
            {
            });

            alert.Show();
        }


        /// <summary>
        /// Its only button re-issues the request with REQUEST_CAMERA, so the answer returns to
        /// OnRequestPermissionsResult; dismissing it leaves the permission unrequested.
        /// </summary>
        void ShowPermissionCameraRational()
        {
            Android.App.AlertDialog.Builder dialog = new Android.App.AlertDialog.Builder(this);

            Android.App.AlertDialog alert = dialog.Create();
            alert.SetTitle(this.GetString(Resource.String.gallanor));
            alert.SetMessage(this.GetString(Resource.String.requestpermissioncameramsg));
            alert.SetButton(this.GetString(Resource.String.ok), (c, ev) =>
                {
                    ActivityCompat.RequestPermissions(this, new String[] { Android.Manifest.Permission.Camera },
                   REQUEST_CAMERA);

                });

            alert.Show();
        }




        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            switch (requestCode)
            {
                case REQUEST_CAMERA:
                    {
                        // An empty grantResults array, as when the request is interrupted, is
                        // treated like a denial.
                        if (grantResults.Length == 0 || grantResults[0] != global::Android.Content.PM.Permission.Granted)
                        {
                            var permission = Manifest.Permission.Camera;
                            // Rationale still true means another prompt is possible, so the dialog
                            // loops back into a request; false after a denial means the system
                            // dialog will not appear again, so the settings screen is the
                            // remaining route.
                            if (ActivityCompat.ShouldShowRequestPermissionRationale(this, permission))
                            {
                                ShowPermissionCameraRational();

                            }
                            else
                            {
                                var intent = new Intent();
                                intent.SetAction(Android.Provider.Settings.ActionApplicationDetailsSettings);
                                // The "package:" URI with this app's package name makes the
                                // settings intent open this app's details page.
                                var uri = Android.Net.Uri.Parse("package:" +
                                    Android.App.Application.Context.PackageName);
                                intent.SetData(uri);
                                this.StartActivity(intent);
                            }


                        }
                    }
                    break;
            }

        }
    }
}
