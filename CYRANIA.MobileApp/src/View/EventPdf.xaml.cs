/*
 * Code-behind whose constructor only builds the page layout compiled from its XAML file.
 */
using CYRANIA.MobileApp.Utilities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CYRANIA.MobileApp.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventPdf : ContentPage
    {
        public EventPdf()
        {
            InitializeComponent();
        }
    }
}
