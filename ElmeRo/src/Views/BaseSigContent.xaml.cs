/*
 * A base page that forces landscape while it is shown and portrait once it is hidden, and links
 * its signature pad to a SignatureBase view model. Each time the binding context changes, it gives
 * the view model two delegates: one turns the drawn strokes into PNG bytes, the other returns the
 * largest point count of any single stroke. A derived page must set base_padView before either
 * delegate runs.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using ElmeRo.Contracts.Data;
using ElmeRo.Contracts.Services.General;
using ElmeRo.ViewModels.Base;
using ElmeRo.Converters;

using Xamarin.Forms;
using SignaturePad.Forms;


namespace ElmeRo.Views
{
    public class BaseSigContent: ContentPage, ISupportOrientation
    {

        public bool _isModal;
        public SignaturePadView base_padView;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            DependencyService.Get<IDeviceOrientation>().ForceLandscape();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            DependencyService.Get<IDeviceOrientation>().ForcePortrait();
        }

        /*
         * https://github.com/xamarin/Xamarin.Forms/tree/develop/Xamarin.Forms.Core/ContentPage.cs
         * When inherited to a view, set a wwide binding (bindingcontextchanged)
         * and simply its value to the current bindingcontext
         */
        protected override void OnBindingContextChanged() {

            base.OnBindingContextChanged();

            // The cast throws if the context is not a SignatureBase; a null context just returns.
            SignatureBase viewModel = (SignatureBase)this.BindingContext;
            if (viewModel == null)
                return;

            viewModel.SignatureFromStream = async () =>
            {
                byte[] blob;

                // Count stroke of views
                // It's better to count strokes here because later user may add another stroke
                int padPoints = base_padView.Points.Count();
                // A pad with zero points gives a null blob, so callers can tell an empty pad from
                // a drawn one.
                if (padPoints > 0)
                {

                    // The image is always black strokes of width 1 on white, whatever the pad
                    // shows.
                    ImageConstructionSettings defSetting = new ImageConstructionSettings()
                    {
                        StrokeColor = Color.Black,
                        BackgroundColor = Color.White,
                        StrokeWidth = 1
                    };
                    using (System.IO.Stream stream = await base_padView.GetImageStreamAsync(SignatureImageFormat.Png, defSetting))
                    {
                        blob = await ImageConverter.ReadFully(stream);
                    }

                }
                else
                {
                    blob = null;
                }

                return blob;

            };


            // Strokes of 3, 7 and 5 points return 7; a pad with no strokes returns 0.
            viewModel.PadPointsCount = () =>
            {

                int countMaxPoint = 0;
                for (int i = 0; i < base_padView.Strokes.Count(); i++)
                {
                    int countPoints = base_padView.Strokes.ElementAt(i).Count();
                    if (countPoints > countMaxPoint)
                        countMaxPoint = countPoints;
                }
                return countMaxPoint;

            };


        }


        public DeviceOrientations[] SupportedOrientation
        {
            get
            {
                // Only landscape is listed, which matches the forced landscape in OnAppearing.
                return new[] { DeviceOrientations.Landscape };
            }
        }

        public bool AmIModal
        {
            get
            {
                // _isModal is a public field that nothing in this class sets.
                return _isModal;
            }
        }


    }

}
