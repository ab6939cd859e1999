/*
 * Tests the hours overview and the booking detail page against the in-process API's CyraniaData.
 * The tests read and change that data under its lock, both to set up cases and to check what the
 * app sent. The helpers open the overview, find a day group by date, and tap open a past day with
 * a matching booking. They also open the new-booking page and pick from named pickers as a user
 * would. UI access goes through OnMain, and anything loaded asynchronously is awaited with
 * WaitFor. ExpectedColor restates the colour rule, so every loaded day can be checked against the
 * server's data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CYRANIA.MobileApp.Model;
using CYRANIA.MobileApp.Renderer;
using CYRANIA.MobileApp.Utilities;
using CYRANIA.MobileApp.View;
using CYRANIA.MobileApp.ViewModel;
using CYRANIA.Shared.Model;
using CYRANIA.WebApi;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Forms;
using Xunit;

namespace CYRANIA.MobileApp.Tests
{
    /// <summary>
    /// The hours overview, new, edited and deleted bookings and the project search
    /// popup, from the login of mmuster (the overview is the first Detail).
    /// </summary>
    public class WorkerInputsTests
    {
        /// <summary>
        /// The person the helpers log in; every server-side booking query is filtered by it.
        /// </summary>
        private const int PerId = 1;

        [Fact]
        public async Task OverviewShowsFifteenWeeksWithTheServersDaysOpensTodayAndFollowsTapsAndHeute()
        {
            await using var session = await AppSession.StartAsync();
            var data = Data(session);
            // A 2.5-hour booking for today is added before login, so today's group holds exactly
            // one item. LastStdId is incremented first to give it an unused id.
            lock (data)
                data.Bookings.Add(new Booking { PerId = PerId, StdId = ++data.LastStdId, Datum = CyraniaData.Today, ProjektId = 100, ProjektstruktId = 110, ProjektabschnittId = 10, ArbeitsartId = 20, AnzahlStd = 2.5 });
            var (page, model) = await OpenOverviewAsync(session);

            var weeks = await session.OnMain(() => model.WorkerModelItemSource.Select(w => w.DateTimeIndex).ToArray());
            // Range(-8, 15) yields offsets -8 through 6, so the weeks run from 56 days back to 42
            // days ahead of today in steps of seven.
            Assert.Equal(Enumerable.Range(-8, 15).Select(i => DateTime.Today.AddDays(7 * i)), weeks);
            // The carousel starts on today's week.
            Assert.Equal(DateTime.Today, await session.OnMain(() => ((WorkerModel)page.CurrentPage.BindingContext).DateTimeIndex));

            // Today opens with its booking; each other day has the server's hours, closed.
            var today = await session.OnMain(() => Group(model, DateTime.Today));
            // Today opens expanded on load, so its one booking is in the group itself.
            await session.WaitFor(() => today.Count == 1 && today.IsExpanded);
            // Today's total is compared with the current culture's ToString of 2.5, while the
            // other days use the invariant two-decimal form below.
            Assert.Equal(2.5.ToString(), await session.OnMain(() => today.Stunden));
            var days = await session.OnMain(() => model.WorkerModelItemSource.SelectMany(w => w.GroupsItemSource).Where(g => g != today)
                .Select(g => (Group: g, g.Date, g.Stunden, g.Input, g.Background, g.IsExpanded)).ToList());
            foreach (var day in days)
            {
                List<Booking> bookings;
                lock (data)
                    bookings = data.Bookings.Where(b => b.PerId == PerId && b.Datum == day.Date).ToList();
                // A closed day shows its server sum with two decimals in invariant culture: 8
                // hours give "8.00" and no bookings give "0.00". Only days up to today accept
                // input, and none is expanded.
                Assert.Equal((bookings.Sum(b => b.AnzahlStd).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture), day.Date <= DateTime.Today, false),
                    (day.Stunden, day.Input, day.IsExpanded));
                Assert.Equal(ExpectedColor(day.Date, bookings, data), day.Background);
            }
            // Every state of the server shows in the colours.
            Assert.Equal(5, days.Select(d => d.Background).Distinct().Count());

            // A tap on a closed day shows its bookings, a second tap hides them.
            var booked = days.Last(d => d.Date < DateTime.Today && d.Background == ColorGenerator.EnterColor).Group;
            await session.OnMain(() => booked.ItemTappedCommand.Execute(null));
            await session.WaitFor(() => booked.Count > 0);
            // Once open, the group lists the same items as WorkItemsLocal, in the same order.
            Assert.Equal(await session.OnMain(() => booked.WorkItemsLocal.ToList()), await session.OnMain(() => booked.ToList()));
            await session.OnMain(() => booked.ItemTappedCommand.Execute(null));
            Assert.Equal(0, await session.OnMain(() => booked.Count));

            // Today closed and swiped to the oldest week, "Heute" goes back to today's week and
            // opens today; the next tap closes it.
            await session.OnMain(() => today.ItemTappedCommand.Execute(null));
            // Switching to the first child moves to the oldest week, away from today.
            await session.OnMain(() => page.CurrentPage = page.Children[0]);
            // Heute must move back to today's week and also reopen today, which the tap just
            // before closed.
            await session.OnMain(() => page.ToolbarItems.Single(t => t.Text == "Heute").Command.Execute(null));
            await session.WaitFor(() => ((WorkerModel)page.CurrentPage.BindingContext).DateTimeIndex == DateTime.Today);
            Assert.Equal(1, await session.OnMain(() => today.Count));
            await session.OnMain(() => today.ItemTappedCommand.Execute(null));
            Assert.Equal(0, await session.OnMain(() => today.Count));
            Assert.Empty(session.Alerts);
        }

        [Fact]
        public async Task NewBookingChecksItsChoicesAndTheServersRulesThenShowsInItsDayWithTotalAndColour()
        {
            await using var session = await AppSession.StartAsync();
            var data = Data(session);
            DateTime date;
            lock (data)
            {
                // Hiding show_mittagessen on the server hides the lunch switch and its label on
                // the detail page.
                data.File.Visibility.Single(v => v.Name == "show_mittagessen").IsVisible = false;
                // A recent day with 8 hours saved: 2 more are allowed, and 10 lie over the band.
                date = data.Bookings.Where(b => b.PerId == PerId && b.Datum < DateTime.Today).GroupBy(b => b.Datum)
                    .Where(g => g.All(b => !b.Freigabe && b.AbsenzFreigabe == (byte)FreigabeStatus.NichtErforderlich) && g.Sum(b => b.AnzahlStd) == 8).Max(g => g.Key);
            }
            var (_, model) = await OpenOverviewAsync(session);
            var day = await session.OnMain(() => Group(model, date));
            // The day's bookings are loaded before "+" is tapped.
            await session.WaitFor(() => day.WorkItemsLocal.Count > 0);

            var (detail, vm) = await OpenNewBookingAsync(session, day);
            // The server's last booking preselects the choices; the flags show and hide fields.
            Assert.Equal((200, 210, 11, 21, 32, 41), await session.OnMain(() => (vm.ProjekteSelectedItem.ProjektId, vm.ProjektstrukturDataSelected.TeilprojektId, vm.AbschnittSelected.ProjektabschnittId, vm.ArbeitsartDataSelected.ArbeitsartId, vm.ProjektArtikelDataSelected.ProjektArtikelId, vm.MobilieDataSelected.ArtId)));
            await session.OnMain(() =>
            {
                // The two lower pickers and the business km label show, while the lunch switch,
                // its label and the private km label stay hidden.
                Assert.True(Shown(Picker(detail, "Picker5")));
                Assert.True(Shown(Picker(detail, "Picker6")));
                Assert.False(Shown(Control<Switch>(detail)));
                Assert.False(Shown(Control<Label>(detail, l => l.Text == "Mittag")));
                Assert.False(Shown(Control<Label>(detail, l => l.Text == "Km Private:")));
                Assert.True(Shown(Control<Label>(detail, l => l.Text == "Km Geschäftlich:")));
            });

            // Another project: its subprojects load, the choice below is gone.
            await PickAsync(session, detail, "Picker1", (ProjektData p) => p.ProjektId == 300);
            // Project 300 has two subprojects, and the earlier subproject choice is cleared rather
            // than kept.
            await session.WaitFor(() => vm.ProjektstrukturDatas.Count == 2 && vm.ProjektstrukturDataSelected == null);
            // Saving without a subproject is refused by the app with its own alert, before any
            // request.
            await Eintragen(session, vm);
            await session.WaitFor(() => session.Alerts.LastOrDefault().Message == "Bitte ein Teilprojekt auswählen");
            await PickAsync(session, detail, "Picker2", (ProjektstrukturData s) => s.TeilprojektId == 310);
            await PickAsync(session, detail, "Picker3", (AbschnittData a) => a.ProjektabschnittId == 11);
            await PickAsync(session, detail, "Picker4", (ArbeitsartData a) => a.ArbeitsartId == 21);
            await PickAsync(session, detail, "Picker5", (ProjektArtikelData a) => a.ProjektArtikelId == 31);

            // Too long a day and a remark: one alert each, the server's values written back.
            session.ClearAlerts();
            await session.OnMain(() =>
            {
                // 3 hours on top of the day's 8 lie over the band, and 120 characters exceed the
                // remark's 100.
                Control<MyEntry>(detail).Text = "3";
                var remark = Control<MyEditor>(detail);
                Assert.False(remark.IsReadOnly);
                remark.Text = new string('x', 120);
            });
            await Eintragen(session, vm);
            // The server refuses both fields at once, and the app writes back the server's values:
            // the remark cut to 100 characters and the hours set to the allowed 2.
            await session.WaitFor(() => session.Alerts.Count == 2 && vm.StdData.Bemerkung.Length == 100);
            // Alerts have field:message form; only the prefixes up to and including the colon are
            // compared, in server order.
            Assert.Equal(new[] { "AnzahlStd:", "Bemerkung:" }, session.Alerts.Select(a => a.Message.Substring(0, a.Message.IndexOf(':') + 1)));
            Assert.Equal("2", await session.OnMain(() => Control<MyEntry>(detail).Text));
            // The refused save keeps the detail page on top.
            Assert.Same(detail, await session.OnMain(() => session.DetailTop));

            // The second save sends the corrected values, succeeds and returns to the overview.
            await Eintragen(session, vm);
            await session.WaitFor(() => session.DetailTop is MainMenuWorkerInputs);
            Booking saved;
            lock (data)
                saved = data.Bookings.Single(b => b.PerId == PerId && b.StdId == data.LastStdId);
            // The booking is stored with the day's date, the picked chain, the untouched mobile
            // item 41, 2 hours and the cut remark.
            Assert.Equal((date, 300, 310, 11, 21, 31, 41, 2.0, 100), (saved.Datum, saved.ProjektId, saved.ProjektstruktId, saved.ProjektabschnittId, saved.ArbeitsartId, saved.ProjektArtikelId, saved.ArtikelIdMobilie, saved.AnzahlStd, saved.Bemerkung.Length));
            await session.OnMain(() =>
            {
                // The closed day opens with all its bookings, the new one among them.
                var item = day.Single(i => i.DayData.StdId == saved.StdId);
                // The day, closed before, now opens with all its bookings, the saved one included.
                Assert.Equal(day.WorkItemsLocal, day.ToList());
                Assert.Equal("4713 Sanierung Altstadthaus", item.ProjektNrProjektname);
                Assert.Equal("Fassade - Ausführung", item.TeilProjektAbschnitt);
                // The previous 8 hours plus the saved 2 give "10", shown in NothingColor with
                // white text.
                Assert.Equal("10", day.Stunden);
                Assert.Equal((ColorGenerator.NothingColor, Xamarin.Forms.Color.White), (day.Background, day.TextColor));
            });
        }

        [Fact]
        public async Task EditOpensABookingWithItsChoicesAndSavesItIntoTheDayButNotAnApprovedOne()
        {
            await using var session = await AppSession.StartAsync();
            var data = Data(session);
            var (_, model) = await OpenOverviewAsync(session);
            // The approved booking's day is opened only to get its item; running that item's
            // command later must push nothing.
            var (_, approved) = await OpenDayAsync(session, model, b => b.Freigabe);
            var (day, item) = await OpenDayAsync(session, model, b => !b.Freigabe && b.ProjektId != 100);
            var stdId = await session.OnMain(() => item.DayData.StdId);
            Booking booking;
            lock (data)
                booking = data.Bookings.Single(b => b.StdId == stdId);
            // The sum of the day's other bookings, needed to compute the new total after the edit.
            var others = await session.OnMain(() => day.Where(i => i != item).Sum(i => i.DayData.Anzahl));
            // The lunch flag is inverted so that saving it is a real change.
            var lunch = !booking.Mittag;

            // The approved item's command runs first. The single page left on the stack at the end
            // shows that it pushed nothing.
            await session.OnMain(() => approved.NavigateToWorkerItemDetailCommand.Execute(approved));
            await session.OnMain(() => item.NavigateToWorkerItemDetailCommand.Execute(item));
            var detail = await session.WaitFor(() => session.DetailTop as WorkerItemDetail);
            var vm = await session.OnMain(() => (WorkerItemDetailViewModel)detail.BindingContext);
            // Waits until the pickers are filled from the booking before the preselection is
            // compared.
            await session.WaitFor(() => vm.ArbeitsartDataSelected != null && vm.MobilieDatas.Count > 0);
            Assert.Equal((booking.ProjektId, booking.ProjektstruktId, booking.ProjektabschnittId, booking.ArbeitsartId), await session.OnMain(() => (vm.ProjekteSelectedItem.ProjektId, vm.ProjektstrukturDataSelected.TeilprojektId, vm.AbschnittSelected.ProjektabschnittId, vm.ArbeitsartDataSelected.ArbeitsartId)));

            // The valid chain 100/111/11/22, fewer hours, lunch and a remark.
            await PickAsync(session, detail, "Picker1", (ProjektData p) => p.ProjektId == 100);
            await PickAsync(session, detail, "Picker2", (ProjektstrukturData s) => s.TeilprojektId == 111);
            await PickAsync(session, detail, "Picker3", (AbschnittData a) => a.ProjektabschnittId == 11);
            await PickAsync(session, detail, "Picker4", (ArbeitsartData a) => a.ArbeitsartId == 22);
            await session.OnMain(() =>
            {
                Control<MyEntry>(detail).Text = "1.5";
                Control<Switch>(detail).IsToggled = lunch;
                Control<MyEditor>(detail).Text = "geändert";
            });
            await Eintragen(session, vm);
            await session.WaitFor(() => session.DetailTop is MainMenuWorkerInputs);

            // The server's Booking object fetched before the edit is the one checked, so the save
            // must have changed that stored booking.
            lock (data)
                Assert.Equal((100, 111, 11, 22, 1.5, lunch, "geändert"), (booking.ProjektId, booking.ProjektstruktId, booking.ProjektabschnittId, booking.ArbeitsartId, booking.AnzahlStd, booking.Mittag, booking.Bemerkung));
            await session.OnMain(() =>
            {
                Assert.Contains(item, day);
                Assert.Equal("4711 Neubau Schulhaus Lindenhof", item.ProjektNrProjektname);
                Assert.Equal("Elektro - Ausführung", item.TeilProjektAbschnitt);
                Assert.Equal(("Elektroinstallation", 1.5, "geändert"), (item.DayData.Arbeitsart, item.DayData.Anzahl, item.DayData.Bemerkung));
                Assert.Equal(lunch, item.LunchIncluded);
                // The new total is the other bookings plus 1.5: if they sum to 5, the day shows
                // "6.5".
                Assert.Equal((others + 1.5).ToString(), day.Stunden);
                // The approved booking opened nothing.
                Assert.Single(session.Detail.Navigation.NavigationStack);
            });
        }

        [Fact]
        public async Task DeleteAfterJaRemovesTheBookingOnTheServerAndFromItsDayButTheServerKeepsAnApprovedOne()
        {
            await using var session = await AppSession.StartAsync();
            var data = Data(session);
            var (_, model) = await OpenOverviewAsync(session);
            var (approvedDay, approved) = await OpenDayAsync(session, model, b => b.Freigabe);
            var (day, item) = await OpenDayAsync(session, model, b => !b.Freigabe);
            var rest = await session.OnMain(() => day.Where(i => i != item).ToList());
            var (approvedId, stdId) = await session.OnMain(() => (approved.DayData.StdId, item.DayData.StdId));

            // The approved delete raises two alerts: index 0 is the delete question and index 1 is
            // the refusal.
            await session.OnMain(() => approved.DeleteWorkerItemCommand.Execute(null));
            await session.WaitFor(() => session.Alerts.Count == 2);
            Assert.Equal(("Info", "Die Buchung ist freigegeben und kann nicht gelöscht werden."), session.Alerts[1]);
            Assert.True(await session.OnMain(() => approvedDay.Contains(approved)));
            // The server still holds the approved booking, and its day in the app still lists it.
            lock (data)
                Assert.Contains(data.Bookings, b => b.StdId == approvedId);

            session.ClearAlerts();
            await session.OnMain(() => item.DeleteWorkerItemCommand.Execute(null));
            // The wait ends once the item has left its day; only then is the server checked.
            await session.WaitFor(() => !day.Contains(item));
            lock (data)
                Assert.DoesNotContain(data.Bookings, b => b.StdId == stdId);
            Assert.Equal(("Frage", "Möchten Sie wirklich löschen?"), session.Alerts.Single());
            // The rest of the day keeps its order, and the total is recomputed from those items.
            Assert.Equal(rest, await session.OnMain(() => day.ToList()));
            Assert.Equal(rest.Sum(i => i.DayData.Anzahl).ToString(), await session.OnMain(() => day.Stunden));
        }

        [Fact]
        public async Task ProjectSearchPopupFiltersByWordsSetsThePickedProjectAndCancels()
        {
            await using var session = await AppSession.StartAsync();
            var (_, model) = await OpenOverviewAsync(session);
            var (detail, vm) = await OpenNewBookingAsync(session, await session.OnMain(() => Group(model, DateTime.Today)));

            await session.OnMain(() => vm.TabSearchProjectCommand.Execute(null));
            var popup = await session.WaitFor(() => session.Popups.OfType<ProjectSearchPopupPage>().SingleOrDefault());
            var search = await session.OnMain(() => (ProjectSearchPopupPageViewModel)popup.BindingContext);
            // Both words must match, which leaves only project 300.
            await session.OnMain(() => Control<Entry>(popup).Text = "STADT 471");
            Assert.Equal(new[] { 300 }, await session.OnMain(() => search.ProjectDataItemSource.Select(p => p.ProjektId).ToArray()));
            // Selecting the list item closes the popup and sets project 300 on the booking and
            // Picker1, which loads its subprojects.
            await session.OnMain(() => Control<ListView>(popup).SelectedItem = search.ProjectDataItemSource[0]);

            await session.WaitFor(() => session.Popups.Count == 0 && vm.ProjektstrukturDatas.Any(s => s.TeilprojektId == 310));
            Assert.Equal(300, await session.OnMain(() => vm.StdData.ProjektId));
            Assert.Equal(300, await session.OnMain(() => ((ProjektData)Picker(detail, "Picker1").SelectedItem).ProjektId));

            await session.OnMain(() => vm.TabSearchProjectCommand.Execute(null));
            popup = await session.WaitFor(() => session.Popups.OfType<ProjectSearchPopupPage>().SingleOrDefault());
            // Cancel closes the popup and leaves the project and the detail page as they were.
            await session.OnMain(() => Control<Button>(popup, b => b.Text == "Abbrechen").Command.Execute(null));
            await session.WaitFor(() => session.Popups.Count == 0);
            Assert.Equal(300, await session.OnMain(() => vm.ProjekteSelectedItem.ProjektId));
            Assert.Same(detail, await session.OnMain(() => session.DetailTop));
        }

        [Fact]
        public void BookingsWaitingForApprovalShowTheColourOfASavedOne()
        {
            // Every waiting state maps to the saved colour with black text.
            foreach (var state in new[] { CYRANIA.Shared.Model.Color.SavedWaiting, CYRANIA.Shared.Model.Color.Waiting, CYRANIA.Shared.Model.Color.SentWaiting })
            {
                ColorGenerator.GenerateColor(out var background, out var text, state);
                Assert.Equal((ColorGenerator.EnterColor, Xamarin.Forms.Color.Black), (background, text));
            }
        }

        private static CyraniaData Data(AppSession session)
        {
            // The server's data object from the web API's service container, the same one its
            // requests use.
            return session.WebApi.Services.GetRequiredService<CyraniaData>();
        }

        /// <summary>
        /// Logs mmuster in and waits until the overview has loaded its fifteen weeks.
        /// </summary>
        private static async Task<(MainMenuWorkerInputs, WorkerInputsViewModel)> OpenOverviewAsync(AppSession session)
        {
            await session.LoginAsync("mmuster", "muster1");
            var page = await session.WaitFor(() => session.DetailTop as MainMenuWorkerInputs);
            var model = await session.OnMain(() => (WorkerInputsViewModel)page.BindingContext);
            // The wait ends only when loading has finished and all fifteen weeks are present.
            await session.WaitFor(() => !model.IsLoading && model.WorkerModelItemSource.Count == 15);
            return (page, model);
        }

        private static WorkerGroup Group(WorkerInputsViewModel model, DateTime date)
        {
            // Single: every date occurs in exactly one group across all weeks, or this throws.
            return model.WorkerModelItemSource.SelectMany(w => w.GroupsItemSource).Single(g => g.Date == date);
        }

        /// <summary>
        /// Opens (taps) the most recent past day with a booking that matches and returns it.
        /// </summary>
        private static async Task<(WorkerGroup, WorkerItem)> OpenDayAsync(AppSession session, WorkerInputsViewModel model, Func<Booking, bool> match)
        {
            Booking booking;
            var data = Data(session);
            lock (data)
                booking = data.Bookings.Where(b => b.PerId == PerId && b.Datum < DateTime.Today && match(b)).OrderByDescending(b => b.Datum).First();
            var day = await session.OnMain(() => Group(model, booking.Datum));
            // The day's bookings must be loaded before the tap so that the tap shows them.
            await session.WaitFor(() => day.WorkItemsLocal.Any(i => i.DayData.StdId == booking.StdId));
            await session.OnMain(() => day.ItemTappedCommand.Execute(null));
            return (day, await session.WaitFor(() => day.FirstOrDefault(i => i.DayData.StdId == booking.StdId)));
        }

        /// <summary>
        /// Taps "+" on the day and waits for the detail page with the template's choices loaded.
        /// </summary>
        private static async Task<(WorkerItemDetail, WorkerItemDetailViewModel)> OpenNewBookingAsync(AppSession session, WorkerGroup day)
        {
            await session.OnMain(() => day.AddWorkerItemCommand.Execute(null));
            var detail = await session.WaitFor(() => session.DetailTop as WorkerItemDetail);
            var vm = await session.OnMain(() => (WorkerItemDetailViewModel)detail.BindingContext);
            // The article and mobile item choices being set marks the template as applied.
            await session.WaitFor(() => vm.ProjektArtikelDataSelected != null && vm.MobilieDataSelected != null);
            return (detail, vm);
        }

        private static Task Eintragen(AppSession session, WorkerItemDetailViewModel vm)
        {
            // Runs the save command on the main thread; its result is awaited by the caller's next
            // WaitFor.
            return session.OnMain(() => vm.EintragenCommand.Execute(null));
        }

        private static Picker Picker(Page page, string name)
        {
            return page.FindByName<Picker>(name);
        }

        /// <summary>
        /// Waits until the picker lists the item, then picks it, as a user would.
        /// </summary>
        private static async Task PickAsync<T>(AppSession session, Page page, string name, Func<T, bool> match) where T : class
        {
            var picker = await session.OnMain(() => Picker(page, name));
            // Null until the picker's ItemsSource holds the match, for example while subprojects
            // load after a project change.
            var item = await session.WaitFor(() => picker.ItemsSource?.Cast<T>().SingleOrDefault(match));
            await session.OnMain(() => picker.SelectedItem = item);
        }

        /// <summary>
        /// Visible with all its parents.
        /// </summary>
        private static bool Shown(Element element)
        {
            // The walk ends true at the first Page going upward. Any invisible element, any parent
            // that is not a VisualElement, or a null parent ends it false.
            return element is Page || (element is VisualElement { IsVisible: true } && Shown(element.Parent));
        }

        private static T Control<T>(Page page, Func<T, bool> match = null) where T : Element
        {
            // Single: exactly one match must exist in the page's logical tree, else it throws.
            return Descendants(page).OfType<T>().Single(match ?? (_ => true));
        }

        private static IEnumerable<Element> Descendants(Element element)
        {
            // Depth-first over LogicalChildren, with the element itself first.
            return new[] { element }.Concat(element.LogicalChildren.SelectMany(Descendants));
        }

        /// <summary>
        /// The day colour by the server's state: a refused absence, nothing booked on a past
        /// workday, all approved, otherwise saved.
        /// </summary>
        private static Xamarin.Forms.Color ExpectedColor(DateTime date, List<Booking> bookings, CyraniaData data)
        {
            // A refused absence decides the colour before any other rule.
            if (bookings.Any(b => b.AbsenzFreigabe == (byte)FreigabeStatus.Verweigert))
                return ColorGenerator.DeclindeColor;
            if (bookings.Count == 0)
                return date < DateTime.Today && data.IsWorkday(PerId, date) ? ColorGenerator.NothingColor : Xamarin.Forms.Color.White;
            // All bookings approved gives ApprovedColor; any other mix gives EnterColor.
            return bookings.All(b => b.Freigabe) ? ColorGenerator.ApprovedColor : ColorGenerator.EnterColor;
        }
    }
}
