/*
 * Code-behind for a compiled-XAML popup page that gets its view model from the caller and binds
 * it, so all behaviour lives in that view model.
 */
namespace CYRANIA.MobileApp.View
{
    using CYRANIA.MobileApp.ViewModel;
    using Rg.Plugins.Popup.Pages;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProjectSearchPopupPage : PopupPage
    {
        public ProjectSearchPopupPage(ProjectSearchPopupPageViewModel viewModel)
        {
            this.InitializeComponent();
            // Set after InitializeComponent so that bindings declared in the XAML resolve against
            // the view model passed in.
            this.BindingContext = viewModel;
        }
    }
}
