using Xamarin.Forms;

namespace ElmeRo.Behaviors
{
    /// <summary>
    /// CanSee turns true once the entry holds some text and stays true, so validation marks show
    /// only after something was typed, and still show when it is deleted again.
    /// </summary>
    public class ValidationVisibilityBehavior : Behavior<Entry>
    {
        public static readonly BindableProperty CanSeeProperty =
            BindableProperty.Create(nameof(CanSee), typeof(bool), typeof(ValidationVisibilityBehavior), false);

        public bool CanSee
        {
            get => (bool)GetValue(CanSeeProperty);
            set => SetValue(CanSeeProperty, value);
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
            if (!string.IsNullOrEmpty(e.NewTextValue))
                CanSee = true;
        }
    }
}
