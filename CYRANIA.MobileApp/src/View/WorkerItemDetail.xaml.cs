/*
 * Xamarin.Forms page whose layout is declared in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CYRANIA.MobileApp.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WorkerItemDetail : ContentPage
    {
        public WorkerItemDetail()
        {
            // Creates the XAML-declared controls; needed before using them.
            InitializeComponent();
        }
    }
}
