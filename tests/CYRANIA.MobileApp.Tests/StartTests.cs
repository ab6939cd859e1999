/*
 * Covers the page the app settles on after launch, depending on network access and on any profile
 * saved before start. Prepare and StartAppAsync separate setup from launch, so the offline state
 * or the saved profile is in place when the start logic first runs. StartAsync does both for a
 * plain start. Each test waits on session.MainPage for the expected page.
 */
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
    /// The start, from LoadingPage to the page ProfileLoginHelper chooses.
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// The customers the server lists, in its order; Login must show them in the same order.
        /// </summary>
        private static readonly string[] Customers = { "Muster Bau AG", "Beispiel Holzbau GmbH" };

        [Fact]
        public async Task WithoutProfileStartEndsOnLoginWithTheCustomers()
        {
            await using var session = await AppSession.StartAsync();

            var customers = await session.WaitFor(() => session.MainPage is Login login && login.BindingContext is LoginViewModel model && model.Customers.Count > 0 ? model.Customers.Select(c => c.Customer).ToArray() : null);

            Assert.Equal(Customers, customers);
            Assert.Empty(session.Alerts);
        }

        [Fact]
        public async Task OfflineStartShowsConnectionPageWhoseRetryOnlineLeadsToLogin()
        {
            await using var session = AppSession.Prepare();
            // Access is removed before launch, so the very first check sends the app to
            // ConnectionPage.
            Connectivity.SetNetworkAccess(NetworkAccess.None);
            await session.StartAppAsync();

            var connectionPage = await session.WaitFor(() => session.MainPage as ConnectionPage);
            await session.OnMain(() =>
            {
                // Access is restored before the retry command runs, so the retry finds the network
                // and moves on to Login with the full customer list.
                Connectivity.SetNetworkAccess(NetworkAccess.Internet);
                ((ConnectionPageViewModel)connectionPage.BindingContext).OnMoreTryCommand.Execute(null);
            });

            await session.WaitFor(() => session.MainPage is Login login && ((LoginViewModel)login.BindingContext).Customers.Count == Customers.Length);
        }

        [Theory]
        [InlineData(1, "mmuster", "muster1", typeof(MainMenu))]
        [InlineData(2, "lluecke", "luecke2", typeof(LockView))]
        public async Task SavedLoggedOnProfileLogsOnByItself(int perId, string userName, string password, System.Type startPage)
        {
            await using var session = AppSession.Prepare();
            await session.SaveProfileAsync(perId, userName, password);
            await session.StartAppAsync();

            await session.WaitFor(() => startPage.IsInstanceOfType(session.MainPage));

            // App.PerId names the person the automatic login logged on.
            Assert.Equal(perId, App.PerId);
            Assert.Empty(session.Alerts);
        }

        [Fact]
        public async Task SavedProfileWhoseLoginFailsOpensLoginPrefilled()
        {
            await using var session = AppSession.Prepare();
            // The saved password is wrong, so the automatic login fails. Login then opens with the
            // saved user name and customer filled in and the server's error shown.
            await session.SaveProfileAsync(1, "mmuster", "altes-passwort");
            await session.StartAppAsync();

            var model = await session.WaitFor(() => session.MainPage is Login login && login.BindingContext is LoginViewModel m && m.SelectedCustomer != null ? m : null);

            Assert.Equal("mmuster", model.UserName);
            Assert.Equal("Muster Bau AG", model.SelectedCustomer.Customer);
            Assert.Contains(session.Alerts, alert => alert.Message.Contains("Passwort falsch"));
        }
    }
}
