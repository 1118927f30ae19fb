/*
 * Page code-behind that pulses the hand-off icon, growing then springing back, whenever the page
 * appears.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElmeRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HandOffView : ContentPage
    {
        public HandOffView()
        {
            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Awaited so the 800 ms doubling ends before the shrink back starts.
            await HandOffIcon.ScaleTo(2, 800);
            await HandOffIcon.ScaleTo(1, 800, Easing.SpringOut);
        }
    }
}
