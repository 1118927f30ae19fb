// Stand-in for Syncfusion.XForms.Buttons.SfRadioButton: a button that a tap checks, raising StateChanged whenever IsChecked changes.
using System;
using Syncfusion.Licensing;
using Xamarin.Forms;

namespace Syncfusion.XForms.Buttons
{
    public class SfRadioButton : Button
    {
        public static readonly BindableProperty IsCheckedProperty =
            BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(SfRadioButton), false,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var button = (SfRadioButton)bindable;
                    button.StateChanged?.Invoke(button, new StateChangedEventArgs { IsChecked = (bool)newValue });
                });

        public SfRadioButton()
        {
            SyncfusionLicenseProvider.ValidateLicense();
            // A tap checks the button; only the group unchecks it again.
            Clicked += (sender, e) => IsChecked = true;
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public bool IsChecked
        {
            get => (bool)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        /// <summary>
        /// These colors are only stored: the stub draws an ordinary Button, and unlike Syncfusion's
        /// they cannot be bound.
        /// </summary>
        public Color CheckedColor { get; set; }

        public Color UncheckedColor { get; set; }
    }

    public class StateChangedEventArgs : EventArgs
    {
        public bool? IsChecked { get; internal set; }
    }
}
