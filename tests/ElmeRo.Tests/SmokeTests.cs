using ElmeRo.Launcher;
using Xunit;

namespace ElmeRo.Tests
{
    public class SmokeTests
    {
        [Fact]
        public void AnAdultsApplicationIsStoredByTheServer()
        {
            using var run = new AppRun();
            run.Start();
            Flow.ToApplicantInfo(run, "Adult");
            Flow.FillApplicant("1990-01-01", adult: true);
            Flow.ToCamera(run, adult: true);
            Flow.TakePhoto(run);
            Flow.ToReview(run);
            Finger.Tap("Submit application");
            run.WaitForPage("ConfirmationView");
            var stored = Assert.Single(run.Submissions);
            Assert.Equal("Adult", (string)stored.Fields["ApplicantType"]);
        }
    }
}
