/*
 * Gives the stock Xamarin.Forms Entry a distinct type without adding behaviour.
 */
using Xamarin.Forms;

namespace CYRANIA.MobileApp.Renderer
{
    public class MyEntry : Entry
    {
        public MyEntry()
        {

        }
    }
}
