// Stand-in for Prism's PrismApplication (Prism.DryIoc.Forms): makes the container, lets the app register its types, then starts it.
using Prism.Ioc;
using Prism.Navigation;
using Xamarin.Forms;

namespace Prism.DryIoc
{
    public abstract class PrismApplication : Application
    {
        protected PrismApplication()
        {
            var container = new ContainerExtension();
            Container = container;
            NavigationService = new PageNavigationService(container, null);
            RegisterTypes(container);
            OnInitialized();
        }

        public IContainerProvider Container { get; }

        /// <summary>Navigation from the application itself: every navigation from here sets the main page.</summary>
        protected INavigationService NavigationService { get; }

        protected abstract void RegisterTypes(IContainerRegistry containerRegistry);

        protected abstract void OnInitialized();
    }
}
