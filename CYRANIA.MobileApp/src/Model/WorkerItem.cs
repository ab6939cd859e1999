/*
 * View model for one hours entry shown inside a WorkerGroup. It holds a DayData and derives two
 * display strings from it. The edit command first raises the critical-event check and stops if
 * MainMenu reports it. It then pushes a detail page and, when that page closes after adding,
 * writes the chosen values back into DayData and refreshes the parent's hours. The delete command
 * runs the same check, asks for confirmation, calls the service and removes the entry from the
 * parent by StdId. Both commands read App.PerId, App.Pwd and Application.Current.MainPage.
 */
using System;
using System.Windows.Input;
using CYRANIA.MobileApp.Utilities;
using CYRANIA.MobileApp.View;
using CYRANIA.MobileApp.ViewModel;
using Xamarin.Forms;

namespace CYRANIA.MobileApp.Model
{
    public class WorkerItem : BaseViewModel
    {
        private Shared.Model.DayData _dayData;
        private bool _lunchIncluded;
        private Color _backgroundSubItem;
        private string _projektNrProjektname;
        private string _teilProjektAbschnitt;
        /// <summary>
        /// Set once in the constructor and used to refresh or remove this entry within its group.
        /// </summary>
        private WorkerGroup Parent { get; }

        public ImageSource GarbageImageSource { get; set; }
        public ImageSource EatImageSource { get; set; }
        public Color BackgroundSubItem { get=>_backgroundSubItem; set { _backgroundSubItem = value; OnPropertyChanged(); } }
        public ICommand NavigateToWorkerItemDetailCommand { get; }
        public ICommand DeleteWorkerItemCommand { get; }
      
        public INavigation Navigation;
        public DateTime Date { get; set; }
        public bool LunchIncluded { get=>_lunchIncluded;  set { _lunchIncluded = value; OnPropertyChanged(); } }
        /// <summary>
        /// The setter dereferences the value without a check, so assigning null throws. Each
        /// assignment also recomputes both display strings.
        /// </summary>
        public Shared.Model.DayData DayData
        {
            get => _dayData;
            set
            {
                _dayData = value;
                // For example, Projektnummer "1042" and Projektname "Umbau" give "1042 Umbau".
                ProjektNrProjektname = value.Projektnummer + " " + value.Projektname;
                // For example, Teilprojektname "A" and Abschnitt "Dach" give "A - Dach".
                TeilProjektAbschnitt = value.Teilprojektname + " - " + value.Abschnitt;
                OnPropertyChanged();
            }
        }
        public string ProjektNrProjektname { get => _projektNrProjektname; set { _projektNrProjektname = value; OnPropertyChanged(); } }
        public string TeilProjektAbschnitt { get => _teilProjektAbschnitt; set { _teilProjektAbschnitt = value; OnPropertyChanged(); } }
        public WorkerItem(Shared.Model.DayData dayData, Color backgroundColor, DateTime date, WorkerGroup parent,bool lunchIncluded , INavigation navigation)
        {
            Navigation = navigation;
            Parent = parent;
            Date = date;
            // Assigned through the property, so the display strings are ready before the first
            // binding.
            DayData = dayData;
            BackgroundSubItem = backgroundColor;
            LunchIncluded = lunchIncluded;
            GarbageImageSource = ImageSource.FromResource("CYRANIA.MobileApp.Icons.garbage.png", typeof(App));
            EatImageSource = ImageSource.FromResource("CYRANIA.MobileApp.Icons.icons8restaurant50.png", typeof(App));

            NavigateToWorkerItemDetailCommand = new Command((async () =>
            {
                try
                {
                    App.UiEvents.OnCheckIsEventCritical(new EventArgs());
                    // If the main page is a MainMenu reporting a critical event, the edit is
                    // abandoned.
                    if (Application.Current.MainPage is MainMenu menu && await menu.CheckIsEventCriticalAsync())
                        return;
                    // Entries whose Freigabe is set cannot be opened for editing.
                    if(DayData.Freigabe) return;
                    WorkerItemDetail page = new WorkerItemDetail() { BindingContext = new WorkerItemDetailViewModel(DayData.StdId, Date,!DayData.Freigabe,Navigation) };
                    page.Disappearing += (sender, e) =>
                    {
                        // The detail page's results are read back only if its view model reports
                        // IsAdded.
                        if (!((sender as WorkerItemDetail)?.BindingContext is WorkerItemDetailViewModel vm)) return;
                        if (!vm.IsAdded) return;

                        Shared.Model.DayData newDayData = DayData;
                        BackgroundSubItem = ColorGenerator.EnterColor;
                        newDayData.StdId = vm.StdData.StdId;
                        newDayData.Projektnummer = vm.ProjekteSelectedItem.Projektnummer;
                        newDayData.Projektname = vm.ProjekteSelectedItem.Projektname;
                        newDayData.Teilprojektname = vm.ProjektstrukturDataSelected.Teilprojektname;
                        newDayData.Abschnitt = vm.AbschnittSelected.Projektabschnittname;
                        newDayData.Arbeitsart = vm.ArbeitsartDataSelected.Arbeitsartname;
                        newDayData.Bemerkung = vm.StdData.Bemerkung;
                        newDayData.Anzahl = vm.StdData.AnzahlStd;
                        newDayData.Mittagessen = vm.StdData.Mittag;
                        // Assigning through the setter rebuilds the two display strings and raises
                        // the change notification for DayData.
                        DayData = newDayData;
                        LunchIncluded = vm.StdData.Mittag;

                        // The parent recomputes its displayed hours after this entry's Anzahl may
                        // have changed.
                        Parent.UpdateDisplayStunden();
                    };
                    // The page is pushed only when the main page is a MasterDetailPage; otherwise
                    // nothing is shown.
                    if (Application.Current.MainPage is MasterDetailPage dpage) await dpage.Detail.Navigation.PushAsync(page);
                    
                }
                catch (Exception ex)
                {
                    await Application.Current.MainPage.DisplayAlert("Fehler", ex.Message, null,"OK");
                }
                
            }));
            DeleteWorkerItemCommand = new Command(async () =>
            {
                try
                {
                    App.UiEvents.OnCheckIsEventCritical(new EventArgs());
                    if (Application.Current.MainPage is MainMenu menu && await menu.CheckIsEventCriticalAsync())
                        return;
                    // Declining the dialog ends the command without any service call.
                    if (!await Application.Current.MainPage.DisplayAlert("Frage", "Möchten Sie wirklich löschen?", "Ja", "Nein")) return;
                    var response = await Service.DeleteStd(App.PerId, App.Pwd, DayData.StdId);
                    var deleteResult = await HandleResponseServiceApi(response);
                    // When Item1 of the handled response is set, nothing is removed.
                    if (deleteResult.Item1)
                        return;
                    // The entry is removed from the parent only when Item2 is a boxed true.
                    if (deleteResult.Item2 is true)
                        Parent.DeleteItemPerId(DayData.StdId);
                }
                catch(Exception ex)
                {
                    await Application.Current.MainPage.DisplayAlert("Problem", ex.Message, null, "OK");
                }
               
            });
        }
    }
}
