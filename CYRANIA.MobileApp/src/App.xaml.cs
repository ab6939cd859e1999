/*
 * Sets up app-wide static state: the constructor creates the UI event hub, registers the service
 * repository with DependencyService and shows a loading page, then OnStart creates the login
 * helper and awaits its setup.
 */
using System;
using CYRANIA.MobileApp.Heper;
using CYRANIA.MobileApp.Repo;
using CYRANIA.MobileApp.Utilities;
using CYRANIA.MobileApp.View;
using Xamarin.Forms;

namespace CYRANIA.MobileApp
{
    public partial class App : Application
    {
        static LocalRepository _database;
        public static UiEvents UiEvents;
        public static ProfileLoginHelper ProfileLoginHelper;

        // Create the database connection as a singleton.
        public static LocalRepository Database
        {
            get
            {
                // The repository is built on the first read only, at a file in local application
                // data, and every later read returns that same instance.
                if (_database == null)
                {
                    _database = new LocalRepository(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Notes.db3"));
                }
                return _database;
            }
        }

        public static int PerId { set; get; }
        public static string Pwd { set; get; }

        public static string Version { set; get; }

        public static string Url { set; get; }


        public App()
        {
            InitializeComponent();
            UiEvents = new UiEvents();

            DependencyService.Register<CyraniaServiceRepo>();
            Version = "2.1.0.0";
            // The loading page stays shown while OnStart is still awaiting the login helper's
            // setup.
            MainPage = new LoadingPage();
        }

        protected override async void OnStart()
        {
            // ProfileLoginHelper is null until this line runs, so code that reads it earlier gets
            // null.
            ProfileLoginHelper = new ProfileLoginHelper();
            await ProfileLoginHelper.Init();
        }
    }
}
