/*
 * Builds the page from its compiled XAML and binds it to a new MainMenuDokumentViewModel.
 */
using CYRANIA.MobileApp.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CYRANIA.MobileApp.View
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MainMenuDokument : ContentPage
	{
		public MainMenuDokument()
		{
			this.InitializeComponent();
			// Each page instance gets its own view model.
			this.BindingContext = new MainMenuDokumentViewModel();
		}
	}
}
