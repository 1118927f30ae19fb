/*
 * Checks how the app behaves when it starts and leaves. This covers the camera permission prompt
 * and what follows a denial, the two main tabs, the back key's exit dialog, landscape on signature
 * pages, the update-required dialog, retrying while the service is down, and a French choice
 * lasting through a restart. AppRun.Start takes the permission state and Android version, and
 * AppRun's constructor can set a minimum version or leave the server off. Phone records dialogs,
 * started intents, opened links, orientation and screen events for the asserts to read.
 */
using System.Linq;
using ElmeRo.Contracts.Services.General;
using ElmeRo.Launcher;
using Plugin.Multilingual;
using StandIn;
using Xamarin.Forms;
using Xunit;

namespace ElmeRo.Tests
{
    public class StartTests
    {
        /// <summary>On Android 11 and on Android 7.1, which has no autofill setting for the window.</summary>
        [Theory]
        [InlineData(Android.OS.BuildVersionCodes.R)]
        [InlineData(Android.OS.BuildVersionCodes.NMr1)]
        public void FirstStartAsksForTheCameraThenShowsTheTabsWithNoStatusDialog(Android.OS.BuildVersionCodes sdk)
        {
            using var run = new AppRun();
            run.Start(CameraPermission.NotAsked, sdk);
            run.WaitForDialog("Allow ElmeRo to take pictures and record video?");
            Phone.Press("Allow");
            run.WaitForPage("WelcomeView");
            Assert.Equal(new[] { "Application", "More" }, Phone.OnMain(() => ((TabbedPage)run.App.MainPage).Children.Select(p => p.Title).ToArray()));
            // AppStatus "1" is awaited once start-up is over, and no dialog may be left open.
            Assert.True(Phone.WaitUntil(() => run.Resolve<ISettingsService>().AppStatus == "1"));
            Assert.Empty(Phone.Dialogs);
        }

        [Fact]
        public void ADeniedCameraIsExplainedAndAskedAgainAndOneDeniedForGoodOpensTheAppsSettings()
        {
            using var run = new AppRun();
            run.Start(CameraPermission.Denied);
            // The first round denies and gets the explanation again. The second answers "Don't ask
            // again", which must lead to the app's settings instead of a new request.
            for (int i = 0; i < 2; i++)
            {
                Assert.Equal("ElmeRo needs the camera to take the applicant's photo.", run.WaitForDialog("GALLANOR").Message);
                Phone.Press("OK");
                Phone.Press(i == 0 ? "Deny" : "Don't ask again");
            }
            Assert.True(Phone.WaitUntil(() => Phone.StartedIntents.Count == 1));
            // The intent opens the app's details settings for the package URI.
            Assert.Equal("android.settings.APPLICATION_DETAILS_SETTINGS package:com.gallanor.elmero", Phone.StartedIntents.Single());
            Assert.Empty(Phone.Dialogs);
        }

        [Fact]
        public void TheBackKeyAsksBeforeItClosesTheApp()
        {
            using var run = new AppRun();
            run.Start();
            run.WaitForPage("WelcomeView");
            Phone.Back();
            Assert.Equal("Do you want to close the application?", run.WaitForDialog("Exit ElmeRo").Message);
            Phone.Press("Cancel");
            // Cancel must leave the activity running on the same page.
            Assert.False(Phone.Activity.IsFinishing);
            Assert.Equal("WelcomeView", run.Page);
            Phone.Back();
            run.WaitForDialog("Exit ElmeRo");
            Phone.Press("OK");
            Assert.True(Phone.Activity.IsFinishing);
            // OK finishes the activity, and that is the last event on the screen record.
            Assert.Equal("activity finished", Phone.Screen.Last());
        }

        [Fact]
        public void ASignaturePageTurnsTheScreenToLandscapeUntilItIsLeft()
        {
            using var run = new AppRun();
            run.Start();
            Flow.ToApplicantSignature(run);
            Assert.Equal("Landscape", Phone.Orientation);
            Finger.Arrow();
            run.WaitForPage("ApplicantInfoView");
            // Leaving the signature page by the arrow turns the screen back to portrait.
            Assert.Equal("Portrait", Phone.Orientation);
        }

        [Fact]
        public void AnOutdatedAppOpensTheStoreAndAsksAgain()
        {
            // The required minimum of 9.0 is above the app's 1.4.9 shown on the About page, so an
            // update is demanded.
            using var run = new AppRun(minimumVersion: "9.0");
            run.Start();
            Assert.Equal("A new version of the app is available. Please update it to continue.", run.WaitForDialog("Update required").Message);
            Phone.Press("Got it");
            run.WaitForDialog("Update required");
            // Got it opens the store once and the dialog comes back, so the app cannot be used.
            Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=com.example.photoapp" }, Phone.OpenedLinks);
        }

        [Fact]
        public void AServiceDownIsRetriedUntilTheServerAnswers()
        {
            using var run = new AppRun(server: false);
            run.Start();
            run.WaitForDialog("Error");
            Phone.Press("Retry");
            // A retry while the server is still down brings the error again, with its message.
            Assert.Equal("The service is not available right now. Please try again later.", run.WaitForDialog("Error").Message);
            run.StartServer();
            Phone.Press("Retry");
            // Once the server runs, Retry lets start-up finish with no dialog left.
            Assert.True(Phone.WaitUntil(() => run.Resolve<ISettingsService>().AppStatus == "1"));
            Assert.Empty(Phone.Dialogs);
        }

        [Fact]
        public void FrenchChosenBeforeARestartComesBackInFrenchAndSoDoItsDialogs()
        {
            using var run = new AppRun(minimumVersion: "9.0");
            run.Start();
            run.WaitForPage("WelcomeView");
            // OnMain takes a function, so the call returns a throwaway 0. SetCulture stores "fr"
            // as well as applying it.
            Phone.OnMain(() => { run.Resolve<ILanguageService>().SetCulture(new System.Globalization.CultureInfo("fr")); return 0; });
            // A new process speaks the device's language until the app applies the stored one.
            CrossMultilingual.Current.CurrentCultureInfo = CrossMultilingual.Current.DeviceCultureInfo;
            // Starting the same run again acts as a restart with the stored settings.
            run.Start();
            run.WaitForPage("WelcomeView");
            Assert.Contains("Bienvenue", Finger.Texts());
            // The update dialog of the restarted app is in French too, with its single button
            // reading "Compris".
            Assert.Equal("Compris", run.WaitForDialog("Mise à jour requise").Buttons.Single().Text);
        }
    }
}
