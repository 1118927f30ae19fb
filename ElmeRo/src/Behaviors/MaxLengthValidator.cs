/*
 * Enforces the length limit after the text has changed, by writing the shortened text back to the
 * entry.
 */
using Xamarin.Forms;

namespace ElmeRo.Behaviors
{
    /// <summary>
    /// Cuts the entry's text to MaxLength characters.
    /// </summary>
    public class MaxLengthValidator : Behavior<Entry>
    {
        public static readonly BindableProperty MaxLengthProperty =
            BindableProperty.Create(nameof(MaxLength), typeof(int), typeof(MaxLengthValidator), int.MaxValue);

        public int MaxLength
        {
            get => (int)GetValue(MaxLengthProperty);
            set => SetValue(MaxLengthProperty, value);
        }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.TextChanged += OnTextChanged;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.TextChanged -= OnTextChanged;
            base.OnDetachingFrom(bindable);
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Writing Text raises TextChanged again, but the new length equals MaxLength, so it
            // stops there. For example, with MaxLength 5, pasting "abcdefg" leaves "abcde".
            if (e.NewTextValue != null && e.NewTextValue.Length > MaxLength)
                ((Entry)sender).Text = e.NewTextValue.Substring(0, MaxLength);
        }
    }
}
