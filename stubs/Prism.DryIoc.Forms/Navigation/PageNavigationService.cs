// Stand-in for Prism's INavigationService (Prism.Navigation): navigation by view name on the Xamarin.Forms pages, each view model's service bound to its own page.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Prism.Ioc;
using Xamarin.Forms;

namespace Prism.Navigation
{
    public interface INavigationService
    {
        Task NavigateAsync(string name, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true);
        Task GoBackAsync(INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true);
        Task GoBackToRootAsync();
    }

    internal class PageNavigationService : INavigationService
    {
        readonly ContainerExtension _container;
        // The page whose view model holds this service; null for the application's own service.
        readonly Page _page;

        public PageNavigationService(ContainerExtension container, Page page)
        {
            _container = container;
            _page = page;
        }

        static INavigation AppNavigation => Application.Current.MainPage.Navigation;

        /// <summary>
        /// "Name?key=value": relative, pushed on the calling page's navigation page, or modally where it has none.
        /// "/Name", or any navigation from the application: the new page becomes the main page.
        /// </summary>
        public async Task NavigateAsync(string name, INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            var parts = name.Split(new[] { '?' }, 2);
            var navParameters = new NavigationParameters();
            foreach (var pair in parts.Length > 1 ? parts[1].Split('&') : new string[0])
            {
                var keyValue = pair.Split(new[] { '=' }, 2);
                navParameters[Uri.UnescapeDataString(keyValue[0])] = keyValue.Length > 1 ? Uri.UnescapeDataString(keyValue[1]) : "";
            }
            foreach (var parameter in parameters ?? new NavigationParameters())
                navParameters[parameter.Key] = parameter.Value;

            var viewName = parts[0].TrimStart('/');
            if (!_container.Pages.TryGetValue(viewName, out var registration))
                throw new InvalidOperationException($"No page is registered for navigation as '{viewName}'.");
            var page = (Page)ActivatorUtilities.CreateInstance(_container.Provider, registration.View);
            var wired = new List<Page>();
            Wire(page, wired);
            if (page is TabbedPage tabbed && navParameters.TryGetValue("selectedTab", out var tab))
                tabbed.CurrentPage = tabbed.Children.FirstOrDefault(child => ((child as NavigationPage)?.RootPage ?? child).GetType().Name == tab?.ToString()) ?? tabbed.CurrentPage;

            if (_page == null || parts[0].StartsWith("/"))
            {
                Application.Current.MainPage = page;
                while (AppNavigation.ModalStack.Count > 0)
                    await AppNavigation.PopModalAsync(false);
            }
            else
            {
                AwareOf(_page)?.OnNavigatedFrom(navParameters);
                if (useModalNavigation != true && _page.Parent is NavigationPage navigationPage)
                    await navigationPage.PushAsync(page, animated);
                else
                    await AppNavigation.PushModalAsync(page, animated);
            }
            foreach (var shown in wired)
                AwareOf(shown)?.OnNavigatedTo(navParameters);
        }

        /// <summary>Pops the calling page off its navigation page, or closes the modal page that holds it (first when useModalNavigation is true).</summary>
        public async Task GoBackAsync(INavigationParameters parameters = null, bool? useModalNavigation = null, bool animated = true)
        {
            parameters = parameters ?? new NavigationParameters();
            var modal = ModalHoldingPage();
            if (useModalNavigation != true && _page.Parent is NavigationPage navigationPage && navigationPage.CurrentPage == _page && navigationPage.Navigation.NavigationStack.Count > 1)
            {
                AwareOf(_page)?.OnNavigatedFrom(parameters);
                await navigationPage.PopAsync(animated);
            }
            else if (modal != null && AppNavigation.ModalStack.Last() == modal)
            {
                AwareOf(_page)?.OnNavigatedFrom(parameters);
                await AppNavigation.PopModalAsync(animated);
            }
            else
                return;
            AwareOf(ShownPage())?.OnNavigatedTo(parameters);
        }

        /// <summary>Closes the modal pages down to the one holding the calling page, then pops the navigation page to its root.</summary>
        public async Task GoBackToRootAsync()
        {
            while (ModalHoldingPage() != null)
                await AppNavigation.PopModalAsync(false);
            var navigationPage = (_page.Parent ?? ShownPage().Parent) as NavigationPage;
            if (navigationPage != null)
                await navigationPage.PopToRootAsync(false);
            AwareOf(ShownPage())?.OnNavigatedTo(new NavigationParameters());
        }

        /// <summary>Gives the page (and the pages of its tabs and navigation root) its view model: the registered one, else by name.</summary>
        void Wire(Page page, List<Page> wired)
        {
            if (page is TabbedPage tabbed)
                foreach (var child in tabbed.Children)
                    Wire(child, wired);
            if (page is NavigationPage navigationPage && navigationPage.RootPage != null)
                Wire(navigationPage.RootPage, wired);
            if (page.IsSet(BindableObject.BindingContextProperty))
                return;

            var viewType = page.GetType();
            var viewModelType = _container.Pages.Values.FirstOrDefault(registration => registration.View == viewType && registration.ViewModel != null).ViewModel;
            if (viewModelType == null)
            {
                var typeName = viewType.FullName.Replace(".Views.", ".ViewModels.");
                viewModelType = viewType.Assembly.GetType(typeName + (typeName.EndsWith("View") ? "Model" : "ViewModel"));
            }
            if (viewModelType == null)
                return;
            page.BindingContext = ActivatorUtilities.CreateInstance(_container.Provider, viewModelType, new PageNavigationService(_container, page));
            wired.Add(page);
        }

        static INavigationAware AwareOf(Page page) =>
            page != null && page.IsSet(BindableObject.BindingContextProperty) ? page.BindingContext as INavigationAware : null;

        /// <summary>The modal page that holds the calling page, or null when the calling page is not modal.</summary>
        Page ModalHoldingPage()
        {
            var root = _page;
            while (root?.Parent is Page parent)
                root = parent;
            return root != null && AppNavigation.ModalStack.Contains(root) ? root : null;
        }

        /// <summary>The page the user sees: the top modal page, else the main page's selected tab and its navigation page's top.</summary>
        static Page ShownPage()
        {
            var modalStack = AppNavigation.ModalStack;
            var page = modalStack.Count > 0 ? modalStack[modalStack.Count - 1] : Application.Current.MainPage;
            while (true)
            {
                if (page is TabbedPage tabbed && tabbed.CurrentPage != null)
                    page = tabbed.CurrentPage;
                else if (page is NavigationPage navigationPage && navigationPage.CurrentPage != null)
                    page = navigationPage.CurrentPage;
                else
                    return page;
            }
        }
    }
}
