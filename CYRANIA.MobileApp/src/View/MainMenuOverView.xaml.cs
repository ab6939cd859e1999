using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CYRANIA.MobileApp.View
{
    /// <summary>
    /// View for the tabbed page that leads you to each feature
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainMenuOverView : TabbedPage
    {
        /// <summary>
        /// Constructor of the tabbed page that leads you to each feature
        /// </summary>
        public MainMenuOverView()
        {
            // Loads the XAML that sets the page title, so it runs before the tabs are added.
            InitializeComponent();
            //Add pages to this tabbed page
            Children.Add(new MainMenuWorkerInputs());
            // Tabs appear in the order they are added, so worker inputs comes first.
            Children.Add(new MainMenuEventsBook());
            Children.Add(new MainMenuNewOrder());
            Children.Add(new MainMenuHolydaysBook());
        }
    }
}
