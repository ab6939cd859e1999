/*
 * Drives the account page end to end: it logs on, opens the page from the main menu, and checks
 * three things. First, a password change with a mismatched repeat is refused. Next, a valid change
 * updates both the server's person record and the locally stored logged-on profile. Finally,
 * logging off brings back the login page.
 */
using System.Linq;
using System.Threading.Tasks;
using CYRANIA.MobileApp.View;
using CYRANIA.MobileApp.ViewModel;
using CYRANIA.WebApi;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace CYRANIA.MobileApp.Tests
{
    /// <summary>
    /// The account page (password change, log off) from the menu's "Konto verwalten".
    /// </summary>
    public class AccountTests
    {
        [Fact]
        public async Task PasswordChangeChecksItsFieldsThenChangesServerAndProfileAndLogOffShowsLogin()
        {
            await using var session = await AppSession.StartAsync();
            // The login is made with remember set, which is the case the local database checks at
            // the end of the test are written for.
            await session.LoginAsync("mmuster", "muster1", remember: true);
            var page = await MainMenuTests.Choose<MainMenuProfile>(session, "Konto verwalten");
            var model = (MainMenuProfileViewModel)page.BindingContext;
            Assert.Equal("mmuster", model.Title);

            await session.OnMain(() =>
            {
                model.PasswordOld = "muster1";
                model.PasswordNew = "neu-1";
                // The repeated password differs from the new one, so this first run of the command
                // must stop at the field check with exactly one alert and no change on the server.
                model.PasswordNewRepeted = "neu-2";
                model.PasswordChangeCommand.Execute(null);
            });
            await session.WaitFor(() => session.Alerts.Count == 1);
            Assert.Equal("Wiederholtes neues Passwort stimmt nicht überein.", session.Alerts[0].Message);

            await session.OnMain(() =>
            {
                model.PasswordNewRepeted = "neu-1";
                model.PasswordChangeCommand.Execute(null);
            });
            await session.WaitFor(() => session.Alerts.Count == 2);
            Assert.Equal("Das Passwort wurde erfolgreich geändert.", session.Alerts[1].Message);
            // The new password is checked on both sides: the server's person with PerId 1 and the
            // Key of the local profile marked as logged on.
            Assert.Equal("neu-1", session.WebApi.Services.GetRequiredService<CyraniaData>().File.Personen.Single(p => p.PerId == 1).Password);
            Assert.Equal("neu-1", (await App.Database.GetFirstPersonModelWhereIsLogOn()).Key);

            await session.OnMain(() => model.LogOffCommand.Execute(null));
            await session.WaitFor(() => session.MainPage as Login);
            // After log off no profile counts as logged on, yet exactly one row is still stored,
            // so log off clears the logged-on mark rather than deleting the row.
            Assert.Null(await App.Database.GetFirstPersonModelWhereIsLogOn());
            Assert.Single(await App.Database.GetAll());
        }
    }
}
