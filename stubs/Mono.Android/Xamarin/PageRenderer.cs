// Stand-in for Xamarin.Forms.Platform.Android's page renderers: PageRenderer and ElementChangedEventArgs, and the screen that shows the visible page and gives pages with an exported renderer theirs.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using StandIn;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public ElementChangedEventArgs(TElement oldElement, TElement newElement) { OldElement = oldElement; NewElement = newElement; }
        public TElement OldElement { get; }
        public TElement NewElement { get; }
    }

    public class PageRenderer : ViewGroup
    {
        public PageRenderer(Context context) : base(context) { }

        public Page Element { get; private set; }

        public void SetElement(VisualElement element)
        {
            var old = Element;
            Element = (Page)element;
            OnElementChanged(new ElementChangedEventArgs<Page>(old, Element));
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<Page> e) { }

        protected override void OnLayout(bool changed, int l, int t, int r, int b) => base.OnLayout(changed, l, t, r, b);

        protected override void Dispose(bool disposing) => Element = null;
    }

    /// <summary>
    /// After each piece of main-thread work: works out the visible page (the top modal page, else the main page; into
    /// the current page of tabs and navigation pages), sends Disappearing/Appearing when it changes and shows it;
    /// creates the renderer of a page that has one when it is first shown and disposes it when the page has left.
    /// </summary>
    internal static class PageScreen
    {
        /// <summary>
        /// The screen size is fixed. Setting Phone.Orientation does not swap width and height here.
        /// </summary>
        const int ScreenWidth = 1080, ScreenHeight = 1920;
        static global::Android.App.Activity _activity;
        static Application _application;
        static Page _visible;
        static readonly Dictionary<Page, PageRenderer> _renderers = new Dictionary<Page, PageRenderer>();

        public static void Start(global::Android.App.Activity activity)
        {
            _activity = activity;
            _application = null;
            _visible = null;
            _renderers.Clear();
            LoopThread.AfterWork = Update;
        }

        static void Update()
        {
            var application = Application.Current;
            if (application != _application)
            {
                _application = application;
                _visible = null;
                _renderers.Clear();
            }
            if (application == null) return;
            var modals = application.NavigationProxy.ModalStack;
            var page = Leaf(modals.Count > 0 ? modals[modals.Count - 1] : application.MainPage);
            if (page != _visible)
            {
                var old = _visible;
                _visible = page;
                Phone.VisiblePage = page;
                ((IPageController)old)?.SendDisappearing();
                if (page != null)
                {
                    Phone.Show("page: " + page.GetType().Name);
                    if (!_renderers.ContainsKey(page))
                        CreateRenderer(page);
                    ((IPageController)page).SendAppearing();
                }
            }
            if (_renderers.Count == 0) return;
            var shown = new HashSet<Page>(new[] { application.MainPage }.Concat(modals).SelectMany(Tree));
            foreach (var gone in _renderers.Keys.Where(p => !shown.Contains(p)).ToList())
            {
                var renderer = _renderers[gone];
                _renderers.Remove(gone);
                renderer.Parent?.RemoveView(renderer);
                renderer.Dispose();
            }
        }

        static Page Leaf(Page page)
        {
            while (page is IPageContainer<Page> container && container.CurrentPage != null)
                page = container.CurrentPage;
            return page;
        }

        static IEnumerable<Page> Tree(Page page)
            => page == null ? Enumerable.Empty<Page>()
               : new[] { page }.Concat(((IElementController)page).LogicalChildren.OfType<Page>().SelectMany(Tree));

        static void CreateRenderer(Page page)
        {
            var type = Registrar.Registered.GetHandlerType(page.GetType());
            // A page without an exported PageRenderer gets no renderer in this stub. Forms on
            // Android gives every page a default renderer.
            if (type == null || !typeof(PageRenderer).IsAssignableFrom(type)) return;
            var renderer = (PageRenderer)Activator.CreateInstance(type, (Context)_activity);
            _renderers[page] = renderer;
            ((ViewGroup)_activity.FindViewById(global::Android.Resource.Id.Content)).AddView(renderer);
            renderer.SetElement(page);
            renderer.Measure(global::Android.Views.View.MeasureSpec.MakeMeasureSpec(ScreenWidth, MeasureSpecMode.Exactly), global::Android.Views.View.MeasureSpec.MakeMeasureSpec(ScreenHeight, MeasureSpecMode.Exactly));
            renderer.Layout(0, 0, ScreenWidth, ScreenHeight);
        }
    }
}
