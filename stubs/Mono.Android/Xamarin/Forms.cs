// Stand-in for Xamarin.Forms.Platform.Android: Forms.Init making the stand-in phone the Forms platform (main thread, timers, a ticker, system resources, exported renderers), FormsAppCompatActivity and the [ExportRenderer] attribute.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using StandIn;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target) { }
    }

    public static class Forms
    {
        public static void Init(Context activity, Bundle bundle)
        {
            Device.PlatformServices = new PlatformServices();
            Device.SetIdiom(TargetIdiom.Phone);
            Ticker.SetDefault(null);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            Platform.Android.PageScreen.Start((global::Android.App.Activity)activity);
        }

        sealed class PlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => !Phone.Looper.IsOwnThread;
            public string RuntimePlatform => Device.Android;
            /// <summary>
            /// Always Light here. Forms on Android follows the phone's night mode.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public void BeginInvokeOnMainThread(Action action) => Phone.RunOnMain(action);

            public Ticker CreateTicker() => new LooperTicker();

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input)
            {
                using (var md5 = MD5.Create())
                    return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
            }

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: case NamedSize.Caption: return 12;
                    case NamedSize.Medium: return 17;
                    case NamedSize.Large: return 22;
                    case NamedSize.Title: return 24;
                    case NamedSize.Header: return 96;
                    default: return 14;
                }
            }

            public Color GetNamedColor(string name) => Color.Default;

            /// <summary>
            /// The cancellation token is ignored in this stub.
            /// </summary>
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => new HttpClient().GetStreamAsync(uri);

            /// <summary>
            /// Throws in this stub. Forms on Android gives the app's isolated storage.
            /// </summary>
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

            public void OpenUriAction(Uri uri) => Phone.OpenLink(uri.ToString());

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                var looper = Phone.Looper;
                Action tick = null;
                tick = () => { if (callback()) looper.PostDelayed(tick, (long)interval.TotalMilliseconds); };
                looper.PostDelayed(tick, (long)interval.TotalMilliseconds);
            }

            public void QuitApplication() => Phone.Activity?.Finish();

            /// <summary>
            /// Always zero here, whatever the view. Forms on Android measures the native view.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(Size.Zero);
        }

        /// <summary>Signals the running animations every 16 ms on the main thread while any runs.</summary>
        sealed class LooperTicker : Ticker
        {
            int _run;

            protected override void EnableTimer()
            {
                int run = ++_run;
                var looper = Phone.Looper;
                Action tick = null;
                tick = () =>
                {
                    if (run != _run) return;
                    SendSignals();
                    if (run == _run) looper.PostDelayed(tick, 16);
                };
                looper.PostDelayed(tick, 16);
            }

            protected override void DisableTimer() => ++_run;
        }

        sealed class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsAppCompatActivity : AndroidX.AppCompat.App.AppCompatActivity
    {
        Application _application;
        bool _started;

        public static int ToolbarResource { get; set; }

        protected void LoadApplication(Application application)
        {
            // The navigation bar is inflated from the app's toolbar layout, so a missing one fails here as on a phone.
            if (ToolbarResource != 0)
                LayoutInflater.Inflate(ToolbarResource, null);
            _application = application;
            Application.Current = application;
        }

        protected override void OnStart()
        {
            base.OnStart();
            if (_started) return;
            _started = true;
            _application?.SendStart();
        }

        public override void OnBackPressed()
        {
            if (_application?.MainPage?.SendBackButtonPressed() == true) return;
            base.OnBackPressed();
        }
    }
}
