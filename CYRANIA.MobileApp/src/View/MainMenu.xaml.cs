/*
 * Hosts the app's master-detail menu. Picking a menu item builds the item's page by reflection and
 * shows it as the detail page. The "Stundenübersicht" entry is blocked while the service reports a
 * critical event; in that case the item with Id 1 is selected instead. The same check runs
 * whenever App.UiEvents raises CheckIsEventCritical. When the menu opens, a critical working state
 * swaps the whole app to LockView; otherwise the count of unanswered event approvals is written
 * onto item Id 1.
 */
using CYRANIA.MobileApp.Model;
using CYRANIA.MobileApp.ViewModel;
using CYRANIA.Shared.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Color = Xamarin.Forms.Color;

namespace CYRANIA.MobileApp.View
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainMenu : MasterDetailPage
    {
        public MainMenu()
        {
            InitializeComponent();
            MasterPage.ListView.ItemSelected += ListView_ItemSelected;

            // The presented handler and CheckIsEventCriticalAsync both need a MainMenuViewModel
            // here; with any other BindingContext they do nothing and return false.
            this.BindingContext = new MainMenuViewModel();
            App.UiEvents.CheckIsEventCritical += UiEvents_CheckIsEventCritical;
        }

        private async void UiEvents_CheckIsEventCritical(object sender, EventArgs e)
        {
            // The bool result is discarded; only the menu reselection side effect matters here.
            await CheckIsEventCriticalAsync();
        }

        private async void ListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = e.SelectedItem as MainMenuMenuItem;
            if (item == null)
                return;

            //Bei einem kritischen Event wird die Stundenübersicht nicht geöffnet.
            if (item.Title == "Stundenübersicht")
            {
                // When critical, Detail is left unchanged, because the check has already selected
                // item Id 1 and hidden the menu.
                if (await CheckIsEventCriticalAsync())
                    return;
            }
            // TargetType must be a Page with a public parameterless constructor; otherwise this
            // throws.
            var page = (Page)Activator.CreateInstance(item.TargetType);
            page.Title = item.Title;
            Detail = new NavigationPage(page)
            {
                BarBackgroundColor = Color.FromRgb(79, 175, 187),
                IsBusy = true
            };

            IsPresented = false;
            // Clearing the selection lets the same item be picked again. The resulting null
            // selection is dropped by the check at the top of this method.
            MasterPage.ListView.SelectedItem = null;
        }

        /// <summary>
        /// überprüft, ob ein kritisches Ereignis ansteht, und wählt in dem Fall den Übersichtseintrag des Menüs aus
        /// </summary>
        /// <returns></returns>
        public async Task<bool> CheckIsEventCriticalAsync()
        {
            if (BindingContext is MainMenuViewModel viewModel)
            {
                var responsevalues = await viewModel.HandleResponseServiceApi(
                    await viewModel.Service.IsEventControllingHoursCritical(App.PerId, App.Pwd), null);
                // A service error and a false answer both count as not critical.
                if (responsevalues.isError)
                    return false;
                if (!(bool)responsevalues.value)
                    return false;

                //die übersichts page wird gezeichnet und falls die selection schonmal verändert wurde wird diese 
                //zurückgesetzt
                foreach (var item in MasterPage.ListView.ItemsSource)
                {
                    // Iteration stops at the first entry that is not a MainMenuMenuItem. Entries
                    // before item Id 1 are deselected; later ones are left as they are.
                    if (!(item is MainMenuMenuItem menuItem))
                        break;

                    menuItem.Selected = false;

                    if (menuItem.Id == 1)
                    {
                        MasterPage.ListView.SelectedItem = item;
                        menuItem.Selected = true;
                        break;
                    }
                }

                //Menü verbergen.
                IsPresented = false;
                return true;
            }

            return false;
        }

        private async void MainMenu_OnIsPresentedChanged(object sender, EventArgs e)
        {
            if (BindingContext is MainMenuViewModel viewModel)
            {
                if (!(sender is MasterDetailPage masterdetailpage))
                    return;

                // Only opening the menu triggers the checks; closing it returns here.
                if (!masterdetailpage.IsPresented)
                    return;

                //überprüfung, ob die Per noch am Arbeiten ist.
                var per = await viewModel.HandleResponseServiceApi(
                    await viewModel.Service.IsPerControllingHoursCritical(App.PerId, App.Pwd), null);
                if (per.isError)
                    return;
                // A true answer replaces Application.Current.MainPage with LockView on the UI
                // thread and skips the approval count.
                if ((bool)per.value)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        Application.Current.MainPage = new LockView();
                    });
                    return;
                }

                //überprüft wieviele genehmigungen es noch bedarf
                var eventapprovals = await viewModel.HandleResponseServiceApi(
                    await viewModel.Service.GetEventsDataViews(App.PerId, App.Pwd), null);
                if (eventapprovals.isError)
                    return;

                var eventapprovallist = eventapprovals.value as List<EventsDataView>;

                var count = 0;
                var countColor = false;
                if (eventapprovallist != null)
                    foreach (var eventdataview in eventapprovallist)
                    {
                        // An event counts as pending when EventIsRegister has no value. The color
                        // turns red only if a pending deadline is after today. For example, three
                        // pending events with one deadline tomorrow give "3" in DarkRed; a
                        // deadline of today leaves it black.
                        if (!eventdataview.EventIsRegister.HasValue)
                        {
                            count++;
                            if (eventdataview.EventDeadlineDate > DateTime.Today)
                                countColor = true;
                        }
                    }

                var color = countColor ? Color.DarkRed : Color.Black;

                //die übersichts page wird gezeichnet und falls die selection schonmal verändert wurde wird diese 
                //zurückgesetzt
                foreach (var item in MasterPage.ListView.ItemsSource)
                {
                    if (!(item is MainMenuMenuItem menuItem))
                        continue;

                    if (menuItem.Id != 1)
                        continue;
                    
                    // A count of zero shows no number at all, not "0".
                    menuItem.Count = count == 0 ? "" : count.ToString();
                    menuItem.CountColor = color;
                }
            }
        }
    }
}
