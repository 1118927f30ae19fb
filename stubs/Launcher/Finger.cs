// Stand-in for the user's finger on the stand-in phone: taps, types, switches tabs, swipes the rotator, signs and goes back, on the main thread, then waits until the phone is idle.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.Views;
using Android.Widget;
using SignaturePad.Forms;
using StandIn;
using Syncfusion.SfRotator.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Button = Xamarin.Forms.Button;
using ListView = Xamarin.Forms.ListView;
using View = Xamarin.Forms.View;

namespace ElmeRo.Launcher
{
    public static class Finger
    {
        /// <summary>The page on the screen.</summary>
        public static Page Visible => Phone.VisiblePage;

        /// <summary>The texts of the labels and buttons on the screen.</summary>
        public static List<string> Texts() => Phone.OnMain(() => Shown().Select(TextOf).Concat(Native().OfType<TextView>().Select(t => t.Text)).Where(t => !string.IsNullOrEmpty(t)).ToList());

        /// <summary>Taps the button (radio buttons and a page renderer's own buttons too) or the list row showing that text or AutomationId; a disabled button does nothing.</summary>
        public static void Tap(string textOrId) => Act(() =>
        {
            var button = Shown().OfType<Button>().FirstOrDefault(b => b.Text == textOrId || b.AutomationId == textOrId);
            if (button != null)
            {
                if (button.IsEnabled) ((IButtonController)button).SendClicked();
                return;
            }
            var nativeButton = Native().OfType<Android.Widget.Button>().FirstOrDefault(b => b.Text == textOrId);
            if (nativeButton != null)
            {
                nativeButton.PerformClick();
                return;
            }
            foreach (var list in Shown().OfType<ListView>())
            {
                var rows = Rows(list).ToList();
                int index = rows.FindIndex(row => Walk(row).Any(e => e.AutomationId == textOrId || TextOf(e) == textOrId));
                if (index < 0) continue;
                list.NotifyRowTapped(index, rows[index]);
                return;
            }
            throw new InvalidOperationException($"Nothing to tap named '{textOrId}' on {Visible?.GetType().Name}.");
        });

        /// <summary>Types into the entry with that AutomationId or placeholder; a date picker takes yyyy-MM-dd.</summary>
        public static void Type(string field, string text) => Act(() =>
        {
            var view = Shown().FirstOrDefault(e => e.AutomationId == field || (e as Entry)?.Placeholder == field)
                       ?? throw new InvalidOperationException($"No field '{field}' on {Visible?.GetType().Name}.");
            if (view is DatePicker picker)
                picker.Date = DateTime.ParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            else
                ((Entry)view).Text = text;
        });

        public static void Tab(string title) => Act(() =>
        {
            var tabs = Ancestors(Visible).OfType<TabbedPage>().FirstOrDefault() ?? throw new InvalidOperationException("No tabs on the screen.");
            tabs.CurrentPage = tabs.Children.FirstOrDefault(p => p.Title == title) ?? throw new InvalidOperationException($"No tab '{title}'.");
        });

        /// <summary>Swipes the rotator to that item; there is no swiping past its ends.</summary>
        public static void Swipe(int index) => Act(() =>
        {
            var rotator = One<SfRotator>();
            if (index < 0 || index >= (rotator.ItemsSource?.Cast<object>().Count() ?? 0))
                throw new InvalidOperationException($"The rotator has no item {index}.");
            rotator.SelectedIndex = index;
        });

        /// <summary>One stroke across the signature pad.</summary>
        public static void Draw() => Act(() => One<SignaturePadView>().Draw(new Point(20, 60), new Point(80, 20), new Point(140, 70), new Point(200, 30)));

        /// <summary>The navigation bar's back arrow.</summary>
        public static void Arrow() => Act(() =>
        {
            var navigation = Ancestors(Visible).OfType<NavigationPage>().FirstOrDefault(n => n.Navigation.NavigationStack.Count > 1)
                             ?? throw new InvalidOperationException("No back arrow on the screen.");
            navigation.PopAsync();
        });

        static void Act(Action action)
        {
            Phone.OnMain(() => { action(); return 0; });
            Phone.WaitIdle();
        }

        static T One<T>() where T : View
            => Shown().OfType<T>().FirstOrDefault() ?? throw new InvalidOperationException($"No {typeof(T).Name} on {Visible?.GetType().Name}.");

        /// <summary>The visible elements of the visible page, list rows included.</summary>
        static List<Element> Shown() => Visible == null ? new List<Element>() : Walk(Visible).ToList();

        static IEnumerable<Element> Walk(Element e) => e is VisualElement v && !v.IsVisible ? Enumerable.Empty<Element>()
            : new[] { e }.Concat(((IElementController)e).LogicalChildren.Concat(e is ListView list ? Rows(list) : Enumerable.Empty<Element>()).SelectMany(Walk));

        static IEnumerable<Cell> Rows(ListView list) => ((ITemplatedItemsView<Cell>)list).TemplatedItems;

        /// <summary>The shown Android views of the visible page's renderer, if it has one.</summary>
        static IEnumerable<Android.Views.View> Native()
        {
            IEnumerable<Android.Views.View> Tree(Android.Views.View v) => v.Visibility != ViewStates.Visible ? Enumerable.Empty<Android.Views.View>()
                : new[] { v }.Concat(v is ViewGroup g ? Enumerable.Range(0, g.ChildCount).Select(g.GetChildAt).SelectMany(Tree) : Enumerable.Empty<Android.Views.View>());
            return Tree(Phone.Activity.FindViewById(Android.Resource.Id.Content)).OfType<PageRenderer>().Where(r => r.Element == Visible).SelectMany(Tree).ToList();
        }

        static string TextOf(Element e) => e is Label l ? l.Text ?? l.FormattedText?.ToString() : (e as Button)?.Text;

        static IEnumerable<Element> Ancestors(Element e)
        {
            for (; e != null; e = e.Parent) yield return e;
        }
    }
}
