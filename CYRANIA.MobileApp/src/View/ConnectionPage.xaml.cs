/*
 * Code-behind that builds a compiled XAML page and hands it its own view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CYRANIA.MobileApp.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConnectionPage : ContentPage
    {
        public ConnectionPage()
        {
            InitializeComponent();
            // Every new page instance gets a fresh view model, set after its layout is built.
            BindingContext = new ViewModel.ConnectionPageViewModel();
        }
    }
}
