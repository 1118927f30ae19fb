/*
 * Shows a swipeable photo guide whose images come from the bound view model, with a row of
 * indicator dots under the rotator. When the binding context is set, the rotator gets the image
 * collection and one dot is built per image. Each selection change then re-colours the dots and,
 * once the last image is shown, turns on the view model's next flag. Dots and images share
 * indexes, so the dot row is rebuilt whenever the context is rebound.
 */
using Syncfusion.SfRotator.XForms;
using ElmeRo.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElmeRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PhotoGuideView : ContentPage
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="T:ElmeRo.Views.PhotoGuideView"/> class.
        /// </summary>
        public PhotoGuideView()
        {
            InitializeComponent();

            // popUp exists only after InitializeComponent has built the XAML, so this call must
            // follow it.
            popUp.Show(false);
        }
        /// <summary>
        /// Called when the binding context changes.
        /// </summary>
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            var viewModel = BindingContext as PhotoGuideViewModel;

            if (BindingContext != null)
            {
                rotator.ItemsSource = viewModel.ImageCollection;
                // Clearing first keeps a second binding from appending a duplicate dot row.
                rotatorThumb.Children.Clear();

                for (int i = 0; i < viewModel.ImageCollection.Count; i++)
                {
                    var rotatorDots = new RotatorDotsView
                    {
                        Index = i

                    };
                    // The dot matching the rotator's current index gets the highlight colour, and
                    // every other dot gets the grey one.
                    if (rotator.SelectedIndex == i)
                    {



                        rotatorDots.ThumbBorder = Color.FromHex("005B99");

                    }
                    else
                    {
                        rotatorDots.ThumbBorder = Color.FromHex("cccccc");

                    }

                    rotatorThumb.Children.Add(rotatorDots);
                }

                NextButton.Command = viewModel.NextCommand;
            }

        }
        /// <summary>
        /// Handles the selection change of the photo rotator.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        void Photo_SelectionChanged(object sender, SelectedIndexChangedEventArgs e)
        {
            // Adding one gives a 1-based position that can be compared directly with the image
            // count.
            var selectedPosition = (sender as SfRotator).SelectedIndex + 1;
            var viewModel = BindingContext as PhotoGuideViewModel;


            foreach (var item in rotatorThumb.Children)
            {
                (item as RotatorDotsView).ThumbBorder = Color.FromHex("cccccc");
            }

            ((rotatorThumb.Children[e.Index]) as RotatorDotsView).ThumbBorder = Color.FromHex("005B99");

            var imageCount = viewModel.ImageCollection.Count;
            // With 4 images, index 3 gives position 4, so the flag turns on; this handler never
            // sets it back to false.
            if (selectedPosition >= imageCount)
                viewModel.NextIsEnabled = true;
            
        }
    }
}
