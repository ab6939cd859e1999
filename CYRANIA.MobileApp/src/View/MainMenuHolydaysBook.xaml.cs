/*
 * Page that loads its compiled XAML layout and binds it to a new HolydaysBookViewModel.
 */
using CYRANIA.MobileApp.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CYRANIA.MobileApp.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainMenuHolydaysBook : ContentPage
    {
        public MainMenuHolydaysBook()
        {
            InitializeComponent();
            // Each page instance creates its own view model, so no state is shared between
            // instances of this page.
            BindingContext = new HolydaysBookViewModel();
        }
    }
}
