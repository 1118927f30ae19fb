// Stand-in for Syncfusion.XForms.Buttons.SfRadioGroup: a vertical layout of radio buttons in which checking one unchecks the others.
using Syncfusion.Licensing;
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    public class SfRadioGroup : StackLayout
    {
        public SfRadioGroup()
        {
            SyncfusionLicenseProvider.ValidateLicense();
        }

        protected override void OnChildAdded(Element child)
        {
            base.OnChildAdded(child);
            if (child is SfRadioButton radioButton)
                radioButton.StateChanged += RadioButton_StateChanged;
        }

        private void RadioButton_StateChanged(object sender, StateChangedEventArgs e)
        {
            if (e.IsChecked != true)
                return;
            foreach (var child in Children)
            {
                if (child != sender && child is SfRadioButton other)
                    other.IsChecked = false;
            }
        }
    }
}
