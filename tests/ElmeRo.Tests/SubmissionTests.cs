/*
 * End-to-end tests that drive the launched app through the application forms with simulated taps
 * and typing, then check what the test server stored and what the phone showed. Each test opens an
 * AppRun, fills the forms with Flow.Apply, taps controls by their text and waits for a named page
 * or dialog before asserting. Phone.Screen is read as a log of busy and dialog lines, and
 * run.Submissions holds each stored submission as its fields and files.
 */
using System.Linq;
using ElmeRo.Contracts.Services.Data;
using ElmeRo.Launcher;
using StandIn;
using Xamarin.Forms;
using Xunit;

namespace ElmeRo.Tests
{
    public class SubmissionTests
    {
        const string Edit = "\uf303";  // the pencil of the review's edit buttons

        /// <summary>The date of birth goes as yyyy/MM/dd whatever the phone's culture (de-DE writes dates with dots).</summary>
        [Theory]
        [InlineData("Adult", "1990-01-01", "John", "APP_SIGDATA.png", "en-US")]
        [InlineData("Child", "2015-01-01", "Anne", "PAR_SIGDATA.png", "de-DE")]
        public void AnApplicationIsStoredByTheServerWithItsFieldsAndFiles(string applicantType, string dateOfBirth, string signer, string signature, string deviceCulture)
        {
            using var run = new AppRun(deviceCulture: deviceCulture);
            Flow.Apply(run, applicantType, dateOfBirth);
            Finger.Tap("Submit application");
            run.WaitForPage("ConfirmationView");
            // The busy indicator must appear once and be cleared before the confirmation page, in
            // exactly this order.
            Assert.Equal(new[] { "busy: Sending your application...", "busy: done" }, Phone.Screen.Where(l => l.StartsWith("busy:")));
            var (fields, files) = Assert.Single(run.Submissions);
            // Each expected value pairs with the field key at the same position; for example
            // "1990-01-01" must arrive as "1990/01/01".
            Assert.Equal(new[] { applicantType, "John", "Smith", "1234567890", dateOfBirth.Replace('-', '/'), "Mary", "Brown", "mary@example.com" },
                         new[] { "ApplicantType", "AppGivenName", "AppFamilyName", "AppNum", "APPDOB", "GuarGivenName", "GuarFamilyName", "GuarEmail" }.Select(f => (string)fields[f]));
            // An adult signs with their own given name (John), while a child's application is
            // signed by the parent (Anne).
            Assert.Equal(signer, (string)fields[applicantType == "Adult" ? "AppGivenName" : "ParentGivenName"]);
            // Assert.Equal compares sequences in order, so the stored file names must come back in
            // this sorted order.
            Assert.Equal(new[] { "APPPHOTODATA.png", "GUAR_SIGDATA.png", signature }.OrderBy(f => f), files);
        }

        [Fact]
        public void AnEditFromTheReviewChangesWhatIsShownAndWhatIsSent()
        {
            using var run = new AppRun();
            Flow.Apply(run);
            // The first edit icon on the review belongs to the applicant's section.
            Finger.Tap(Edit);  // the applicant's
            run.WaitForPage("ApplicantInfoView");
            Finger.Type("txtAppFirst", "Jack");
            Finger.Tap("Save");
            run.WaitForPage("ReviewSubmissionView");
            Assert.Contains("Jack Smith", Finger.Texts());
            Finger.Tap("Submit application");
            run.WaitForPage("ConfirmationView");
            // The edited name must reach the server, not only the review page.
            Assert.Equal("Jack", (string)Assert.Single(run.Submissions).Fields["AppGivenName"]);
        }

        [Theory]
        [InlineData(true, "Your application could not be sent. Please try again.")]
        [InlineData(false, "The service is not available right now. Please try again later.")]
        public void AServerThatRefusesOrIsDownLeavesTheUserOnTheReviewWithAnErrorDialog(bool serverUp, string message)
        {
            using var run = new AppRun();
            Flow.Apply(run);
            if (serverUp)  // no page lets the user send a submission that lacks a field: the server refuses it (400)
                Phone.OnMain(() => run.Resolve<ISubmissionDataService>().ApplicantSubmission.GuarantorInfo.Email = "");
            else
                run.StopServer();
            Finger.Tap("Submit application");
            run.WaitForDialog("Error");
            // Both failures show the same busy pair, then an error dialog with its message and a
            // single button.
            Assert.Equal(new[] { "busy: Sending your application...", "busy: done", $"dialog: Error | {message} | [Got it]" },
                         Phone.Screen.Where(l => l.StartsWith("busy:") || l.StartsWith("dialog: Error")));
            Phone.Press("Got it");
            Assert.Equal("ReviewSubmissionView", run.Page);
            // Nothing may be stored when sending fails.
            Assert.Empty(run.Submissions);
        }

        [Fact]
        public void RestartReturnsToTheWelcomePageWithEmptyFields()
        {
            using var run = new AppRun();
            Flow.Apply(run);
            Finger.Tap("Submit application");
            run.WaitForPage("ConfirmationView");
            Finger.Tap("Start a new application");
            Flow.ToApplicantInfo(run, "Adult");
            // Control text is read on the main thread, collecting every Entry on the visible page.
            var entries = Phone.OnMain(() => Entries(Finger.Visible).Select(e => e.Text).ToList());
            Assert.NotEmpty(entries);
            // The offending text is passed as the failure message.
            Assert.All(entries, text => Assert.True(string.IsNullOrEmpty(text), text));
        }

        static System.Collections.Generic.IEnumerable<Entry> Entries(Element e)
            => ((IElementController)e).LogicalChildren.SelectMany(Entries).Concat(new[] { e }.OfType<Entry>());
    }
}
