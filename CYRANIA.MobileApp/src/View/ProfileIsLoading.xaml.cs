/*
 * Code-behind for a content page built from compiled XAML; it has no logic beyond building that
 * markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CYRANIA.MobileApp.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProfileIsLoading : ContentPage
    {
        public ProfileIsLoading()
        {
            InitializeComponent();
        }
    }
}
