// Stand-in for the LiveXAML runtime (the LiveXAML package, which is not served here): applies
// received XAML to the live pages it names. A message's TargetId is a page type's Name or
// FullName; its Buffer is the page's new XAML in UTF-8. Runs on the main thread.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace __livexaml
{
    static class XamlReceiver
    {
        internal class XamlBuffer
        {
            public XamlBuffer(string xaml)
            {
                this.Xaml = xaml;
            }

            public string Xaml { get; }
        }

        public static void ReceiveMessages(List<Message> messages)
        {
            foreach (var message in messages)
            {
                message.ParsedBuffer = new XamlBuffer(Encoding.UTF8.GetString(message.Buffer));

                var targets = LivePages()
                    .Where(page => page.GetType().Name == message.TargetId || page.GetType().FullName == message.TargetId)
                    .Distinct()
                    .ToList();
                if (targets.Count == 0)
                {
                    Logger.WriteLine("No live page for " + message.TargetId, 0);
                    continue;
                }

                foreach (var page in targets)
                {
                    // The new XAML brings its own x:Name elements. The loader registers them in the
                    // page's name scope if it has one, where the old names are taken, so the page
                    // loses it first and the loader gives it a new one.
                    page.ClearValue(NameScope.NameScopeProperty);
                    page.LoadFromXaml(message.ParsedBuffer.Xaml);
                    Logger.WriteLine("Applied XAML to " + page.GetType().FullName, 0);
                }
            }
        }

        // The main page and what it shows, then the modal pages.
        static IEnumerable<Page> LivePages()
        {
            var mainPage = Application.Current?.MainPage;
            if (mainPage == null)
            {
                return Enumerable.Empty<Page>();
            }

            return ShownPages(mainPage).Concat(mainPage.Navigation.ModalStack.SelectMany(ShownPages));
        }

        static IEnumerable<Page> ShownPages(Page page)
        {
            if (page == null)
            {
                yield break;
            }

            yield return page;

            IEnumerable<Page> children;
            if (page is FlyoutPage flyoutPage)
            {
                // MasterDetailPage is a FlyoutPage: Master is its Flyout.
                children = new[] { flyoutPage.Flyout, flyoutPage.Detail };
            }
            else if (page is NavigationPage navigationPage)
            {
                children = navigationPage.Navigation.NavigationStack;
            }
            else if (page is TabbedPage tabbedPage)
            {
                children = tabbedPage.Children;
            }
            else if (page is CarouselPage carouselPage)
            {
                children = carouselPage.Children;
            }
            else
            {
                yield break;
            }

            foreach (var child in children.ToList())
            {
                foreach (var shown in ShownPages(child))
                {
                    yield return shown;
                }
            }
        }
    }
}
