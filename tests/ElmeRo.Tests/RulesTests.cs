/*
 * Checks the app's rules at two levels: each model's IsValid(), which gates Next, and the entry
 * behaviours that show validation marks. The behaviours are attached to bare Entry controls, which
 * need no page. Further tests check that, with no stored language, the device culture picks French
 * or English, and that HtmlLabelConverter turns simple HTML into label spans.
 */
using System;
using System.Globalization;
using System.Linq;
using ElmeRo.Behaviors;
using ElmeRo.Contracts.Services.General;
using ElmeRo.Converters;
using ElmeRo.Launcher;
using ElmeRo.Models;
using Xamarin.Forms;
using Xunit;

namespace ElmeRo.Tests
{
    public class RulesTests
    {
        #region Validation rules: the models' IsValid() gates Next, the entries' validators show the marks
        /// <summary>
        /// A valid adult serves as the baseline. Each test changes one field, so a false IsValid
        /// points to that field.
        /// </summary>
        static Applicant Adult() => new Applicant
        {
            FirstName = "John", LastName = "Smith", IRSNumber = "1234567890", DateOfBirth = new DateTime(1990, 1, 1),
            ApplicantType = "Adult", Email = "john@example.com", EmailVerification = "john@example.com"
        };

        /// <summary>
        /// Attaching the behaviour before setting Text makes the text change run the validator,
        /// whose IsValid is then read.
        /// </summary>
        static bool Marks(ValidatorBehavior validator, string text)
        {
            var entry = new Entry();
            entry.Behaviors.Add(validator);
            entry.Text = text;
            return validator.IsValid;
        }

        [Theory]
        [InlineData("Zoë", true)]
        [InlineData("Anne-Marie O'Neil Jr.", true)]
        [InlineData("", false)]
        [InlineData("  ", false)]
        [InlineData("-Anne", false)]
        [InlineData("John2", false)]
        public void ANameIsLettersSpacesHyphensApostrophesAndPeriodsFromALetter(string name, bool valid)
        {
            var applicant = Adult();
            applicant.LastName = name;
            var guarantor = new Guarantor { FirstName = name, LastName = "Brown", Email = "m@example.com", EmailVerification = "m@example.com" };
            // The applicant's last name, the guarantor's first name and the text behaviour must
            // all agree. For example, "-Anne" fails because a name must begin with a letter, and
            // "John2" fails on the digit.
            Assert.Equal(new[] { valid, valid, valid }, new[] { applicant.IsValid(), guarantor.IsValid(), Marks(new TextValidatorBehavior(), name) });
        }

        [Theory]
        [InlineData("john.smith@mail.example.com", true)]
        [InlineData("john@example", false)]
        [InlineData("john smith@example.com", false)]
        [InlineData("@example.com", false)]
        [InlineData("", false)]
        public void AnEmailHasANameAnAtAndADottedDomain(string email, bool valid)
        {
            var applicant = Adult();
            // The email and its confirmation are set equal, so only the email's format decides.
            applicant.Email = applicant.EmailVerification = email;
            Assert.Equal(new[] { valid, valid }, new[] { applicant.IsValid(), Marks(new EmailValidator(), email) });
        }

        [Theory]
        [InlineData("john@example.com", true)]
        [InlineData("John@example.com", false)]
        [InlineData("", false)]
        public void TheEmailIsConfirmedByTypingItAgain(string confirmation, bool valid)
        {
            var applicant = Adult();
            applicant.EmailVerification = confirmation;
            Entry email = new Entry(), confirm = new Entry();
            var validator = new CompareValidator { CompareToEntry = email };
            confirm.Behaviors.Add(validator);
            confirm.Text = confirmation;
            email.Text = "john@example.com";  // typed after its confirmation: the mark follows
            // The "John@" row shows that both the model and the validator compare
            // case-sensitively.
            Assert.Equal(new[] { valid, valid }, new[] { applicant.IsValid(), validator.IsValid });
        }

        [Theory]
        [InlineData("Adult", "", false)]
        [InlineData("Adult", "john@example.com", true)]
        [InlineData("Child", "", true)]
        [InlineData("Infant", "", true)]
        [InlineData("DependentAdult", "", true)]
        public void OnlyAnAdultGivesAnEmail(string applicantType, string email, bool valid)
        {
            var applicant = Adult();
            applicant.ApplicantType = applicantType;
            applicant.Email = applicant.EmailVerification = email;
            // An empty email fails only an Adult. Child, Infant and DependentAdult pass without
            // one.
            Assert.Equal(valid, applicant.IsValid());
        }

