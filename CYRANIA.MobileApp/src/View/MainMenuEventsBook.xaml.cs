/*
 * Code-behind page that loads its compiled XAML layout and binds it to a new
 * MainMenuEventsBookViewModel.
 */
using CYRANIA.MobileApp.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CYRANIA.MobileApp.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainMenuEventsBook : ContentPage
    {
        public MainMenuEventsBook()
        {
            InitializeComponent();
            // Each page instance creates its own view model, so state is not shared between pages.
            BindingContext = new MainMenuEventsBookViewModel();
        }
    }
}
