/*
 * Subclasses ListView with an empty constructor and adds no members.
 */
using Xamarin.Forms;

namespace CYRANIA.MobileApp.Utilities
{
    public class NonSelectableListView : ListView
    {
        public NonSelectableListView()
        {

        }
    }
}
