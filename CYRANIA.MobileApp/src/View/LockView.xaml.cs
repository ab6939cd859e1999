/*
 * A Xamarin.Forms page that shows a lock image loaded from an embedded resource.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CYRANIA.MobileApp.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LockView : ContentPage
    {
        public LockView()
        {
            InitializeComponent();
            // Reads the embedded image from App's assembly; it must follow InitializeComponent,
            // which creates ImageLock.
            ImageLock.Source = ImageSource.FromResource("CYRANIA.MobileApp.Icons.icons8sperren512.png", typeof(App));
        }
    }
}
