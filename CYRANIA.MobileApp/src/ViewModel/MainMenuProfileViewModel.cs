/*
 * Backs the profile page. The constructor wires two commands and sets the title from
 * Constante.UserName. A password change checks the three input fields against each other and
 * against App.Pwd, then calls Service.SetPwd. Only when the service confirms the change is the new
 * password written to App.Database and App.Pwd. Log-off clears the stored profile, resets
 * App.PerId and App.Pwd, removes every page above the navigation root and shows the login page.
 */
using Xamarin.Forms;
using System.Windows.Input;
using System;
using CYRANIA.MobileApp.Utilities;
using System.Linq;

namespace CYRANIA.MobileApp.ViewModel
{
    public class MainMenuProfileViewModel : BaseViewModel
    {
        #region Commands
        public ICommand LogOffCommand { get; set; }
        public ICommand PasswordChangeCommand { get; set; }
        #endregion

        #region Constructor
        public MainMenuProfileViewModel()
        {
             InitCommands();

            // Title is set once here, and its auto-property raises no change notification.
            Title = Constante.UserName;
        }
        #endregion

        #region Properties
        public string Title { get; set; }
        public string PasswordOld { get; set; }
        public string PasswordNew { get; set; }
        public string PasswordNewRepeted { get; set; }
        #endregion

        #region Methodes
        private void InitCommands()
        {
            LogOffCommand = new Command(ExecuteLogOffCommand);
            PasswordChangeCommand = new Command(ExecutePasswordChangeCommand);
        }

        /// <summary>
        /// The checks run in a fixed order: empty fields, then a wrong current password, then a
        /// mismatched repeat. Each failure shows an alert and stops, so the service is called only
        /// when all three pass. Any exception, including one from the service or the database, is
        /// caught below and shown as an error alert.
        /// </summary>
        private async void ExecutePasswordChangeCommand()
        {
            try
            {
                if (string.IsNullOrEmpty(PasswordOld) || string.IsNullOrEmpty(PasswordNew) || string.IsNullOrEmpty(PasswordNewRepeted))
                {
                    await Application.Current.MainPage.DisplayAlert("Info", "Bitte alle Felder ausfüllen.", null, "OK");
                    return;
                }

                if (PasswordOld != App.Pwd)
                {
                    await Application.Current.MainPage.DisplayAlert("Info", "Aktuelles Passwort wurde falsch eingegeben.", null, "OK");
                    return;
                }

                if (PasswordNew != PasswordNewRepeted)
                {
                    await Application.Current.MainPage.DisplayAlert("Info", "Wiederholtes neues Passwort stimmt nicht überein.", null, "OK");
                    return;
                }

                var resp = await Service.SetPwd(App.PerId, PasswordOld, PasswordNew);

                // When isError is true, this method returns without an alert of its own. Any
                // message is left to HandleResponseServiceApi.
                var (isError, isChanged) = await HandleResponseServiceApi(resp, null);

                if (isError)
                    return;

                // If isChanged is null while isError is false, the cast throws
                // InvalidOperationException, and the catch block shows that as an error alert.
                if ((bool)isChanged)
                {
                    // The database is updated before memory. If UpdateProfileKey throws, App.Pwd
                    // keeps the old password and the success alert is skipped.
                    await App.Database.UpdateProfileKey(App.PerId, PasswordNew);
                    App.Pwd = PasswordNew;
                    await Application.Current.MainPage.DisplayAlert("Info", "Das Passwort wurde erfolgreich geändert.", null, "OK");
                }
                else
                    await Application.Current.MainPage.DisplayAlert("Info", "Das Passwort konnte nicht geändert.", null, "OK");
            }
            catch (Exception exc)
            {
                await Application.Current.MainPage.DisplayAlert("Fehler", exc.Message, null, "OK");
            }
        }

        private async void ExecuteLogOffCommand()
        {
            await App.Database.SetProfileOnLogOff();

            // Clears the in-memory identity and password that the password-change command compares
            // against and sends to the service.
            App.PerId = 0;
            App.Pwd = "";

            var navigationStack = Application.Current.MainPage.Navigation.NavigationStack;

            // ToList copies the stack first, because RemovePage changes the collection while the
            // loop runs. The root page cannot be removed, so it is skipped.
            foreach (var view in navigationStack.Skip(1).ToList())
            {
                Application.Current.MainPage.Navigation.RemovePage(view);
            }

            // The replacement of MainPage is posted to the main thread, after the stack above the
            // root has been emptied.
            Device.BeginInvokeOnMainThread(() => Application.Current.MainPage = new View.Login(null));
        }
        #endregion
    }
}
