/*
 * Exercises the Login page's view model through its commands and bound properties, with every UI
 * access marshalled through session.OnMain. Saved profiles are written to App.Database before
 * StartAppAsync, so the page finds them on its first load. Network changes go through
 * Xamarin.Essentials Connectivity. Alerts collect in session.Alerts in order, which lets one test
 * check several failures in a row by index.
 */
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using CYRANIA.MobileApp.View;
using CYRANIA.MobileApp.ViewModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xunit;

namespace CYRANIA.MobileApp.Tests
{
    /// <summary>
    /// The Login page and its view model.
    /// </summary>
    public class LoginTests
    {
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public async Task PickedSavedProfileLogsOnToMainMenuAndMerkenStoresOrRemovesIt(bool remember)
        {
            // Prepare without starting leaves room to seed the database before the app reads it.
            await using var session = AppSession.Prepare();
            await App.Database.AddOrUpdateProfileModel(new Model.ProfileModel { PerId = 1, Username = "mmuster", Key = "muster1", CustomerName = "Muster Bau AG", CustomerUrl = session.Url });
            await session.StartAppAsync();
            // Both lists must be filled, so that the profile's customer is among the loaded
            // customers when the profile is picked.
            var model = await session.WaitFor(() => session.MainPage is Login login && login.BindingContext is LoginViewModel m && m.Customers.Count > 0 && m.Profiles.Count > 0 ? m : null);

            await session.OnMain(() => model.ProfileSelected = model.Profiles.Single());
            // Picking the profile fills user name, password, customer and the remember flag from
            // the saved record.
            Assert.Equal(("mmuster", "muster1", "Muster Bau AG", true), (model.UserName, model.Password, model.SelectedCustomer?.Customer, model.RemeberProfileData));
            await session.OnMain(() =>
            {
                model.RemeberProfileData = remember;
                model.AnmeldeCommand.Execute(null);
            });

            await session.WaitFor(() => session.MainPage as MainMenu);
            var profiles = await App.Database.GetAll();
            // With remember set, the profile stays and is flagged as logged on; without it, the
            // profile is removed and the database ends with 0 entries.
            Assert.Equal(remember, profiles.Any(p => p.PerId == 1 && p.IsLogOn));
            Assert.Equal(remember ? 1 : 0, profiles.Count);
            Assert.Empty(session.Alerts);
        }

        [Fact]
        public async Task AReconnectReloadsTheSavedProfilesWithoutDoublingThem()
        {
            await using var session = AppSession.Prepare();
            await App.Database.AddOrUpdateProfileModel(new Model.ProfileModel { PerId = 1, Username = "mmuster", Key = "muster1", CustomerName = "Muster Bau AG", CustomerUrl = session.Url });
            await session.StartAppAsync();
            var model = await session.WaitFor(() => session.MainPage is Login login && login.BindingContext is LoginViewModel m && m.Profiles.Count > 0 ? m : null);
            var added = 0;
            await session.OnMain(() =>
            {
                // The handler is attached on the main thread before the connectivity toggle, so it
                // counts every Add raised by the reload.
                model.Profiles.CollectionChanged += (sender, e) => added += e.Action == NotifyCollectionChangedAction.Add ? 1 : 0;
                // Dropping and then restoring network access is the reconnect that triggers the
                // reload.
                Connectivity.SetNetworkAccess(NetworkAccess.None);
                Connectivity.SetNetworkAccess(NetworkAccess.Internet);
            });

            // One Add and one listed profile mean the reload replaced the profiles instead of
            // appending a second copy.
            await session.WaitFor(() => added == 1);
            Assert.Single(await session.OnMain(() => model.Profiles.ToList()));
        }

        [Fact]
        public async Task NoCustomerWrongPasswordAndOldVersionEachShowTheirAlertAndStayOnLogin()
        {
            await using var session = await AppSession.StartAsync();
            // First case, a wrong password: the server answers with its validation message in
            // field:message form.
            var model = await session.LoginAsync("mmuster", "falsch");
            await session.WaitFor(() => session.Alerts.Count == 1);
            Assert.Equal(("Validation Fehler", "Password:Benutzername / Passwort falsch"), session.Alerts[0]);

            await session.OnMain(() =>
            {
                // Second case, no customer chosen: the app refuses before any request, which adds
                // the second alert.
                model.SelectedCustomer = null;
                model.AnmeldeCommand.Execute(null);
            });
            await session.WaitFor(() => session.Alerts.Count == 2);
            Assert.Equal(("Info", "Bitte wählen Sie eine Option aus."), session.Alerts[1]);

            // Third case, a user whose app version the server refuses; only the word "veraltet" in
            // the message is checked.
            await session.LoginAsync("aalt", "alt5");
            await session.WaitFor(() => session.Alerts.Count == 3);
            Assert.Contains("veraltet", session.Alerts[2].Message);
            // None of the three failures leaves the Login page.
            Assert.IsType<Login>(await session.OnMain(() => session.MainPage));
        }

        [Fact]
        public async Task OfflineLoginShowsTheConnectionViewWhoseRetryLogsIn()
        {
            await using var session = await AppSession.StartAsync();
            var model = await session.LoginAsync("mmuster", "muster1");
            await session.OnMain(() =>
            {
                // Access is removed before the command runs, so the attempt finds no connection
                // and shows the ConnectionView grid on the same page.
                Connectivity.SetNetworkAccess(NetworkAccess.None);
                model.AnmeldeCommand.Execute(null);
            });
            await session.WaitFor(() => model.IsNoConnection && ((Login)session.MainPage).FindByName<Grid>("ConnectionView").IsVisible);

            await session.OnMain(() =>
            {
                // Access is restored before the retry command runs, so the retry completes the
                // same login.
                Connectivity.SetNetworkAccess(NetworkAccess.Internet);
                model.OnMoreTryCommand.Execute(null);
            });
            await session.WaitFor(() => session.MainPage as MainMenu);
            Assert.Empty(session.Alerts);
        }
    }
}
