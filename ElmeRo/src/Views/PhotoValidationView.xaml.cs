/*
 * Shows the bound view model's photos in a swipeable rotator, with a row of dots that tracks the
 * current photo. When the binding context arrives, the rotator and dots are built from
 * ImageCollection. Selection changes then recolor the dots and enable the next button once the
 * last photo is reached. Accept hands control to the view model's NextCommand, while retake only
 * moves the rotator back one photo.
 */
using ElmeRo.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElmeRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoValidationView : ContentPage
    {

        public PhotoValidationView()
        {
            InitializeComponent();
            // Hides the pop-up at construction so the page opens on the photos.
            popUp.Show(false);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            var viewModel = BindingContext as PhotoValidationViewModel;
            if (BindingContext != null)
            {
                this.ContentArea.BindingContext = viewModel;
                rotator.ItemsSource = viewModel.ImageCollection;
                // Clears earlier dots so that a new binding context does not add a second set.
                rotatorThumb.Children.Clear();
                for (int i = 0; i < viewModel.ImageCollection.Count; i++)
                {
                    RotatorDotsView indicator = new RotatorDotsView() { Index = i, };
                    // Only the dot matching the rotator's current index gets the selected border,
                    // and every other dot gets the unselected one.
                    if (rotator.SelectedIndex == i)
                    {
                        indicator.ThumbBorder = Color.FromHex("005B99");
                    }
                    else
                    {
                        indicator.ThumbBorder = Color.FromHex("cccccc");
                    }
                    rotatorThumb.Children.Add(indicator);
                }
            }
        }

        /// <summary>
        /// Accept Button Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Accept_Clicked(object sender, System.EventArgs e)
        {
            var viewModel = BindingContext as PhotoValidationViewModel;
            viewModel.NextCommand.Execute(null);
        }

        /// <summary>
        /// Retakephoto Button Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void RetakePhoto_Clicked(object sender, System.EventArgs e)
        {
            // At the first photo there is no earlier one, so the index stays at 0.
            if (rotator.SelectedIndex != 0)
            {
                rotator.SelectedIndex = rotator.SelectedIndex - 1;
            }
        }

        private void Photo_SelectionChanged(object sender, Syncfusion.SfRotator.XForms.SelectedIndexChangedEventArgs e)
        {
            // Turns the zero-based index into a one-based position. With 3 images, index 2 gives
            // position 3, which meets the count and enables the button. Nothing here disables it
            // again.
            var selectedPosition = (sender as Syncfusion.SfRotator.XForms.SfRotator).SelectedIndex + 1;
            var viewModel = BindingContext as PhotoValidationViewModel;
            // Resets every dot before marking the one at e.Index, so only one dot stays
            // highlighted.
            foreach (var item in rotatorThumb.Children)
            {
                (item as RotatorDotsView).ThumbBorder = Color.FromHex("cccccc");
            }
            (rotatorThumb.Children[e.Index] as RotatorDotsView).ThumbBorder = Color.FromHex("005B99");
            var totalItems = viewModel.ImageCollection.Count;
            if (selectedPosition >= totalItems)
            {
                NextButton.IsEnabled = true;
            }

        }
    }
}
