/*
 * Declares a view model whose only member, InitCommands, has an empty body.
 */
namespace CYRANIA.MobileApp.ViewModel
{
    public class GroupItemDetailViewModel : BaseViewModel
    {
        private void InitCommands()
        {
        }
    }
}
