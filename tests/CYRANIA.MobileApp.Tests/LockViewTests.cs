/*
 * Logs in through AppSession against the in-process web API and checks that a critical hours state
 * puts LockView in place of the main page. One test reaches that state at login, the other removes
 * the user's bookings on the server once the overview has loaded. Each test ends by waiting for
 * LockView, and no assertion compares its content.
 */
using System;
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
    /// LockView when the hours check turns critical (at automatic login, see StartTests).
    /// </summary>
    public class LockViewTests
    {
        [Fact]
        public async Task LoginWithMissingHoursShowsLockView()
        {
            await using var session = await AppSession.StartAsync();
            await session.LoginAsync("lluecke", "luecke2");

            await session.WaitFor(() => session.MainPage as LockView);
            Assert.Empty(session.Alerts);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public async Task HoursTurningCriticalLockTheAppWhenTheMenuOpensOrADayGetsANewBooking(bool openMenu)
        {
            await using var session = await AppSession.StartAsync();
            await session.LoginAsync("mmuster", "muster1");
            // The lambda stays null until the overview holds all fifteen weeks, so the bookings
            // are removed only after the first hours check has passed and the overview exists.
            var weeks = await session.WaitFor(() => session.DetailTop is MainMenuWorkerInputs page && page.BindingContext is WorkerInputsViewModel model && model.WorkerModelItemSource.Count == 15 ? model : null);
            // Removing every booking of PerId 1 on the server is what turns the next hours check
            // critical, and the app only sees it at its next trigger.
            session.WebApi.Services.GetRequiredService<CyraniaData>().Bookings.RemoveAll(b => b.PerId == 1);

            await session.OnMain(() =>
            {
                // The two triggers under test are opening the flyout and running today's add
                // command, which is the first day dated today across the weeks.
                if (openMenu)
                    ((MainMenu)session.MainPage).IsPresented = true;
                else
                    weeks.WorkerModelItemSource.SelectMany(w => w.GroupsItemSource).First(g => g.Date == DateTime.Today).AddWorkerItemCommand.Execute(null);
            });

            await session.WaitFor(() => session.MainPage as LockView);
        }
    }
}
