/*
 * Chooses the start page when the app launches. Without internet it shows the connection page.
 * Otherwise it looks for a stored profile: with none, it opens an empty login page; with one, it
 * logs in directly. The direct login loads the profile's user name, key and URL into shared App
 * and Constante fields, calls the login service and stores the returned person id. It then sends
 * the device info and checks the controlling-hours state, which leads either to LockView or to
 * MainMenu. Every page change replaces Application.Current.MainPage.
 */
using CYRANIA.MobileApp.Model;
using CYRANIA.MobileApp.Utilities;
using CYRANIA.MobileApp.View;
using CYRANIA.MobileApp.ViewModel;
using CYRANIA.Shared;
using CYRANIA.Shared.Model;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace CYRANIA.MobileApp.Heper
{
    public class ProfileLoginHelper : BaseViewModel
    {
        /// <summary>
        /// Written only by CheckIsProfileAvailable, and DirectLogin reads it without a null check.
        /// DirectLogin must therefore run only after that method returned true.
        /// </summary>
        private ProfileModel _profileModel;

        public async Task Init()
        {
            // Without internet the local profile lookup is skipped entirely.
            if (NetworkAccess.Internet != Connectivity.NetworkAccess)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    Application.Current.MainPage = new ConnectionPage();
                });
            }
            else if (await CheckIsProfileAvailable())
                DirectLogin();
            else
            {
                //kein Profile gefunden

                Device.BeginInvokeOnMainThread(() =>
                {
                    Application.Current.MainPage = new Login(null);
                });
            
            }

            
        }
        /// <summary>
        /// Caches the profile from the database query in _profileModel and returns true. A null
        /// result leaves the field untouched and returns false.
        /// </summary>
        async Task<bool> CheckIsProfileAvailable()
        {
            ProfileModel profileModel = await App.Database.GetFirstPersonModelWhereIsLogOn();
            if (profileModel != null)
            {
                _profileModel = profileModel;
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Declared async void, so Init returns before this login flow finishes. Any exception is
        /// caught here and sends the user back to an empty login page.
        /// </summary>
        async void DirectLogin()
        {

            try
            {
                // The profile's credentials and URL are copied into the shared App and Constante
                // fields before the first service call.
                Constante.UserName = _profileModel.Username;
                App.Pwd = _profileModel.Key;
                App.Url = _profileModel.CustomerUrl;
                var response = await Service.GetLogin(_profileModel.Username, _profileModel.Key,App.Version);
                var loginResult = await HandleResponseServiceApi(response);
                // When Item1 of the handled response is set, the flow stops and the login page
                // opens with this stored profile instead of the main menu.
                if (loginResult.Item1)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        Application.Current.MainPage = new Login(_profileModel);
                    });
                    return;
                }
                // On success Item2 holds the person id. If it is not a boxed int, the cast throws
                // and the catch block takes over.
                App.PerId = (int)loginResult.Item2;
                var perMobileInfo = new PerMobileInfo()
                {
                    DeviceVersion = DependencyService.Get<Interfaces.ICurrentDeviceInfo>().GetDeviceInfo(),
                };
                await Service.UpdatePerMobileInfo(App.PerId, App.Pwd, perMobileInfo);
                #region check ist per hoursCritical;
                response = await Service.IsPerControllingHoursCritical(App.PerId, App.Pwd);
                var resultWebService = await HandleResponseServiceApi(response);
                // ist fehler aufgetreten
                if (resultWebService.Item1)
                    return;
                // The is-true pattern matches only a boxed true. A false or null result falls
                // through to the main menu.
                if(resultWebService.Item2 is true)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        Application.Current.MainPage = new LockView();
                    });
                    return;
                }
                #endregion
                Application.Current.MainPage = new MainMenu();

            }
            catch(Exception ex)
            {
                // The alert is started but not awaited. The inner post queues the switch to an
                // empty login page behind it on the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    Application.Current.MainPage.DisplayAlert("Technisches Problem", ex.Message, null, "OK");
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        Application.Current.MainPage = new Login(null);
                    });
                });
                
            }
            
           
        }
    }
}
