/*
 * Exercises the events, documents, holidays and new-order pages, each reached through OpenAsync,
 * which logs on and selects the matching side-menu entry. Every UI read or command goes through
 * session.OnMain, and each outcome is polled with session.WaitFor until its lambda returns
 * non-null or true. The results are then compared with the server data held by the CyraniaData
 * service of the web API. PDF checks read back the file the app wrote to local application data.
 * The order test drives the camera through the CYRANIA_CAMERA_PHOTO environment variable and
 * resets it in a finally block.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CYRANIA.MobileApp.Model;
using CYRANIA.MobileApp.Utilities;
using CYRANIA.MobileApp.View;
using CYRANIA.MobileApp.ViewModel;
using CYRANIA.Shared.Model;
using CYRANIA.WebApi;
using Microsoft.Extensions.DependencyInjection;
using SkiaSharp;
using Xamarin.Forms;
using Xunit;
using Color = Xamarin.Forms.Color;

namespace CYRANIA.MobileApp.Tests
{
    /// <summary>
    /// Events, documents, holidays and the new order (Rüstliste), each opened from
    /// the main menu after the login, against the web API stand-in.
    /// </summary>
    public class EventsDocumentsHolidaysAndOrderTests
    {
        /// <summary>
        /// Logs on and picks the menu entry that opens TPage, as a tap in the side menu does.
        /// </summary>
        private static async Task<(TPage Page, TViewModel ViewModel)> OpenAsync<TPage, TViewModel>(AppSession session, string userName = "mmuster", string password = "muster1")
            where TPage : Page
        {
            await session.LoginAsync(userName, password);
            // The cast yields null while the login page is still the main page, so WaitFor keeps
            // retrying until the main menu and its master page exist.
            var master = await session.WaitFor(() => (session.MainPage as MainMenu)?.Master as MainMenuMaster);
            // MenuItems may still be null, hence the null-conditional; Single demands exactly one
            // entry whose TargetType is the requested page type.
            var entry = await session.WaitFor(() => ((MainMenuMasterViewModel)master.BindingContext).MenuItems?.Single(i => i.TargetType == typeof(TPage)));
            // Selecting the entry on the UI thread is what starts the navigation; the next line
            // waits until the detail stack's top page has the expected type.
            await session.OnMain(() => master.ListView.SelectedItem = entry);
            var page = await session.WaitFor(() => session.DetailTop as TPage);
            return (page, await session.OnMain(() => (TViewModel)page.BindingContext));
        }

        /// <summary>
        /// What the list shows of the answer (the icons are blank placeholders here, alike).
        /// </summary>
        private static (bool?, Color) Look(EventItem item)
        {
            // A null EventIsRegister is paired with light gray and a set answer with white, so the
            // tuple captures both the stored answer and how it is coloured.
            return (item.EventsDataView.EventIsRegister, item.InfoBackGroundColor);
        }

        /// <summary>
        /// The PDF page the app pushed, after checking that it shows the file written to local storage.
        /// </summary>
        private static async Task<byte[]> ShownPdfAsync(AppSession session)
        {
            // The property pattern is only true once the top page is a ContentPage whose content
            // is a CustomWebView pointing at tempfile.pdf; the bytes are then read from that name
            // under LocalApplicationData so callers can compare them with the server's PDF.
            await session.WaitFor(() => session.DetailTop is ContentPage { Content: CustomWebView { Uri: "tempfile.pdf" } });
            return File.ReadAllBytes(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "tempfile.pdf"));
        }

        [Fact]
        public async Task EventsListedByDateAnswerIsStoredAndShownAndAPassedDeadlineIsRefused()
        {
            await using var session = await AppSession.StartAsync();
            var (_, model) = await OpenAsync<MainMenuEventsBook, MainMenuEventsBookViewModel>(session);
            // Returning null while loading makes WaitFor retry; ToList takes a snapshot so the
            // order can be checked and the items indexed by EventPerId.
            var list = await session.WaitFor(() => model.IsLoading ? null : model.EventDataViewCollection.ToList());
            var events = list.ToDictionary(e => e.EventsDataView.EventPerId);

            // The test pins the list order to 103, 104, 102, 101, 105.
            Assert.Equal(new[] { 103, 104, 102, 101, 105 }, list.Select(e => e.EventsDataView.EventPerId));
            // Event 102 is answered yes and 104 answered no, both white; 101 is unanswered and
            // shown light gray.
            Assert.Equal(new[] { (true, Color.White), (false, Color.White), ((bool?)null, Color.LightGray) },
                await session.OnMain(() => new[] { Look(events[102]), Look(events[104]), Look(events[101]) }));

            await session.OnMain(() => events[101].OpenEventInfoCommand.Execute(null));
            var info = await session.WaitFor(() => session.DetailTop as EventInfoDetail);
            Assert.Equal("Grillabend mit Familie auf dem Werkhof.", await session.OnMain(() => info.Content.Descendants().OfType<Editor>().Single().Text));
            // Pops the info page so the confirmation starts from the events list again.
            await session.OnMain(() => session.Detail.Navigation.PopAsync());

            await session.OnMain(() => events[101].ConfirmationEventCommand.Execute(null));
            var confirmation = await session.WaitFor(() => session.DetailTop as EventConfirmationDetail);
            await session.OnMain(() =>
            {
                var detail = (EventConfirmationDetailViewModel)confirmation.BindingContext;
                detail.Comment = "Komme zu zweit.";
                detail.IsConfirmationYes = true;
                detail.ConfirmationCommand.Execute(null);
            });
            // The item captured before the answer must itself change to yes and white, so the list
            // updates that item in place; the wait also requires the list page to be on top again.
            await session.WaitFor(() => session.DetailTop is MainMenuEventsBook && Look(events[101]) == (true, Color.White));
            // Invitations are flattened across all events, and Single requires exactly one for
            // event 101 before its stored answer and comment are checked.
            var invitation = session.WebApi.Services.GetRequiredService<CyraniaData>().File.Events.SelectMany(e => e.Invitations).Single(i => i.EventPerId == 101);
            Assert.Equal((true, "Komme zu zweit."), (invitation.Answer, invitation.Comment));

            await session.OnMain(() => events[104].ConfirmationEventCommand.Execute(null));
            // Event 104's deadline has passed, so only the info alert appears and the list stays
            // on top with no confirmation page pushed.
            await session.WaitFor(() => session.Alerts.Contains(("Info", "Anmeldefrist ist vorbei!")));
            Assert.IsType<MainMenuEventsBook>(await session.OnMain(() => session.DetailTop));
        }

        [Fact]
        public async Task EventPdfsAreWrittenAndShownAndAMissingPdfGivesAnAlert()
        {
            await using var session = await AppSession.StartAsync();
            var (_, model) = await OpenAsync<MainMenuEventsBook, MainMenuEventsBookViewModel>(session);
            var events = await session.WaitFor(() => model.IsLoading ? null : model.EventDataViewCollection.ToDictionary(e => e.EventsDataView.EventPerId));
            // The server's PDFs are keyed by path, and each shown file must match the bytes under
            // its key exactly.
            var pdfs = session.WebApi.Services.GetRequiredService<CyraniaData>().Pdfs;

            await session.OnMain(() => events[101].EinladungPdfOpenCommand.Execute(null));
            Assert.Equal(pdfs["Pdf/einladung-sommerfest.pdf"], await ShownPdfAsync(session));
            await session.OnMain(() => session.Detail.Navigation.PopAsync());

            await session.OnMain(() => events[101].AdditivePdfOpenCommand.Execute(null));
            Assert.Equal(pdfs["Pdf/programm-sommerfest.pdf"], await ShownPdfAsync(session));
            await session.OnMain(() => session.Detail.Navigation.PopAsync());

            // Event 103 has no invitation PDF, so an alert appears instead of a PDF page.
            await session.OnMain(() => events[103].EinladungPdfOpenCommand.Execute(null));
            await session.WaitFor(() => session.Alerts.Contains(("Info", "Kein Pdf vorhanden!")));
            Assert.IsType<MainMenuEventsBook>(await session.OnMain(() => session.DetailTop));
        }

        [Fact]
        public async Task DocumentsAreGroupedByTypeFoldAndOneOpens()
        {
            await using var session = await AppSession.StartAsync();
            var (_, model) = await OpenAsync<MainMenuDokument, MainMenuDokumentViewModel>(session);
            // An empty collection is also treated as not ready, because the groups may still be
            // empty when IsLoading is already false.
            var groups = await session.WaitFor(() => model.IsLoading || model.PdfDoksCollection.Count == 0 ? null : model.PdfDoksCollection.ToArray());

            Assert.Equal(new[] { "Lohnabrechnung", "Weisungen" }, groups.Select(g => g.Name));
            Assert.Equal(new[] { 1, 2 }, await session.OnMain(() => groups[0].Select(d => d.Item.PdfdokId).ToArray()));
            // Tapping a group header toggles it: a collapsed group reports Count 0 while it stays
            // in the list, and tapping again restores its two documents.
            await session.OnMain(() => groups[0].ItemTappedCommand.Execute(null));
            Assert.Equal((false, 0), await session.OnMain(() => (groups[0].IsExpanded, groups[0].Count)));
            await session.OnMain(() => groups[0].ItemTappedCommand.Execute(null));
            Assert.Equal((true, 2), await session.OnMain(() => (groups[0].IsExpanded, groups[0].Count)));

            // Index 1 of the first group is the document with PdfdokId 2, whose file must be
            // lohnabrechnung-2.pdf.
            await session.OnMain(() => groups[0][1].OpenPdfCommand.Execute(null));
            Assert.Equal(session.WebApi.Services.GetRequiredService<CyraniaData>().Pdfs["Pdf/lohnabrechnung-2.pdf"], await ShownPdfAsync(session));
        }

        [Fact]
        public async Task HolidayBookingIsStoredAndRegroupedAndTheOverlapIsRefused()
        {
            await using var session = await AppSession.StartAsync();
            var (_, model) = await OpenAsync<MainMenuHolydaysBook, HolydaysBookViewModel>(session);
            await session.WaitFor(() => !model.IsLoading);
            var data = session.WebApi.Services.GetRequiredService<CyraniaData>();
            // The expected balances come from a CyraniaDataStore built directly over the same
            // server data, with null as its second argument, for person 1; they are formatted with
            // the invariant culture to match the strings the page shows.
            var saldo = (SaldoModel)await new CyraniaDataStore(data, null).GetSaldoData(1, "muster1");
            Assert.Equal((saldo.ferien.ToString(CultureInfo.InvariantCulture), saldo.glaz.ToString(CultureInfo.InvariantCulture)), await session.OnMain(() => (model.FerienSaldo, model.Gleitarbeitszeit)));
            // The start date is formatted as dd.MM.yyyy because holiday items hold From as text in
            // that form.
            var from = DateTime.Today.AddDays(30).ToString("dd.MM.yyyy");

            // The command books with the page's preset range, which the server check below expects
            // to run from today plus 30 days to today plus 37.
            await session.OnMain(() => model.BookHolydaysCommand.Execute(null));
            var pending = await session.WaitFor(() => model.FerienFromToCollection.FirstOrDefault(g => g.Name == "In Bearbeitung" && g.Any(h => h.From == from)));
            Assert.Equal(FreigabeStatus.NichtErteilt, pending.Single(h => h.From == from).FreigabeStatus);
            // The three status groups appear in a fixed order: in progress, checked, booked.
            Assert.Equal(new[] { "In Bearbeitung", "Überprüft", "Gebucht" }, await session.OnMain(() => model.FerienFromToCollection.Select(g => g.Name).ToArray()));
            Assert.Single(data.Holidays, h => h.PerId == 1 && h.From == DateTime.Today.AddDays(30) && h.To == DateTime.Today.AddDays(37));

            // Running the command again with the same range overlaps the first booking, so an
            // alert is raised and the server still holds a single holiday on that start day.
            await session.OnMain(() => model.BookHolydaysCommand.Execute(null));
            await session.WaitFor(() => session.Alerts.Any(a => a.Message.Contains("sind bereits Ferien eingetragen")));
            Assert.Single(data.Holidays, h => h.PerId == 1 && h.From == DateTime.Today.AddDays(30));
        }

        [Fact]
        public async Task HolidaysOfAPersonWhoMayNotBookGiveTheAlert()
        {
            await using var session = await AppSession.StartAsync();
            // The second test user may not book holidays, so opening the page alone raises the
            // configuration alert, and loading must still finish.
            var (_, model) = await OpenAsync<MainMenuHolydaysBook, HolydaysBookViewModel>(session, "kkeller", "keller4");
            await session.WaitFor(() => session.Alerts.Contains(("Konfigurations Problem", "Momentan können keine Ferien gebucht werden. Bitte melden beim Sekretariat.")));
            await session.WaitFor(() => !model.IsLoading);
        }

        [Fact]
        public async Task NewOrderNeedsAPhotoThenIsStoredWithTheResizedPhotoAndTheChosenTime()
        {
            // A unique PNG under the temp folder keeps parallel or repeated runs from sharing a
            // file; it is a blank 40 by 30 bitmap.
            var photo = Path.Combine(Path.GetTempPath(), "cyrania-tests", Guid.NewGuid().ToString("N") + ".png");
            Directory.CreateDirectory(Path.GetDirectoryName(photo));
            using (var bitmap = new SKBitmap(40, 30))
            using (var png = bitmap.Encode(SKEncodedImageFormat.Png, 100))
                File.WriteAllBytes(photo, png.ToArray());
            // Clearing the variable first makes the first photo attempt find no camera.
            Environment.SetEnvironmentVariable("CYRANIA_CAMERA_PHOTO", null);
            try
            {
                await using var session = await AppSession.StartAsync();
                var (page, model) = await OpenAsync<MainMenuNewOrder, NewOrderViewModel>(session);
                // The wait holds until both the delivery places and the projects have loaded all
                // four of their entries.
                await session.WaitFor(() => !model.IsLoading && model.LieferOrtItemSource.Count == 4 && model.ProjekItemSource.Count == 4);

                // The project comes from the search popup, filtered by its search text, also
                // when the page's own filter hides it.
                await session.OnMain(() => model.SearchProjectText = "schulhaus");
                // The page filter is set to one project, while the popup's own filter must narrow
                // its list to exactly one other project, which Single then selects.
                await session.OnMain(() => model.TabSearchProjectCommand.Execute(null));
                var popup = await session.WaitFor(() => session.Popups.OfType<ProjectSearchPopupPage>().SingleOrDefault());
                await session.OnMain(() =>
                {
                    var search = (ProjectSearchPopupPageViewModel)popup.BindingContext;
                    search.SearchProjectText = "bahnhof";
                    search.ProjectDataSelectedItem = search.ProjectDataItemSource.Single();
                });
                // Subprojects load only after a project is chosen, so null is returned until the
                // list is filled.
                var subprojects = await session.WaitFor(() => model.ProjektstrukturItemSource?.Count > 0 ? model.ProjektstrukturItemSource.Select(s => s.TeilprojektId).ToArray() : null);
                Assert.Equal("4712", await session.OnMain(() => model.ProjektSelected.Projektnummer));
                Assert.Equal(new[] { 210, 211 }, subprojects);
                await session.OnMain(() =>
                {
                    // Picker index 1 selects the second subproject, 211; the delivery place and a
                    // time of 14:30 are set as a user would.
                    page.FindByName<Picker>("Picker1").SelectedIndex = 1;
                    page.FindByName<Picker>("Picker2").SelectedItem = "Werkhof";
                    page.Content.Descendants().OfType<TimePicker>().Single().Time = new TimeSpan(14, 30, 0);
                });

                await session.OnMain(() => model.PhotoCommand.Execute(null));
                await session.WaitFor(() => session.Alerts.Contains(("Camera", ":( keine Kamera verfügbar")));
                // Sending without a photo is refused with an alert, and the server's order list
                // must stay empty.
                await session.OnMain(() => model.SendCommand.Execute(null));
                await session.WaitFor(() => session.Alerts.Contains(("Info", "Foto ist erforderlich!")));
                var orders = session.WebApi.Services.GetRequiredService<CyraniaData>().Orders;
                Assert.Empty(orders);

                // With the variable pointing at the PNG, the photo command loads that file as the
                // camera image.
                Environment.SetEnvironmentVariable("CYRANIA_CAMERA_PHOTO", photo);
                await session.OnMain(() => model.PhotoCommand.Execute(null));
                await session.WaitFor(() => !model.IsLoading && model.Image != null);
                await session.OnMain(() => model.ShowImageDetailCommand.Execute(null));
                // The image detail page must show the very ImageSource the model holds.
                await session.WaitFor(() => session.DetailTop is ContentPage { Title: "Foto", Content: Frame { Content: Image image } } && image.Source == model.ImageSourceContent);
                await session.OnMain(() => session.Detail.Navigation.PopAsync());

                await session.OnMain(() => model.SendCommand.Execute(null));
                await session.WaitFor(() => session.Alerts.Contains(("Info", "Die Rüstliste wurde erfolgreich gesendet.")));
                var order = orders.Single().Order;
                // The delivery date defaults to tomorrow and the picker adds the time, so a run on
                // day 10 expects day 11 at 14:30.
                Assert.Equal((211, "Werkhof", DateTime.Today.AddDays(1).AddHours(14.5)), (order.ProjektStrukturId, order.LieferOrt, order.LieferZeit));
                // The 40 by 30 source arrives as 400 by 800, so the app resizes the photo to a
                // fixed size before sending.
                using (var sent = SKBitmap.Decode(order.byteImage))
                    Assert.Equal((400, 800), (sent.Width, sent.Height));
            }
            finally
            {
                // The finally block resets the variable and deletes the PNG even when an assertion
                // fails, so later tests find no camera photo set.
                Environment.SetEnvironmentVariable("CYRANIA_CAMERA_PHOTO", null);
                File.Delete(photo);
            }
        }
    }
}
