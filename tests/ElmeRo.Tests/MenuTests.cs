/*
 * Opens each item of the More tab's menu and checks the page it shows, the texts of that page's
 * table cells and the way back to the menu. A second test switches the language to French and back
 * and checks the menu items, the tab titles and the welcome text each time. Cells reads TextCell
 * text and detail pairs from the page's TableView.
 */
using System.Collections.Generic;
using System.Linq;
using ElmeRo.Launcher;
using StandIn;
using Xamarin.Forms;
using Xunit;

namespace ElmeRo.Tests
{
    public class MenuTests
    {
        [Theory]
        [InlineData("About", "AboutView", "Close", "Version", "1.4.9", "Environment", "PRD")]
        [InlineData("Language", "LanguageSelectionView", null)]
        [InlineData("Privacy", "PrivacyView", "Close")]
        [InlineData("Terms and conditions", "ApplicantTermsView", "Close")]
        [InlineData("Photo tips", "PhotoTipsView", "Close")]
        [InlineData("Contact us", "ContactView", null)]
        public void EachMenuItemOpensItsPageWhichClosesBackToTheMenu(string item, string page, string close, params string[] cells)
        {
            using var run = new AppRun();
            run.Start();
            run.WaitForPage("WelcomeView");
            Finger.Tab("More");
            Finger.Tap(item);
            run.WaitForPage(page);
            // Cells returns each cell's Text and then its Detail, so the About row's four strings
            // are two cells.
            Assert.Equal(cells, Cells());
            if (close == null) Finger.Arrow(); else Finger.Tap(close);
            run.WaitForPage("MenuView");
        }

        [Fact]
        public void FrenchTurnsTheMenuAndTabPagesToFrenchAndEnglishTurnsThemBack()
        {
            using var run = new AppRun();
            run.Start();
            run.WaitForPage("WelcomeView");
            Finger.Tab("More");
            Finger.Tap("Language");
            Finger.Tap("Français");
            // The back arrow returns to the menu after French is chosen.
            Finger.Arrow();
            // MenuTexts drops texts with no letter in them, so the icon glyphs are skipped and
            // only the six item names remain, in menu order.
            Assert.Equal(new[] { "À propos", "Langue", "Confidentialité", "Conditions d'utilisation", "Conseils photo", "Nous joindre" }, MenuTexts());
            Finger.Tab("Application");
            Assert.Contains("Bienvenue", Finger.Texts());
            // The More tab's title has turned to "Plus", so it is tapped by its French name.
            Finger.Tab("Plus");
            Finger.Tap("Langue");
            Finger.Tap("English");
            Finger.Arrow();
            Assert.Equal(new[] { "About", "Language", "Privacy", "Terms and conditions", "Photo tips", "Contact us" }, MenuTexts());
            Finger.Tab("Application");
            Assert.Contains("Welcome", Finger.Texts());
        }

        /// <summary>The menu's item texts (each row also shows its icon glyph).</summary>
        static string[] MenuTexts() => Finger.Texts().Where(t => t.Any(char.IsLetter)).ToArray();

        /// <summary>The texts of the table cells on the page (Finger.Texts() reads labels and buttons).</summary>
        static string[] Cells() => Phone.OnMain(() => ((IElementController)((ContentPage)Finger.Visible).Content).LogicalChildren.OfType<TableView>()
            .SelectMany(t => t.Root.SelectMany(s => s)).OfType<TextCell>().SelectMany(c => new[] { c.Text, c.Detail }).ToArray());
    }
}
