/*
 * Keeps the base IsValid in step with two entries. The base revalidates when this entry's text
 * changes, and this class revalidates when the compared entry is swapped or its text changes, so
 * editing either field updates the result.
 */
using ElmeRo.Utility;
using Xamarin.Forms;

namespace ElmeRo.Behaviors
{
    /// <summary>
    /// Valid while the entry repeats the text of CompareToEntry; checked again when either changes.
    /// </summary>
    public class CompareValidator : ValidatorBehavior
    {
        public static readonly BindableProperty CompareToEntryProperty =
            BindableProperty.Create(nameof(CompareToEntry), typeof(Entry), typeof(CompareValidator), null,
                                    propertyChanged: OnCompareToEntryChanged);

        public Entry CompareToEntry
        {
            get => (Entry)GetValue(CompareToEntryProperty);
            set => SetValue(CompareToEntryProperty, value);
        }

        protected override bool Validate(string text)
        {
            // With no CompareToEntry set, null goes to IsEmailConfirmed as the text to match.
            return ValidationRules.IsEmailConfirmed(CompareToEntry?.Text, text);
        }

        private static void OnCompareToEntryChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var validator = (CompareValidator)bindable;
            // The handler comes off the old entry, so an entry that was replaced no longer
            // triggers revalidation.
            if (oldValue is Entry oldEntry)
                oldEntry.TextChanged -= validator.OnCompareToTextChanged;
            if (newValue is Entry newEntry)
                newEntry.TextChanged += validator.OnCompareToTextChanged;
            // Before the behaviour is attached, _entry is null and Revalidate leaves IsValid as it
            // is.
            validator.Revalidate();
        }

        private void OnCompareToTextChanged(object sender, TextChangedEventArgs e)
        {
            Revalidate();
        }
    }
}
