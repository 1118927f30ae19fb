// Stand-in for Syncfusion.SfRotator.XForms.SfRotator: shows the item at SelectedIndex through ItemTemplate and raises SelectedIndexChanged when the index changes (a swipe sets SelectedIndex).
using System;
using System.Collections;
using System.Linq;
using Syncfusion.Licensing;
using Xamarin.Forms;

namespace Syncfusion.SfRotator.XForms
{
    public class SfRotator : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfRotator), null,
                propertyChanged: (bindable, oldValue, newValue) => ((SfRotator)bindable).ShowSelectedItem());

        public static readonly BindableProperty SelectedIndexProperty =
            BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(SfRotator), 0,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var rotator = (SfRotator)bindable;
                    rotator.ShowSelectedItem();
                    rotator.SelectedIndexChanged?.Invoke(rotator, new SelectedIndexChangedEventArgs { Index = (int)newValue });
                });

        public SfRotator()
        {
            SyncfusionLicenseProvider.ValidateLicense();
        }

        public event EventHandler<SelectedIndexChangedEventArgs> SelectedIndexChanged;

        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public DataTemplate ItemTemplate { get; set; }

        public NavigationDirection NavigationDirection { get; set; }

        public NavigationStripMode NavigationStripMode { get; set; }

        public NavigationStripPosition NavigationStripPosition { get; set; }

        public DotPlacement DotPlacement { get; set; }

        /// <summary>
        /// EnableSwiping, EnableLooping and the navigation settings are only stored here; unlike
        /// the library, this stub draws no navigation strip and never wraps past the last item.
        /// </summary>
        public bool EnableSwiping { get; set; }

        public bool EnableLooping { get; set; }

        /// <summary>
        /// The selected item's view, made from ItemTemplate with the item as its binding context, becomes the content.
        /// </summary>
        private void ShowSelectedItem()
        {
            var item = ItemsSource?.Cast<object>().ElementAtOrDefault(SelectedIndex);
            if (item == null || ItemTemplate == null)
            {
                Content = null;
                return;
            }
            var view = (View)ItemTemplate.CreateContent();
            view.BindingContext = item;
            Content = view;
        }
    }

    public class SelectedIndexChangedEventArgs : EventArgs
    {
        public int Index { get; internal set; }
    }

    /// <summary>
    /// The library also has Vertical navigation; here Horizontal is the only member.
    /// </summary>
    public enum NavigationDirection { Horizontal }

    public enum NavigationStripMode { Dots, Thumbnail }

    public enum NavigationStripPosition { Bottom }

    public enum DotPlacement { Default }
}
