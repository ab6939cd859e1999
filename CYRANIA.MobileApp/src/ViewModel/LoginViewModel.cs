/*
 * Drives the login screen: it loads the customer list from the service and the saved profiles from
 * the local database, lets a saved profile fill the form, and logs in against the chosen
 * customer's server. The constructor subscribes to connectivity changes and either flags no
 * connection or starts StartAppAsync; a regained connection runs StartAppAsync again.
 * ExecuteAnmelden checks the selection and the network, calls the login, saves or deletes the
 * profile as RemeberProfileData says, stores the session in App and Constante, then replaces the
 * main page with LockView or MainMenu depending on a further service check.
 */
namespace CYRANIA.MobileApp.ViewModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using CYRANIA.MobileApp.Interfaces;
    using CYRANIA.MobileApp.Model;
    using CYRANIA.MobileApp.Utilities;
    using CYRANIA.MobileApp.View;
    using CYRANIA.Shared.Model;
    using Xamarin.Essentials;
    using Xamarin.Forms;

    public class LoginViewModel : BaseViewModel
    {
        private CustomerData _selectedCustomer;

        private ObservableCollection<ProfileModel> _profiles;

        private ProfileModel _profileSelected;

        private string _userName;

        private string _password;

        private ObservableCollection<CustomerData> _customers;

        /// <summary>
        /// Also set to true whenever a saved profile is picked through ProfileSelected.
        /// </summary>
        private bool _remeberProfileData;

        private bool _isLoading;

        /// <summary>
        /// Set by the constructor, by connectivity events and by ExecuteAnmelden when offline;
        /// cleared by a retry or a regained connection.
        /// </summary>
        private bool _isNoConnection;

        public ICommand AnmeldeCommand { get; set; }

        /// <summary>
        /// The expression body builds a new Command on every read of this property.
        /// </summary>
        public ICommand OnMoreTryCommand => new Command(this.OnMoreTryWithConnection);

        private void InitCommands()
        {
            this.AnmeldeCommand = new Command(this.ExecuteAnmelden);
        }

        private void OnMoreTryWithConnection()
        {
            // All three must be non-null; empty strings still pass. With a field missing, the
            // retry only hides the no-connection state.
            if (this.UserName != null && this.Password != null && (this.SelectedCustomer != null))
            {
                this.IsNoConnection = false;
                this.ExecuteAnmelden();
            }
            else
            {
                this.IsNoConnection = false;
            }
        }

        private async void ExecuteAnmelden()
        {
            try
            {
                // Checked before the network, so the prompt appears even when offline.
                if (this.SelectedCustomer == null)
                {
                    await Application.Current.MainPage.DisplayAlert("Info", "Bitte wählen Sie eine Option aus.", null, "OK");

                    return;
                }

                // Offline: the no-connection state is shown instead of an alert, and
                // OnMoreTryCommand can retry.
                if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                {
                    this.IsNoConnection = true;
                    return;
                }

                this.IsLoading = true;
                // The Url is set before login so that the login request goes to the chosen
                // customer's server.
                // Kept for after the awaits: a reload of the customer list (on a connectivity
                // change) clears the picker's selection meanwhile.
                var customer = this.SelectedCustomer;
                App.Url = customer.Url;

                var devicePersonInformation = new PerMobileInfo();
                devicePersonInformation.DeviceVersion = DependencyService.Get<ICurrentDeviceInfo>().GetDeviceInfo();

                var response = await Service.GetLogin(this.UserName, this.Password, App.Version);
                var result = await this.HandleResponseServiceApi(response);
                if (result.Item1)
                {
                    this.IsLoading = false;
                    return;
                }

                // The unboxing cast throws if Item2 is not an int, which ends in the catch alert.
                var perid = (int)result.Item2;

                // A person id of 0 or below keeps the user on this page with no message from this
                // method; loading ends below.
                if (perid > 0)
                {
                    // When remembered, the profile is stored with the password as Key and the
                    // customer's name and Url; otherwise any saved profile for this person id is
                    // removed.
                    if (this.RemeberProfileData)
                    {
                        var profileModel = new ProfileModel() { Username = this.UserName, Key = this.Password, CustomerName = customer.Customer, IsLogOn = true, CustomerUrl = customer.Url, PerId = perid };
                        await App.Database.AddOrUpdateProfileModel(profileModel);
                    }
                    else
                    {
                        await App.Database.DeleteProfileModelPerId(perid);
                    }

                    // The session values must be set before the check below, which sends App.PerId
                    // and App.Pwd.
                    Constante.UserName = this.UserName;
                    App.PerId = perid;
                    App.Pwd = this.Password;
                    App.Url = customer.Url;

                    // Awaited, so IsLoading stays true until the page switch has been posted to
                    // the main thread.
                    await Task.Run(async () =>
                    {
                        var response = await Service.IsPerControllingHoursCritical(App.PerId, App.Pwd);
                        var result = await this.HandleResponseServiceApi(response);
                        // If this check fails, no page switch happens and the user stays on the
                        // login page.
                        if (result.Item1)
                        {
                            return;
                        }

                        if ((bool)result.Item2)
                        {
                            // The whole main page is replaced, so there is no back navigation to
                            // the login page.
                            Device.BeginInvokeOnMainThread(() => { Application.Current.MainPage = new LockView(); });
                        }
                        else
                        {
                            Device.BeginInvokeOnMainThread(() => { Application.Current.MainPage = new MainMenu(); });
                        }
                    });
                }

                this.IsLoading = false;
            }
            catch (Exception ex)
            {
                this.IsLoading = false;
                await Application.Current.MainPage.DisplayAlert("Problem", ex.Message, "OK");
            }
        }

        public LoginViewModel(ProfileModel model = null)
        {
            // The handler stays subscribed for the life of this object; each change back to
            // internet reloads the lists.
            Connectivity.ConnectivityChanged += this.Connectivity_ConnectivityChanged;
            this.CyraniaImageSource = ImageSource.FromResource("CYRANIA.MobileApp.Icons.cyrania.png", typeof(App));

            this.InitCommands();
            this.Customers = new ObservableCollection<CustomerData>();
            this.Profiles = new ObservableCollection<ProfileModel>();

            // Offline at start: nothing is loaded until ConnectivityChanged reports internet
            // again.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                this.IsNoConnection = true;
            }
            else
            {
                // Not awaited; a given model is selected only after both lists have loaded.
                this.StartAppAsync(model);
            }
        }

        private void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            // Any access other than full Internet, for example ConstrainedInternet or Local,
            // counts as no connection.
            if (e.NetworkAccess != NetworkAccess.Internet)
            {
                this.IsNoConnection = true;
            }
            else
            {
                this.IsNoConnection = false;
                // On reconnect the customers and the saved profiles are loaded again. No profile
                // is passed.
                this.StartAppAsync();
            }
        }

        public async void StartAppAsync(ProfileModel model = null)
        {
            try
            {
                this.IsLoading = true;

                // The customer request sends only App.Version; no credentials are needed at this
                // point.
                var result = await this.HandleResponseServiceApi(await Service.GetCustomerData(App.Version));
                // When Item1 is true, this method shows nothing; the old customers stay and the
                // saved profiles are still loaded.
                if (result.Item1 == false)
                {
                    // A reply that is not a customer list keeps the old entries and shows the
                    // alert.
                    if (result.Item2 is System.Collections.Generic.List<CustomerData> customerDatas)
                    {
                        this.Customers.Clear();
                        customerDatas?.ForEach(x =>
                        {
                            this.Customers.Add(x);
                        });
                    }
                    else
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await Application.Current.MainPage.DisplayAlert("Info", "Profils konnten nicht korrekt geladen werden.", null, "OK");
                        });
                    }
                }

                // Loading ends before the database read, so the spinner does not cover the profile
                // load.
                this.IsLoading = false;

                try
                {
                    var profiles = await App.Database.GetAll();
                    // Cleared first, so a reload on reconnect does not add the same entries again.
                    this.Profiles.Clear();
                    foreach (var pers in profiles)
                    {
                        this.Profiles.Add(pers);
                    }

                    // Without a model the method returns here; IsLoading was already reset above.
                    if (model == null)
                    {
                        return;
                    }

                    // The password is cleared on the passed object itself, so selecting it fills
                    // an empty password field and the user must type it again.
                    model.Key = string.Empty;
                    // Must run after the customers are loaded, because the setter looks up
                    // SelectedCustomer in that list.
                    this.ProfileSelected = model;
                }
                catch (Exception)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Application.Current.MainPage.DisplayAlert("Info", "Profils konnten nicht korrekt geladen werden.", null, "OK");
                    });
                    this.IsLoading = false;
                }

                this.IsLoading = false;
            }
            catch (Exception ex)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Application.Current.MainPage.DisplayAlert("Info", ex.Message, null, "OK");
                });
                this.IsLoading = false;
            }
        }

        public ImageSource CyraniaImageSource { get; set; }

        public bool IsLoading
        {
            get { return this._isLoading; }
            set
            {
                this._isLoading = value;
                this.OnPropertyChanged("IsLoading");
            }
        }

        public bool IsNoConnection
        {
            get { return this._isNoConnection; }
            set
            {
                this._isNoConnection = value;
                this.OnPropertyChanged("IsNoConnection");
            }
        }

        public ObservableCollection<ProfileModel> Profiles
        {
            get { return this._profiles; }
            set
            {
                this._profiles = value;
                this.OnPropertyChanged("Profiles");
            }
        }

        /// <summary>
        /// The setter raises no PropertyChanged for itself; the fields it fills raise their own.
        /// </summary>
        public ProfileModel ProfileSelected
        {
            get { return this._profileSelected; }
            set
            {
                this._profileSelected = value;
                // Null only clears the field; the form keeps the values it already has.
                if (value == null)
                {
                    return;
                }

                this.UserName = value.Username;
                this.Password = value.Key;
                // Matched by customer name; with no match SelectedCustomer becomes null and login
                // asks for a choice again.
                this.SelectedCustomer = this.Customers.FirstOrDefault(x => x.Customer == value.CustomerName);
                this.RemeberProfileData = true;
            }
        }

        public string UserName
        {
            get { return this._userName; }
            set
            {
                this._userName = value;
                this.OnPropertyChanged("UserName");
            }
        }

        public string Password
        {
            get { return this._password; }
            set
            {
                this._password = value;
                this.OnPropertyChanged("Password");
            }
        }

        public ObservableCollection<CustomerData> Customers
        {
            get { return this._customers; }
            set
            {
                this._customers = value;
                this.OnPropertyChanged("Customers");
            }
        }

        public CustomerData SelectedCustomer
        {
            get { return this._selectedCustomer; }
            set
            {
                this._selectedCustomer = value;
                this.OnPropertyChanged("SelectedCustomer");
            }
        }

        public bool RemeberProfileData
        {
            get { return this._remeberProfileData; }
            set
            {
                this._remeberProfileData = value;
                this.OnPropertyChanged("RemeberProfileData");
            }
        }
    }
}
