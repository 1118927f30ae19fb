using System;
using System.Threading.Tasks;
using System.Windows.Input;
using ElmeRo.Contracts.Services.Data;
using Prism.Navigation;
using Xamarin.Forms;

namespace ElmeRo.ViewModels.Base
{
    /// <summary>
    /// Base of the signature pages' view models. The page (BaseSigContent) hands in
    /// SignatureFromStream and PadPointsCount; Accept is enabled while the pad holds a real stroke.
    /// </summary>
    public abstract class SignatureBase : ViewModelBase
    {
        /// <summary>
        /// Points that the longest stroke needs before it counts as a signature; a single tap
        /// gives one point.
        /// </summary>
        private const int MinimumStrokePoints = 2;

        protected readonly ISubmissionDataService _applicantData;

        public SignatureBase(INavigationService navigationService, ISubmissionDataService applicantSubmission)
            : base(navigationService)
        {
            _applicantData = applicantSubmission;
            NextTappedCommand = new Command(OnNext, () => PadPointsCount != null && PadPointsCount() >= MinimumStrokePoints);
            SignatureCapturedCommand = new Command(ResetCanExecute);
            SignatureClearedCommand = new Command(ResetCanExecute);
            CancelCommand = new Command(OnCancel);
        }

        #region DefaultCommands
        public ICommand NextTappedCommand { get; private set; }
        public ICommand SignatureCapturedCommand { get; private set; }
        public ICommand SignatureClearedCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }
        #endregion

        public byte[] Signature { get; set; }

        /// <summary>
        /// Gives the PNG bytes of the pad, or null when nothing is drawn.
        /// </summary>
        public Func<Task<byte[]>> SignatureFromStream { get; set; }

        /// <summary>
        /// Gives the point count of the longest stroke on the pad.
        /// </summary>
        public Func<int> PadPointsCount { get; set; }

        public abstract void OnNext();

        private void ResetCanExecute()
        {
            (NextTappedCommand as Command).ChangeCanExecute();
        }

        private void OnCancel()
        {
            if (IsModal)
            {
                _navigationService.GoBackAsync(useModalNavigation: true, animated: true);
            }
        }
    }
}
