using System.Collections.ObjectModel;
using System.Windows.Input;
using ElmeRo.ViewModels.Base;
using ElmeRo.Models;
using ElmeRo.Services.General;

using Prism.Navigation;
using Xamarin.Forms;

namespace ElmeRo.ViewModels
{
    /// <summary>
    /// View model for the More tab: a list of information pages, each pushed on this tab with
    /// IsModal so that its close button comes back here.
    /// </summary>
    public class MenuViewModel : ViewModelBase
    {
        ObservableCollection<MenuItemModel> _menuItems;

        #region DefaultCommands
        public ICommand MenuItemTappedCommand => new Command<MenuItemModel>(OnMenuItemTapped);
        #endregion

        public MenuViewModel(INavigationService navigationService)
                                : base(navigationService)
        {
            LoadMenuItems();

            // A language switch on the language page rebuilds the texts in the new language.
            MessagingCenter.Subscribe<AboutViewModel>(this, "TranslateMenu", (sender) => LoadMenuItems());
        }

        public ObservableCollection<MenuItemModel> MenuItems
        {
            get { return _menuItems; }
            set { _menuItems = value; RaisePropertyChanged("MenuItems"); }
        }

        #region Methods
        /// <summary>
        /// Builds the list with texts in the current language; the icons are FontAwesome glyphs.
        /// </summary>
        void LoadMenuItems()
        {
            Title = LanguageService.TranslateText("More");
            MenuItems = new ObservableCollection<MenuItemModel>
            {
                new MenuItemModel { MenuText = LanguageService.TranslateText("About"), MenuIcon = "\uf05a", TargetPage = "AboutView" },
                new MenuItemModel { MenuText = LanguageService.TranslateText("Language"), MenuIcon = "\uf1ab", TargetPage = "LanguageSelectionView" },
                new MenuItemModel { MenuText = LanguageService.TranslateText("Privacy"), MenuIcon = "\uf3ed", TargetPage = "PrivacyView" },
                new MenuItemModel { MenuText = LanguageService.TranslateText("Terms"), MenuIcon = "\uf15c", TargetPage = "ApplicantTermsView" },
                new MenuItemModel { MenuText = LanguageService.TranslateText("PhotoTips"), MenuIcon = "\uf030", TargetPage = "PhotoTipsView" },
                new MenuItemModel { MenuText = LanguageService.TranslateText("Contact"), MenuIcon = "\uf0e0", TargetPage = "ContactView" }
            };
        }

        void OnMenuItemTapped(MenuItemModel item)
        {
            _navigationService.NavigateAsync(item.TargetPage, new NavigationParameters { { "IsModal", true } });
        }
        #endregion
    }
}
