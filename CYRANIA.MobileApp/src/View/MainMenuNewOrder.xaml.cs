/*
 * Builds a compiled XAML page and binds it to a new order view model that receives the page's
 * navigation.
 */
using CYRANIA.MobileApp.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CYRANIA.MobileApp.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainMenuNewOrder : ContentPage
    {
        public MainMenuNewOrder()
        {
            InitializeComponent();
            // The binding context is inherited by the child elements that InitializeComponent just
            // created.
            BindingContext = new NewOrderViewModel(Navigation);
        }
    }
}
