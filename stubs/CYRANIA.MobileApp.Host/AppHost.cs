// Stand-in for the Android head (CYRANIA.MobileApp.Droid), which cannot be built here: starts
// Xamarin.Forms on this machine without a screen and runs the app, as the head's activity does.
// Alerts are answered with their accept button.
using System;
using System.Collections.Generic;
using System.Threading;
using CYRANIA.MobileApp.Repo;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace CYRANIA.MobileApp.Host
{
    public class AppHost
    {
        private static readonly object Gate = new object();

        private static readonly List<(string Title, string Message)> AlertList = new List<(string, string)>();

        private static readonly List<Exception> ErrorList = new List<Exception>();

        private static bool _initialized;

        private static AppHost _running;

        private AppHost(App app, MainThread mainThread)
        {
            App = app;
            MainThread = mainThread;
        }

        public App App { get; }

        /// <summary>
        /// The app's main thread: read and change its pages there.
        /// </summary>
        public MainThread MainThread { get; }

        /// <summary>
        /// The alerts shown so far (title, message), oldest first.
        /// </summary>
        public static IReadOnlyList<(string Title, string Message)> Alerts
        {
            get { lock (Gate) return AlertList.ToArray(); }
        }

        /// <summary>
        /// Exceptions that reached the main thread's loop (on a phone each would end the app).
        /// </summary>
        public static IReadOnlyList<Exception> Errors
        {
            get { lock (Gate) return ErrorList.ToArray(); }
        }

        public static void Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("usage: CYRANIA.MobileApp.Host <customer list URL of the web API>");
                Environment.Exit(2);
            }

            Start(args[0]);
            // Runs until the process is stopped.
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Points the app at the web API, creates a new App on a new main thread, shows its pages
        /// and sends it the start. One app runs at a time: the one running before is stopped.
        /// Xamarin.Forms is set up on the first call only.
        /// </summary>
        public static AppHost Start(string customerUri)
        {
            _running?.Stop();
            var mainThread = MainThread.Start();
            return _running = mainThread.InvokeAsync(() =>
            {
                InitOnce();
                // A new app starts without popups.
                while (PopupNavigation.Instance.PopupStack.Count > 0)
                    PopupNavigation.Instance.PopAsync(false);

                RepoUri.CustomerUri = customerUri;
                var app = new App();
                new Screen(app, mainThread);
                app.SendStart();
                return new AppHost(app, mainThread);
            }).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Ends the app, as ending its process would: its main thread runs nothing more.
        /// </summary>
        public void Stop()
        {
            MainThread.Stop();
        }

        public static void ClearAlerts()
        {
            lock (Gate) AlertList.Clear();
        }

        internal static void ReportError(Exception ex)
        {
            Console.WriteLine("Unhandled exception on the main thread: " + ex);
            lock (Gate) ErrorList.Add(ex);
        }

        private static void InitOnce()
        {
            if (_initialized)
                return;

            _initialized = true;
            Device.PlatformServices = new PlatformServices();
            Device.Info = new PhoneDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(AppHost), Page.AlertSignalName, OnAlert);
        }

        private static void OnAlert(Page page, AlertArguments alert)
        {
            Console.WriteLine($"Alert: {alert.Title}: {alert.Message} [{alert.Accept ?? alert.Cancel}]");
            lock (Gate) AlertList.Add((alert.Title, alert.Message));
            // The user taps the accept button, or the only one there is.
            MainThread.Current.Post(() => alert.SetResult(alert.Accept != null));
        }
    }
}
