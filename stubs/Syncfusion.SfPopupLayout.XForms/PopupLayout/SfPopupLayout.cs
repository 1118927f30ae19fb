// Stand-in for Syncfusion.XForms.PopupLayout.SfPopupLayout: holds the page content; Show puts its PopupView on the stand-in phone as a dialog whose accept button closes it.
using System.Collections.Generic;
using System.Linq;
using StandIn;
using Syncfusion.Licensing;
using Xamarin.Forms;

namespace Syncfusion.XForms.PopupLayout
{
    public class SfPopupLayout : ContentView
    {
        public SfPopupLayout()
        {
            SyncfusionLicenseProvider.ValidateLicense();
        }

        public PopupView PopupView { get; set; }

        public bool StaysOpen { get; set; }

        /// <summary>
        /// Shows the popup once the work in hand is done, so a page constructor's call shows it after the page.
        /// </summary>
        public void Show(bool fullScreen)
        {
            Phone.RunOnMain(() =>
            {
                var content = (Element)PopupView.ContentTemplate?.CreateContent();
                Phone.ShowDialog(PopupView.HeaderTitle, string.Join(" ", LabelTexts(content)),
                    new DialogButton(PopupView.AcceptButtonText, null));
            });
        }

        private static IEnumerable<string> LabelTexts(Element element)
        {
            if (element is Label label)
                return new[] { label.Text };
            if (element == null)
                return Enumerable.Empty<string>();
            return ((IElementController)element).LogicalChildren.SelectMany(LabelTexts);
        }
    }
}
