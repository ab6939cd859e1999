// Stand-in for the Rg.Plugins.Popup package, which is not served here: a page shown above the
// current page through PopupNavigation.
using Rg.Plugins.Popup.Animations;
using Xamarin.Forms;

namespace Rg.Plugins.Popup.Pages
{
    public class PopupPage : ContentPage
    {
        // How a renderer would bring the popup in and out; nothing is rendered here.
        public ScaleAnimation Animation { get; set; }
    }
}
