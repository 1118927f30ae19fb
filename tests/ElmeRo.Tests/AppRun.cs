// Test host: a fresh stand-in phone with its own settings file, and the API stand-in on this machine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using ElmeRo.Api;
using ElmeRo.Droid;
using ElmeRo.Launcher;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json.Linq;
using StandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElmeRo.Tests
{
    /// <summary>
    /// Each instance changes process-wide state: environment variables, the default thread culture
    /// and the static Phone and Camera. That is why the assembly turns off parallel test runs, and
    /// why one AppRun should be disposed before the next is made.
    /// </summary>
    public sealed class AppRun : IDisposable
    {
        WebApplication _api;
        /// <summary>
        /// A new temporary folder for each run holds the settings file, the camera photo and the
        /// server's submissions, and Dispose deletes all of it.
        /// </summary>
        readonly string _folder = Directory.CreateTempSubdirectory("elmero-test").FullName;

        public string DataFolder => Path.Combine(_folder, "submissions");

        /// <summary>A phone whose settings file is new, set to the device culture given (else the machine's); the API answers when server is true, and nothing listens when false.</summary>
        public AppRun(bool server = true, string minimumVersion = "1.0", string deviceCulture = null)
        {
            // Null restores the machine's culture for threads created afterwards, so a culture set
            // by one test does not leak into the next.
            CultureInfo.DefaultThreadCurrentCulture = deviceCulture == null ? null : new CultureInfo(deviceCulture);
            Environment.SetEnvironmentVariable("ELMERO_SETTINGS", Path.Combine(_folder, "settings.json"));
            // Until StartServer runs, the app is pointed at an address where this server is not
            // listening.
            Environment.SetEnvironmentVariable("ELMERO_API", "http://127.0.0.1:9/");
            // No face is in front of the camera until a test puts one there, as Flow.TakePhoto
            // does.
            Camera.Faces = new List<(Android.Graphics.Rect, int)>();
            Camera.PhotoFile = Path.Combine(_folder, "photo.jpg");
            // This gives Camera.PhotoFile a real 800×600 JPEG before any photo is taken.
            using (var photo = new SixLabors.ImageSharp.Image<SixLabors.ImageSharp.PixelFormats.Rgb24>(800, 600))
                SixLabors.ImageSharp.ImageExtensions.SaveAsJpeg(photo, Camera.PhotoFile);
            if (server) StartServer(minimumVersion);
        }

        public void StartServer(string minimumVersion = "1.0")
        {
            // Stopping first lets a test restart the server, for example with another
            // minimumVersion, without leaving the old one running.
            StopServer();
            // Port 0 lets the operating system choose a free port.
            _api = ApiServer.Build(new[] { "--urls", "http://127.0.0.1:0", "--MinimumVersion", minimumVersion, "--DataFolder", DataFolder });
            _api.StartAsync().Wait();
            // The chosen port is known only after StartAsync, so the address is published here.
            // Urls carries no trailing slash, so one is added.
            Environment.SetEnvironmentVariable("ELMERO_API", _api.Urls.First() + "/");
        }

        public void StopServer()
        {
            _api?.StopAsync().Wait();
            _api = null;
            Environment.SetEnvironmentVariable("ELMERO_API", "http://127.0.0.1:9/");
        }

        /// <summary>Starts the app as the phone does; the camera permission is the device's answer from before.</summary>
        public void Start(CameraPermission permission = CameraPermission.Granted, Android.OS.BuildVersionCodes sdk = Android.OS.BuildVersionCodes.R)
        {
            // Permission and SDK are set between Reset and Start, so the activity starts with
            // these values.
            Phone.Reset();
            Phone.CameraPermission = permission;
            Phone.SdkInt = sdk;
            Phone.Start<MainActivity>();
        }

        public App App => (App)Xamarin.Forms.Application.Current;

        public T Resolve<T>() => App.Container.Resolve<T>();

        public string Page => Finger.Visible?.GetType().Name;

        public void WaitForPage(string name) => Assert.True(Phone.WaitUntil(() => Page == name), $"expected {name}, screen shows {Page}");

        public Dialog WaitForDialog(string title) 
        {
            Assert.True(Phone.WaitUntil(() => Phone.Dialogs.Any(d => d.Title == title)), $"no dialog '{title}': {string.Join(", ", Phone.Dialogs.Select(d => d.Title))}");
            // If a title appeared more than once, the newest dialog is returned.
            return Phone.Dialogs.Last(d => d.Title == title);
        }

        /// <summary>The submissions the server stored: their fields, and the names of their files.</summary>
        public List<(JObject Fields, string[] Files)> Submissions => !Directory.Exists(DataFolder) ? new List<(JObject, string[])>()
            : Directory.GetDirectories(DataFolder).OrderBy(d => d)
                .Select(d => (JObject.Parse(File.ReadAllText(Path.Combine(d, "fields.json"))),
                              Directory.GetFiles(d).Select(Path.GetFileName).Where(f => f != "fields.json").OrderBy(f => f).ToArray()))
                .ToList();

        public void Dispose()
        {
            // Crashes are copied before Reset and asserted only after cleanup. A failing assertion
            // therefore still leaves the server stopped, the culture restored and the folder
            // deleted.
            var crashes = Phone.Crashes.ToList();
            Phone.Reset();
            StopServer();
            CultureInfo.DefaultThreadCurrentCulture = null;
            Directory.Delete(_folder, true);
            Assert.Empty(crashes);
        }
    }
}
