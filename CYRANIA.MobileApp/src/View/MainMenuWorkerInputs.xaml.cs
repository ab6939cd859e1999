/*
 * Carousel page that loads its XAML layout, then binds it to a view model.
 */
using CYRANIA.MobileApp.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CYRANIA.MobileApp.View
{   
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainMenuWorkerInputs : CarouselPage
    {
        public MainMenuWorkerInputs()
        {
            InitializeComponent();

            // The view model is handed this page and its Navigation.
            BindingContext = new WorkerInputsViewModel(this, Navigation);
        }
    }
}
