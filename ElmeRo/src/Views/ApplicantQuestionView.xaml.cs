/*
 * Code-behind for a page of radio buttons that copies the AutomationId of whichever button becomes
 * checked into the bound ApplicantQuestionViewModel's ApplicantTypeSelected.
 */
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ElmeRo.ViewModels;

namespace ElmeRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApplicantQuestionView : ContentPage
    {
        public ApplicantQuestionView()
        {
            InitializeComponent();
        }

        private void RadioButton_StateChanged(object sender, StateChangedEventArgs e)
        {
            // A null IsChecked and unchecking events are skipped, so only the newly checked button
            // sets the value.
            if (e.IsChecked.HasValue)
            {
                if (e.IsChecked.Value)
                {
                    (base.BindingContext as ApplicantQuestionViewModel).ApplicantTypeSelected = (sender as SfRadioButton).AutomationId;
                }
            }
        }
    }
}
