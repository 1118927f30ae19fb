/*
 * Checks the camera page's capture, which depends on the faces it is given. A face of the right
 * size is counted down, photographed and shown for validation. A face that leaves or has the wrong
 * size shows a hint, and nothing is taken. Faces are set on Camera.Faces as rectangles in sensor
 * coordinates, and ToCamera first walks an adult applicant to the camera page. The stored photo
 * and thumbnail are read back from ISubmissionDataService and measured with ImageSharp.
 */
using System.Collections.Generic;
using System.Threading;
using ElmeRo.Contracts.Services.Data;
using ElmeRo.Launcher;
using ElmeRo.ViewModels;
using StandIn;
using Xamarin.Forms;
using Xunit;

namespace ElmeRo.Tests
{
    public class CameraTests
    {
        [Fact]
        public void AFaceOfTheRightSizeIsCountedDownPhotographedAndShown()
        {
            using var run = new AppRun();
            ToCamera(run);
            Assert.True(Phone.WaitUntil(() => Camera.IsOpen), "the camera did not open");
            // Face(1200) is the square (1400, 900, 2600, 2100) around the centre (2000, 1500). The
            // tests treat this size as right, while 400 is too small and 3200 too large.
            Face(1200);
            // The count-down shows its numbers as text, so "2" appearing proves it has started.
            Assert.True(Phone.WaitUntil(() => Finger.Texts().Contains("2")), "no count-down");
            run.WaitForPage("PhotoValidationView");
            // The face is taken away once the validation page shows, and by then the camera must
            // be closed.
            Face(0);
            Assert.False(Camera.IsOpen);
            var applicant = run.Resolve<ISubmissionDataService>().ApplicantSubmission.ApplicantInfo;
            var thumbnail = ((PhotoValidationViewModel)Finger.Visible.BindingContext).ApplicantThumbnailPhoto;
            // The view model must show the very thumbnail object stored on the applicant, not a
            // new one.
            Assert.Same(applicant.ThumbnailPhoto, thumbnail);
            Assert.Equal(800, Width(applicant.Photo));
            // The stored photo is 800 wide. The thumbnail must be narrower but still have a width.
            Assert.InRange(Width(thumbnail), 1, 799);

            // Continue dismisses the validation page's information dialog so that Retake photo can
            // be tapped.
            Phone.Press("Continue");
            Finger.Tap("Retake photo");
            run.WaitForPage("CameraView");
            Assert.True(Phone.WaitUntil(() => Camera.IsOpen), "the camera did not open again");
            Finger.Tap("Cancel");
            // Cancel leaves the camera for the tips page and must close the camera.
            run.WaitForPage("PhotoTipsView");
            Assert.False(Camera.IsOpen);
        }

        /// <summary>A counting-down face that leaves or is of the wrong size (width 0 is no face) shows its hint, and no photo is taken.</summary>
        [Theory]
        [InlineData(0, "Centre your face in the frame")]
        [InlineData(400, "Move closer")]
        [InlineData(3200, "Move back a little")]
        public void WithoutAFaceOfTheRightSizeTheHintShowsAndNothingIsTaken(int width, string hint)
        {
            using var run = new AppRun();
            ToCamera(run);
            Face(1200);
            Assert.True(Phone.WaitUntil(() => Finger.Texts().Contains("2")), "no count-down");
            Face(width);
            Assert.True(Phone.WaitUntil(() => Finger.Texts().Contains(hint)), $"no hint '{hint}'");
            // The longer wait must end without the page leaving CameraView, because a photo taken
            // would move the app to validation.
            Assert.False(Phone.WaitUntil(() => run.Page != "CameraView", 3500), "a photo was taken");
        }

        static void ToCamera(AppRun run)
        {
            run.Start();
            Flow.ToApplicantInfo(run, "Adult");
            Flow.FillApplicant("1990-01-01", adult: true);
            Flow.ToCamera(run, adult: true);
        }

        /// <summary>One face of that width (in the sensor's 4000 x 3000) in the middle of the scene; none for 0.</summary>
        static void Face(int width) => Camera.Faces = width == 0 ? new List<(Android.Graphics.Rect, int)>()
            : new List<(Android.Graphics.Rect, int)> { (new Android.Graphics.Rect(2000 - width / 2, 1500 - width / 2, 2000 + width / 2, 1500 + width / 2), 100) };

        static int Width(ImageSource photo)
        {
            // Result blocks until the stream is ready. The cast assumes the photo is a
            // StreamImageSource and throws on any other kind.
            using var stream = ((StreamImageSource)photo).Stream(CancellationToken.None).Result;
            // Image.Identify reads only the image's header information, which is enough to get its
            // width.
            return SixLabors.ImageSharp.Image.Identify(stream).Width;
        }
    }
}
