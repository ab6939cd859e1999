/*
 * Compiled XAML content view that starts its AnimationView playing as soon as it is built.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CYRANIA.MobileApp.View
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ConnectionView : ContentView
	{
		public ConnectionView()
		{
			InitializeComponent();
			// Must follow InitializeComponent, which assigns AnimationView from the markup.
			AnimationView.Play();
		}
	}
}
