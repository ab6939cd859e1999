// Stand-in for the Android head (CYRANIA.MobileApp.Droid), which cannot be built here: what its
// renderers do with the pages. Each page that is shown (main page, flyout and detail, the top of
// a navigation stack, the current tab, popups) is platform-enabled, and gets Appearing when it
// is shown and Disappearing when it is no longer shown. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace CYRANIA.MobileApp.Host
{
    public class Screen
    {
        private readonly Application _application;

        private readonly MainThread _mainThread;

        private readonly HashSet<Page> _watched = new HashSet<Page>();

        private List<Page> _shown = new List<Page>();

        private Page _mainPage;

        private Page _detailPage;

        private bool _refreshing;

        /// <summary>
        /// Shows the application's main page and popups, and follows their changes, on the app's
        /// main thread. Once that thread is stopped, this screen does nothing more.
        /// </summary>
        public Screen(Application application, MainThread mainThread)
        {
            _application = application;
            _mainThread = mainThread;
            application.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(Application.MainPage))
                    Changed();
            };
            PopupNavigation.Instance.Pushed += (sender, e) => Changed();
            PopupNavigation.Instance.Popped += (sender, e) => Changed();
            Changed();
        }

        // Page changes made off the main thread, or while Appearing/Disappearing handlers run, are
        // shown from the main thread's queue.
        private void Changed()
        {
            if (_mainThread.IsCurrent && !_refreshing)
                Refresh();
            else
                _mainThread.Post(Refresh);
        }

        private void Refresh()
        {
            _refreshing = true;
            try
            {
                RefreshPages();
            }
            finally
            {
                _refreshing = false;
            }
        }

        private void RefreshPages()
        {
            var mainPage = _application.MainPage;
            var shown = ShownPages(mainPage)
                .Concat(PopupNavigation.Instance.PopupStack.SelectMany(ShownPages))
                .ToList();

            foreach (var page in Enumerable.Reverse(_shown).Except(shown))
                page.SendDisappearing();
            _shown = shown;
            foreach (var page in shown)
            {
                Watch(page);
                page.IsPlatformEnabled = true;
            }

            var detailPage = (mainPage as FlyoutPage)?.Detail;
            if (mainPage != _mainPage)
                Console.WriteLine("Main page: " + Describe(mainPage));
            if (detailPage != null && detailPage != _detailPage)
                Console.WriteLine("Detail page: " + Describe(detailPage));
            _mainPage = mainPage;
            _detailPage = detailPage;

            foreach (var page in shown)
                page.SendAppearing();
        }

        private static IEnumerable<Page> ShownPages(Page page)
        {
            if (page == null)
                return Enumerable.Empty<Page>();

            IEnumerable<Page> children = Enumerable.Empty<Page>();
            if (page is FlyoutPage flyoutPage)
                children = new[] { flyoutPage.Flyout, flyoutPage.Detail };
            else if (page is IPageContainer<Page> container)
                // NavigationPage, TabbedPage, CarouselPage: the page on top or the current tab.
                children = new[] { container.CurrentPage };

            return new[] { page }.Concat(children.SelectMany(ShownPages));
        }

        // A flyout page's Detail, a navigation page's top page (push, pop, pop to root) and a
        // tabbed or carousel page's current page change with these properties.
        private void Watch(Page page)
        {
            if (!_watched.Add(page))
                return;

            page.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == "CurrentPage" || e.PropertyName == nameof(FlyoutPage.Detail) || e.PropertyName == nameof(FlyoutPage.Flyout))
                    Changed();
            };
        }

        private static string Describe(Page page)
        {
            if (page == null)
                return "none";

            var text = page.GetType().FullName + (string.IsNullOrEmpty(page.Title) ? "" : " \"" + page.Title + "\"");
            if (page is NavigationPage navigationPage)
                text += " showing " + Describe(navigationPage.CurrentPage);
            return text;
        }
    }
}
