/*
 * A subclass supplies only Validate. The base sets IsValid once at attach for the starting text,
 * then on each text change, and Revalidate lets a subclass rerun the check when something other
 * than this entry changes.
 */
using Xamarin.Forms;

namespace ElmeRo.Behaviors
{
    /// <summary>
    /// Base of the entry validators: IsValid follows the entry's text through Validate, so a
    /// check mark can bind to it.
    /// </summary>
    public abstract class ValidatorBehavior : Behavior<Entry>
    {
        public static readonly BindableProperty IsValidProperty =
            BindableProperty.Create(nameof(IsValid), typeof(bool), typeof(ValidatorBehavior), false);

        /// <summary>
        /// Kept so Revalidate can reread the text outside a TextChanged event; it is null before
        /// attach and after detach.
        /// </summary>
        protected Entry _entry;

        public bool IsValid
        {
            get => (bool)GetValue(IsValidProperty);
            set => SetValue(IsValidProperty, value);
        }

        protected abstract bool Validate(string text);

        protected void Revalidate()
        {
            // Without an attached entry, IsValid keeps its last value.
            if (_entry != null)
                IsValid = Validate(_entry.Text);
        }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            _entry = bindable;
            bindable.TextChanged += OnTextChanged;
            // Makes IsValid reflect any text the entry already holds, instead of the default
            // false.
            Revalidate();
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.TextChanged -= OnTextChanged;
            _entry = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Uses the event's new text, the same value _entry.Text now holds.
            IsValid = Validate(e.NewTextValue);
        }
    }
}
