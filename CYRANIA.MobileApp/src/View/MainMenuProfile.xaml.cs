/*
 * Code-behind for a compiled XAML page that loads its layout and binds it to a profile view model.
 */
using CYRANIA.MobileApp.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CYRANIA.MobileApp.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainMenuProfile : ContentPage
    {
        public MainMenuProfile()
        {
            InitializeComponent();
            // Each page instance creates its own view model, which becomes the source for the
            // page's XAML bindings.
            BindingContext = new MainMenuProfileViewModel();
        }
    }
}
