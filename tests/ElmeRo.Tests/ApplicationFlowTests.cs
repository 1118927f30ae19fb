/*
 * Drives whole applications through Flow, Finger and Phone, and checks three things. Each
 * applicant type gets its own photo guide and validation images. Next on the details page waits
 * for valid fields and a matching email confirmation. The signature button waits for a drawing.
 * Each test owns an AppRun that the using declaration disposes at the end. The helpers read the
 * visible page's element tree inside Phone.OnMain, so they run on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElmeRo.Launcher;
using ElmeRo.ViewModels;
using StandIn;
using Xamarin.Forms;
using Xunit;

namespace ElmeRo.Tests
{
    public class ApplicationFlowTests
    {
        /// <summary>Each applicant type reaches the camera through its own pages and sees its own guide (Proceed enabled only at its last image) and validation list.</summary>
        [Theory]
        [InlineData("Adult", 400, true, "dist_child_0 light_adult_0 shadow_adult_0 opt_adult_0", "opt_adult_0", "hp_adult_3")]
        [InlineData("Child", 100, false, "dist_child_0 light_child_0 shadow_child_0 opt_child_0", "opt_child_0", "hp_child_3")]
        [InlineData("Child", 3, false, "dist_child_0 light_child_0 shadow_child_0", "opt_child_0", "hp_child_2")]
        [InlineData("DependentAdult", 400, false, "dist_child_0 light_adult_0 shadow_adult_0 opt_adult_0", "opt_adult_0", "hp_adult_3")]
        public void EachApplicantReachesTheCameraWithItsGuide(string type, int monthsOld, bool adult, string guide, string optimal, string lastCheck)
        {
            using var run = new AppRun();
            run.Start();
            Flow.ToApplicantInfo(run, type);
            // The birth date is today minus monthsOld, typed as yyyy-MM-dd. A 3-month-old child
            // gets three guide images and a check list ending at hp_child_2, while a 100-month-old
            // child gets four and ends at hp_child_3. DependentAdult goes the child's way (adult
            // is false) yet sees the adult images.
            Flow.FillApplicant(DateTime.Today.AddMonths(-monthsOld).ToString("yyyy-MM-dd"), adult);
            Flow.ToCamera(run, adult, atGuide: () =>
            {
                // The ".jpg" is stripped from each image name so the list can be compared with the
                // space-separated guide string.
                var images = ((PhotoGuideViewModel)Finger.Visible.BindingContext).ImageCollection.Select(i => i.Image.Replace(".jpg", "")).ToList();
                Assert.Equal(guide, string.Join(" ", images));
                // SwipeToEnd(count - 1) swipes to indexes 1 up to count - 2. With four images it
                // swipes to 1 and 2, which stops one short of the last image, so Proceed must
                // still be disabled. Flow.ToCamera later swipes the whole way.
                Flow.SwipeToEnd(images.Count - 1);
                Assert.False(IsEnabled("Proceed"), "Proceed before the last image");
                Assert.True(ContentHasThePagesContext(), "the guide's content lacks its context");
            });
            Flow.TakePhoto(run);
            // The validation page is checked the same way as the guide, because its content must
            // carry the page's view model too.
            Assert.True(ContentHasThePagesContext(), "the validation's content lacks its context");
            var validation = (PhotoValidationViewModel)Finger.Visible.BindingContext;
            Assert.Equal(optimal + ".jpg", validation.OptimalExample);
            // Only the last check image is compared, which pins down how long each type's list is.
            Assert.Equal(lastCheck + ".jpg", validation.ImageCollection.Last().Image);
        }

        /// <summary>Next waits for valid details; only an adult is asked for an email, and a confirmation that differs keeps Next disabled.</summary>
        [Theory]
        [InlineData("Adult", true)]
        [InlineData("Child", false)]
        public void NextWaitsForValidDetailsAndAnAdultsConfirmedEmail(string type, bool adult)
        {
            using var run = new AppRun();
            run.Start();
            Flow.ToApplicantInfo(run, type);
            // On an empty form Next starts disabled.
            Assert.False(IsEnabled("btnAppNext"));
            Assert.Equal(adult, Finger.Texts().Contains("Email address"));
            // The form is filled with adult false, so no email is typed. This enables Next for a
            // child, but an adult still lacks an email.
            Flow.FillApplicant("2015-06-01", adult: false);
            Assert.Equal(!adult, IsEnabled("btnAppNext"));
            if (!adult) return;
            Finger.Type("txtAppEmail1", "john@example.com");
            // The confirmation differs by one letter, so Next stays disabled until it is retyped
            // to match.
            Finger.Type("txtAppEmail2", "jon@example.com");
            Assert.False(IsEnabled("btnAppNext"));
            Finger.Type("txtAppEmail2", "john@example.com");
            Assert.True(IsEnabled("btnAppNext"));
        }

        [Fact]
        public void ASignatureIsAcceptedOnlyOnceDrawn()
        {
            using var run = new AppRun();
            run.Start();
            Flow.ToApplicantSignature(run);
            Assert.False(IsEnabled("BtnAcceptSig"));
            Finger.Draw();
            // The button is found by AutomationId, and only the drawing changes its state.
            Assert.True(IsEnabled("BtnAcceptSig"));
        }

        /// <summary>Whether the visible page hands its view model down to its content.</summary>
        static bool ContentHasThePagesContext() => Phone.OnMain(() => ((ContentPage)Finger.Visible).Content.BindingContext == Finger.Visible.BindingContext);

        /// <summary>Whether the visible page's button with that text or AutomationId is enabled.</summary>
        static bool IsEnabled(string textOrId) => Phone.OnMain(() =>
        {
            // Yields the element itself first and then its logical descendants, depth first.
            IEnumerable<Element> Walk(Element e) => new[] { e }.Concat(((IElementController)e).LogicalChildren.SelectMany(Walk));
            // Hidden buttons are skipped. Single throws when no visible button, or more than one,
            // matches, so an ambiguous page fails the test instead of picking a button.
            return Walk(Finger.Visible).OfType<Button>().Single(b => b.IsVisible && (b.Text == textOrId || b.AutomationId == textOrId)).IsEnabled;
        });
    }
}
