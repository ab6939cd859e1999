/*
 * Code-behind for a compiled XAML page whose constructor only builds the layout its XAML defines.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace CYRANIA.MobileApp.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventConfirmationDetail : ContentPage
    {
        public EventConfirmationDetail()
        {
            InitializeComponent();
        }
    }
}
