/*
 * Offers the connection page a retry command, which calls Init on the app's shared
 * ProfileLoginHelper.
 */
namespace CYRANIA.MobileApp.ViewModel
{
    using System.Windows.Input;
    using CYRANIA.MobileApp.Utilities;
    using CYRANIA.MobileApp.View;
    using CYRANIA.Shared.Model;
    using Xamarin.Forms;

    public class ConnectionPageViewModel : BaseViewModel
    {
        /// <summary>
        /// The expression body builds a new Command on every read of this property.
        /// </summary>
        public ICommand OnMoreTryCommand => new Command(OnMoreTryWithConnection);

        private void OnMoreTryWithConnection()
        {
            App.ProfileLoginHelper.Init();
        }
    }
}
