using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using CYRANIA.MobileApp.Host;
using CYRANIA.MobileApp.Model;
using CYRANIA.MobileApp.View;
using CYRANIA.MobileApp.ViewModel;
using CYRANIA.WebApi;
using Microsoft.AspNetCore.Builder;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace CYRANIA.MobileApp.Tests
{
    /// <summary>
    /// One run of the app for a test: the web API stand-in on a loopback port of its own (fresh
    /// data), a fresh local data folder (profile store, files), online, and the host stand-in with
    /// a new App. The app's pages and view models live on the host's main thread: read and change
    /// them there, through OnMain and WaitFor.
    /// </summary>
    public sealed class AppSession : IAsyncDisposable
    {
        public static readonly TimeSpan Timeout = TimeSpan.FromSeconds(5);

        private readonly string _dataHome;

        private AppSession(WebApplication webApi, string dataHome)
        {
            WebApi = webApi;
            _dataHome = dataHome;
            Url = webApi.Urls.First().TrimEnd('/') + "/";
        }

        /// <summary>
        /// The web API stand-in; its state is WebApi.Services.GetRequiredService&lt;CyraniaData&gt;().
        /// </summary>
        public WebApplication WebApi { get; }

        /// <summary>
        /// The web API's address, which is also every customer's Url.
        /// </summary>
        public string Url { get; }

        /// <summary>
        /// The host stand-in running the app (its App, its MainThread).
        /// </summary>
        public AppHost Host { get; private set; }

        // Read these on the main thread (inside OnMain or WaitFor).
        public Page MainPage => Application.Current.MainPage;

        public Page Detail => (MainPage as FlyoutPage)?.Detail;

        /// <summary>
        /// The page on top of the detail NavigationPage (or the detail page itself).
        /// </summary>
        public Page DetailTop => (Detail as NavigationPage)?.CurrentPage ?? Detail;

        public IReadOnlyList<PopupPage> Popups => PopupNavigation.Instance.PopupStack;

        /// <summary>
        /// The alerts shown since the session started (title, message); each was answered with its
        /// accept button.
        /// </summary>
        public IReadOnlyList<(string Title, string Message)> Alerts => AppHost.Alerts;

        /// <summary>
        /// Starts the web API and the app (no saved profile, online).
        /// </summary>
        public static async Task<AppSession> StartAsync()
        {
            var session = Prepare();
            await session.StartAppAsync();
            return session;
        }

        /// <summary>
        /// Starts the web API on a fresh local data folder, online, without the app: save profiles
        /// or go offline, then StartAppAsync.
        /// </summary>
        public static AppSession Prepare()
        {
            var dataHome = Path.Combine(Path.GetTempPath(), "cyrania-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dataHome);
            // LocalApplicationData on Linux; App.Database is created anew from it on first use.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
            typeof(App).GetField("_database", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Connectivity.SetNetworkAccess(NetworkAccess.Internet);
            AppHost.ClearAlerts();
            return new AppSession(CyraniaWebApi.Start("http://127.0.0.1:0"), dataHome);
        }

        /// <summary>
        /// Stores a profile as the Login page's "Merken" does: logged on, for the first customer.
        /// </summary>
        public Task SaveProfileAsync(int perId, string userName, string password)
        {
            return App.Database.AddOrUpdateProfileModel(new ProfileModel
            {
                PerId = perId,
                Username = userName,
                Key = password,
                IsLogOn = true,
                CustomerName = "Muster Bau AG",
                CustomerUrl = Url,
            });
        }

        public Task StartAppAsync()
        {
            return Task.Run(() => Host = AppHost.Start(Url));
        }

        public Task OnMain(Action action)
        {
            return Host.MainThread.InvokeAsync(() =>
            {
                action();
                return true;
            });
        }

        public Task<T> OnMain<T>(Func<T> function)
        {
            return Host.MainThread.InvokeAsync(function);
        }

        /// <summary>
        /// Runs the probe on the main thread until it gives a value other than null or false, and
        /// returns it; fails after Timeout with what the app shows.
        /// </summary>
        public async Task<T> WaitFor<T>(Func<T> probe)
        {
            var until = DateTime.UtcNow + Timeout;
            Exception last = null;
            while (true)
            {
                try
                {
                    var value = await OnMain(probe);
                    if (!EqualityComparer<T>.Default.Equals(value, default))
                        return value;
                }
                catch (Exception ex)
                {
                    last = ex;
                }

                if (DateTime.UtcNow > until)
                {
                    var shown = await OnMain(() => $"main page {MainPage?.GetType().Name}, detail top {DetailTop?.GetType().Name}");
                    var alerts = string.Join("; ", Alerts.Select(a => a.Title + ": " + a.Message));
                    var errors = string.Join("; ", AppHost.Errors.Select(e => e.Message));
                    throw new TimeoutException($"Waited in vain: {shown}; alerts: {alerts}; errors: {errors}", last);
                }

                await Task.Delay(10);
            }
        }

        /// <summary>
        /// Waits for the Login page with its customers, fills in the fields as a user would (first
        /// customer) and taps "Anmelden". Wait for the outcome, e.g. WaitFor(() => MainPage as MainMenu).
        /// </summary>
        public async Task<LoginViewModel> LoginAsync(string userName, string password, bool remember = false)
        {
            var viewModel = await WaitFor(() => MainPage is Login login && login.BindingContext is LoginViewModel model && model.Customers.Count > 0 ? model : null);
            await OnMain(() =>
            {
                viewModel.UserName = userName;
                viewModel.Password = password;
                viewModel.SelectedCustomer = viewModel.Customers[0];
                viewModel.RemeberProfileData = remember;
                viewModel.AnmeldeCommand.Execute(null);
            });
            return viewModel;
        }

        public void ClearAlerts()
        {
            AppHost.ClearAlerts();
        }

        /// <summary>
        /// Stops the app (what it still has under way is dropped, as when its process ends) and
        /// the web API, goes online again and deletes the local data folder.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            Host?.Stop();
            Connectivity.SetNetworkAccess(NetworkAccess.Internet);
            await WebApi.DisposeAsync();
            Directory.Delete(_dataHome, true);
        }
    }
}
