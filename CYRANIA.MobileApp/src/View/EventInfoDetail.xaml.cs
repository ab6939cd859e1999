/*
 * Code-behind whose constructor just builds the compiled XAML layout for this event detail page.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CYRANIA.MobileApp.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventInfoDetail : ContentPage
    {
        public EventInfoDetail()
        {
            InitializeComponent();
        }
    }
}