        [Theory]
        [InlineData(0, true)]
        [InlineData(-36500, true)]
        [InlineData(1, false)]
        [InlineData(null, false)]
        public void ADateOfBirthIsChosenAndNotLaterThanToday(int? daysFromToday, bool valid)
        {
            var applicant = Adult();
            // Today (0) passes and tomorrow (1) fails. About a hundred years back (-36500) still
            // passes, and no date at all fails.
            applicant.DateOfBirth = daysFromToday.HasValue ? DateTime.Today.AddDays(daysFromToday.Value) : (DateTime?)null;
            Assert.Equal(valid, applicant.IsValid());
        }

        [Theory]
        [InlineData("0123456789", true)]
        [InlineData("123456789", false)]
        [InlineData("12345678901", false)]
        [InlineData("12345abcde", false)]
        [InlineData("", false)]
        public void ARegistrationNumberHasTenDigits(string number, bool valid)
        {
            var applicant = Adult();
            applicant.IRSNumber = number;
            // Exactly ten digits pass: nine, eleven, letters or an empty string fail, and a
            // leading zero counts as a digit.
            Assert.Equal(valid, applicant.IsValid());
        }

        [Theory]
        [InlineData("123456789012", "1234567890")]
        [InlineData("123", "123")]
        public void AnEntryKeepsAtMostItsMaximumLength(string typed, string kept)
        {
            var entry = new Entry();
            entry.Behaviors.Add(new MaxLengthValidator { MaxLength = 10 });
            entry.Text = typed;
            // The behaviour cuts longer text down to its first ten characters and leaves shorter
            // text unchanged.
            Assert.Equal(kept, entry.Text);
        }
        #endregion

        #region Language
        [Theory]
        [InlineData("fr-CA", "Bienvenue", "fr")]
        [InlineData("de-DE", "Welcome", "en")]
        [InlineData("en-GB", "Welcome", "en")]
        public void WithNoLanguageStoredTheDevicesIsTakenAndAnyButFrenchIsEnglish(string device, string welcome, string stored)
        {
            var before = CultureInfo.DefaultThreadCurrentUICulture;
            // DefaultThreadCurrentUICulture is process-wide, so the finally block restores it for
            // the other tests.
            CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo(device);
            try
            {
                using var run = new AppRun();
                run.Start();
                run.WaitForPage("WelcomeView");
                Assert.Contains(welcome, Finger.Texts());
                // Any device culture other than French, such as de-DE, stores "en".
                Assert.Equal(stored, run.Resolve<ISettingsService>().LanguageSelection);
            }
            finally
            {
                CultureInfo.DefaultThreadCurrentUICulture = before;
            }
        }
        #endregion

        [Fact]
        public void HtmlBecomesSpansOfALabel()
        {
            // No server is started, since this test only converts text.
            using var run = new AppRun(server: false);
            run.Start();
            var text = (FormattedString)new HtmlLabelConverter().Convert(
                "<p><b>Forms</b><br/>Paper &amp; <i>pen</i><span> at</span> <u>the office</u></p>", typeof(FormattedString), null, CultureInfo.InvariantCulture);
            // Bold gives "Forms" as a Bold span, and br gives "\n". "&amp;" becomes "&", and the
            // italic tag gives an Italic span. The space between the span and u tags becomes its
            // own span, and the closing p adds a final "\n".
            Assert.Equal(new[] { ("Forms", FontAttributes.Bold), ("\n", FontAttributes.None), ("Paper & ", FontAttributes.None), ("pen", FontAttributes.Italic),
                                 (" at", FontAttributes.None), (" ", FontAttributes.None), ("the office", FontAttributes.None), ("\n", FontAttributes.None) },
                         text.Spans.Select(s => (s.Text, s.FontAttributes)));
            // Underline shows up as a text decoration on "the office" (span 6), not as a
            // FontAttributes value.
            Assert.Equal(TextDecorations.Underline, text.Spans[6].TextDecorations);
        }
    }
}
