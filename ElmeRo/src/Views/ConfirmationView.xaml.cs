/*
 * A Xamarin.Forms page that asks its ConfirmationViewModel binding context to restart when the
 * back button is pressed, then allows the usual back handling.
 */
using ElmeRo.ViewModels;
using System.Diagnostics.CodeAnalysis;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ElmeRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConfirmationView : ContentPage
    {
        public ConfirmationView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// BindingContext must already be a ConfirmationViewModel, because the cast fails on any
        /// other type.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            ((ConfirmationViewModel)this.BindingContext).OnRestart();
            
            // Returning the base result keeps the default back handling after the restart call.
            return base.OnBackButtonPressed();
        }
    }
}
