using System;
using Prism.Mvvm;
using Prism.Navigation;

namespace ElmeRo.ViewModels.Base
{
    /// <summary>
    /// Base of the view models: the page's navigation service, a title, and IsModal, which is true
    /// when the page was opened with the navigation parameter "IsModal" (e.g. to edit from review).
    /// </summary>
    public class ViewModelBase : BindableBase, INavigationAware
    {
        protected readonly INavigationService _navigationService;

        private string _title;
        private bool _isModal;

        public ViewModelBase(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public bool IsModal
        {
            get => _isModal;
            set => SetProperty(ref _isModal, value);
        }

        public virtual void OnNavigatedFrom(INavigationParameters parameters)
        {
        }

        public virtual void OnNavigatedTo(INavigationParameters parameters)
        {
            // The value may come as a bool or, from a query string, as "true".
            if (parameters != null && parameters.ContainsKey("IsModal"))
            {
                IsModal = Convert.ToBoolean(parameters["IsModal"]);
            }
        }
    }
}
