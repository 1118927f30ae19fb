using System.Windows.Input;
using Prism.Navigation;
using ElmeRo.Contracts.Services.Data;
using Xamarin.Forms;
using ElmeRo.Models;
using ElmeRo.ViewModels.Base;
using System.ComponentModel;

namespace ElmeRo.ViewModels
{
    /// <summary>
    /// Step where the parent or guardian of a non-adult applicant is entered. Continuing is
    /// allowed only while the shared parent passes IsValid().
    /// </summary>
    public class ParentViewModel : ViewModelBase
    {
        private Parent _parent;

        public ICommand NextTappedCommand { get; private set; }

        public ParentViewModel(INavigationService navigationService,
                               ISubmissionDataService applicantSubmission) : base(navigationService)
        {
            _parent = applicantSubmission.ApplicantSubmission.ParentInfo;
            // Every edit of the shared parent re-checks whether Next can run.
            _parent.PropertyChanged += ChildChanged;

            NextTappedCommand = new Command(() => { OnNext(); },
                                            () => { return _parent.IsValid(); });
        }

        private void ChildChanged(object o, PropertyChangedEventArgs e)
        {
            (NextTappedCommand as Command)?.ChangeCanExecute();
        }

        private async void OnNext()
        {
            // Opened from review, the updated details go back under "UpdateParent" and the page
            // closes; otherwise the flow goes on to the parent's terms.
            if (IsModal)
            {
                MessagingCenter.Send(this, "UpdateParent", ParentInfo);
                await _navigationService.GoBackAsync(useModalNavigation: true, animated: true);
            }
            else
            {
                await _navigationService.NavigateAsync("ParentTermsView");
            }
        }

        public Parent ParentInfo
        {
            get { return _parent; }
        }
    }
}
