/*
 * Login page that builds its compiled XAML first and then binds to a LoginViewModel created from
 * the optional profile model, which is null when none is passed.
 */
using CYRANIA.MobileApp.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CYRANIA.MobileApp.Model;

namespace CYRANIA.MobileApp.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Login : ContentPage
    {
        public Login(ProfileModel model = null)
        {
            InitializeComponent();
            BindingContext = new LoginViewModel(model);
        }
    }
}
