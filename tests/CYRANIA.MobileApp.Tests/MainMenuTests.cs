/*
 * Checks the flyout main menu: its entry list, the open-events badge, the selection colour, pages
 * whose loads the server refuses, and the redirect to events. Choose navigates the way a user
 * would, by setting the flyout list's SelectedItem. It then waits until Detail holds a
 * NavigationPage and the flyout has closed before it reads the top page. MenuEntries returns the
 * menu's own item objects, so later changes to them show in the test.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using CYRANIA.MobileApp.Model;
using CYRANIA.MobileApp.View;
using CYRANIA.MobileApp.ViewModel;
using CYRANIA.WebApi;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Forms;
using Xunit;

namespace CYRANIA.MobileApp.Tests
{
    /// <summary>
    /// The main menu, its side menu (MainMenuMaster) and the entries' pages.
    /// </summary>
    public class MainMenuTests
    {
        private static async Task<MainMenuMenuItem[]> MenuEntries(AppSession session)
        {
            // The lambda yields null until the flyout list has an ItemsSource. The items are cast,
            // not copied, so counts and colours set later are read from the same objects.
            return await session.WaitFor(() => session.MainPage is MainMenu menu && ((MainMenuMaster)menu.Flyout).ListView.ItemsSource is System.Collections.IEnumerable items
                ? items.Cast<MainMenuMenuItem>().ToArray() : null);
        }

        internal static async Task<TPage> Choose<TPage>(AppSession session, string title) where TPage : Page
        {
            var entry = (await MenuEntries(session)).Single(e => e.Title == title);
            await session.OnMain(() => ((MainMenuMaster)((MainMenu)session.MainPage).Flyout).ListView.SelectedItem = entry);
            // The page type is read only after the flyout has closed. A top page of another type
            // keeps yielding null, so a redirect shows as a wait that never matches.
            return await session.WaitFor(() => session.Detail is NavigationPage && !((MainMenu)session.MainPage).IsPresented ? session.DetailTop as TPage : null);
        }

        [Fact]
        public async Task OpeningTheMenuCountsOpenEventsAndAnEntryOpensItsPage()
        {
            await using var session = await AppSession.StartAsync();
            await session.LoginAsync("mmuster", "muster1");
            var entries = await MenuEntries(session);
            // Entry order is fixed: hours, events, documents, holidays, new order, profile.
            Assert.Equal(
                new[] { typeof(MainMenuWorkerInputs), typeof(MainMenuEventsBook), typeof(MainMenuDokument), typeof(MainMenuHolydaysBook), typeof(MainMenuNewOrder), typeof(MainMenuProfile) },
                entries.Select(e => e.TargetType));

            // Opening the flyout is what refreshes the events count.
            await session.OnMain(() => ((MainMenu)session.MainPage).IsPresented = true);
            var events = entries.Single(e => e.Title == "Anlässe");
            // The count is a string: "2" open events, shown in dark red.
            await session.WaitFor(() => events.Count == "2");
            Assert.Equal(Color.DarkRed, events.CountColor);

            var page = await Choose<MainMenuDokument>(session, "Dokumente");
            Assert.Equal("Dokumente", page.Title);
            // The chosen entry is the one marked grey.
            await session.WaitFor(() => entries.Single(e => e.Selected).Title == "Dokumente");
            // Light grey (240, 240, 240) marks the selected entry.
            Assert.Equal(Color.FromRgb(240, 240, 240), entries.Single(e => e.Title == "Dokumente").BackgroundColor);
            Assert.Empty(session.Alerts);
        }

        [Fact]
        public async Task PagesWhoseLoadTheServerRefusesShowTheErrorAndStopLoading()
        {
            await using var session = await AppSession.StartAsync();
            await session.LoginAsync("mmuster", "muster1");
            var overview = await session.WaitFor(() => session.DetailTop is MainMenuWorkerInputs { BindingContext: WorkerInputsViewModel { IsLoading: false } } page ? page : null);
            var data = session.WebApi.Services.GetRequiredService<CyraniaData>();
            // The password is changed on the server under the data's lock. Every later request of
            // the app then fails validation while it stays logged in.
            lock (data)
                data.File.Personen.Single(p => p.PerId == 1).Password = "anderswo";

            var events = await Choose<MainMenuEventsBook>(session, "Anlässe");
            await session.WaitFor(() => !((MainMenuEventsBookViewModel)events.BindingContext).IsLoading);
            var holidays = await Choose<MainMenuHolydaysBook>(session, "Ferieneingabe");
            await session.WaitFor(() => !((HolydaysBookViewModel)holidays.BindingContext).IsLoading);
            var hours = await Choose<MainMenuWorkerInputs>(session, "Stundenübersicht");
            // The hours entry creates a new overview page instead of reusing the first Detail.
            Assert.NotSame(overview, hours);
            await session.WaitFor(() => !((WorkerInputsViewModel)hours.BindingContext).IsLoading);
            // Distinct().Single(): each refused page may raise the same error, but no other alert
            // may appear.
            Assert.Equal(("Validation Fehler", "Password:Benutzername / Passwort falsch"), session.Alerts.Distinct().Single());
        }

        [Fact]
        public async Task HoursEntryWhileAnEventIsCriticalOpensTheEventsInstead()
        {
            await using var session = await AppSession.StartAsync();
            await session.LoginAsync("ptermin", "termin3");

            // The hours entry is chosen, yet the wait only ends when the top page is
            // MainMenuEventsBook, because this user has a critical event.
            await Choose<MainMenuEventsBook>(session, "Stundenübersicht");
        }
    }
}
