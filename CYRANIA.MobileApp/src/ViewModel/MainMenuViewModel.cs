/*
 * An empty view model that adds nothing to BaseViewModel.
 */
namespace CYRANIA.MobileApp.ViewModel
{
    public class MainMenuViewModel : BaseViewModel
    {
        #region Constructor
        public MainMenuViewModel()
        {

        }
        #endregion
    }
}
