/*
 * View model for the contact page, with no state or commands of its own; it only passes navigation
 * to the base class.
 */
using ElmeRo.ViewModels.Base;

using Prism.Navigation;
using Xamarin.Forms;

namespace ElmeRo.ViewModels
{
    public class ContactViewModel : ViewModelBase
    {
        public ContactViewModel(INavigationService navigationService)
                                    : base(navigationService)
        { }
    }
}
