// Stand-in for Syncfusion.XForms.Android.PopupLayout.SfPopupLayoutRenderer: the stand-in phone shows popups as dialogs, so there is nothing to set up.
namespace Syncfusion.XForms.Android.PopupLayout
{
    public class SfPopupLayoutRenderer
    {
        public static void Init()
        {
        }
    }
}
