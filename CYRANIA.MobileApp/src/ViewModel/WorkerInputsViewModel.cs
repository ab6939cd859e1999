/*
 * Loads fifteen weeks of worker data into a bindable list of week models and lets the view jump to
 * the current week. The constructor starts the load without awaiting it. InitLoadWeekdataAsync
 * fetches one week per call to Service.GetWeekData, checks each reply with
 * HandleResponseServiceApi and turns it into a WorkerModel through AddWorkerModel. Earlier weeks
 * go to the front of the list and later weeks to the back, while IsLoading brackets the whole
 * load.
 */
using Xamarin.Forms;
using CYRANIA.MobileApp.Model;
using System.Collections.ObjectModel;
using System;
using System.Windows.Input;
using System.Threading.Tasks;
using System.Linq;
using CYRANIA.MobileApp.View;
using CYRANIA.MobileApp.Utilities;

namespace CYRANIA.MobileApp.ViewModel
{

    public class WorkerInputsViewModel : BaseViewModel
    {
        #region Members

        ObservableCollection<WorkerModel> _workerModelItemSource;
        WorkerModel _workerModelSelected;
        bool _isLoading;

        #endregion

        #region Fields

        /// <summary>
        /// Handed to every WorkerGroup built in AddWorkerModel.
        /// </summary>
        public INavigation Navigation;

        #endregion

        #region Methods

        void InitCommands()
        {
        }

        #endregion

        #region Properties

        public MainMenuWorkerInputs MenuWorkerInputs { get; }

        public ICommand SwitchToTodayCommand { get; set; }

        #endregion

        #region CTOR

        public WorkerInputsViewModel(MainMenuWorkerInputs mainMenuWorkerInputs, INavigation navigation)
        {
            Navigation = navigation;
            MenuWorkerInputs = mainMenuWorkerInputs;
            // Set before the load starts, so the indicator is already showing during the initial
            // 500 ms delay.
            IsLoading = true;
            SwitchToTodayCommand = new Command(() =>
            {
                // Only the week fetched with offset zero has a DateTimeIndex equal to
                // DateTime.Today. The other weeks sit at multiples of seven days from it.
                WorkerModelSelected = WorkerModelItemSource.FirstOrDefault(x => x.DateTimeIndex == DateTime.Today);
                WorkerModelSelected?.GroupsItemSource.FirstOrDefault(x => x.Date == DateTime.Today)?.AddWorkItemsExpanded();
            });
            InitCommands();

            // Must exist before the load runs, because InitLoadWeekdataAsync reads its Count
            // before replacing it.
            WorkerModelItemSource = new ObservableCollection<WorkerModel>();
            // Not awaited, so the constructor returns at the first await. Failures are handled
            // inside the method.
            InitLoadWeekdataAsync();
        }

        private async void InitLoadWeekdataAsync()
        {

            try
            {
                IsLoading = true;
                await Task.Delay(500);
                if (WorkerModelItemSource.Count > 0)
                    WorkerModelItemSource.Clear();
                // Assigning a new collection raises a change for WorkerModelItemSource, so
                // bindings move to the new list.
                WorkerModelItemSource = new ObservableCollection<WorkerModel>();
                int currentDateIndexBack = 0;
                int currentDateIndexFor = 7;
                // Runs fifteen passes. The first nine fetch offsets 0, -7, …, -56 days and insert
                // each week at index 0, so the list runs oldest first. Once the back offset
                // reaches -63, the remaining six passes fetch +7 to +42 and append. The final
                // order is -56 … -7, 0, 7 … 42.
                for (int i = 0; i <= 14; i++)
                {
                    if (currentDateIndexBack >= -56)
                    {
                        var res = await Service.GetWeekData(App.PerId, App.Pwd, DateTime.Today.AddDays(currentDateIndexBack));
                        (var isError, var value) = await HandleResponseServiceApi(res);
                        // An error response ends the load here. The weeks fetched so far stay in
                        // the list, and IsLoading is cleared below.
                        if (isError) break;
                        // A value that isn't a List of WeekData becomes null here. The foreach in
                        // AddWorkerModel then throws, and control lands in the catch below.
                        var data = value as System.Collections.Generic.List<Shared.Model.WeekData>;
                        AddWorkerModel(data, DateTime.Today.AddDays(currentDateIndexBack), out WorkerModel workerModel);
                        WorkerModelItemSource.Insert(0, workerModel);
                        currentDateIndexBack = currentDateIndexBack - 7;
                    }
                    else
                    {
                        var res = await Service.GetWeekData(App.PerId, App.Pwd, DateTime.Today.AddDays(currentDateIndexFor));
                        (var isError, var value) = await HandleResponseServiceApi(res);
                        if (isError) break;
                        var data = value as System.Collections.Generic.List<Shared.Model.WeekData>;
                        AddWorkerModel(data, DateTime.Today.AddDays(currentDateIndexFor), out WorkerModel workerModel);
                        WorkerModelItemSource.Add(workerModel);
                        currentDateIndexFor += 7;
                    }
                }

                // IsLoading is cleared when all fifteen weeks have loaded or a week failed.
                IsLoading = false;
                await Task.Delay(200);
            }
            catch (Exception ex)

            {
                IsLoading = false;
                // Shows the exception message with only an OK button. Weeks already added stay in
                // the list.
                await App.Current.MainPage.DisplayAlert("Problem", ex.Message, null, "OK");
            }
        }

        /// <summary>
        /// Builds one WorkerGroup per day record. Each is titled with its day and dd.MM.yyyy date
        /// and coloured from its TextFarbe value. The groups are wrapped with the week's fetch date
        /// as DateTimeIndex.
        /// </summary>
        private void AddWorkerModel(System.Collections.Generic.IEnumerable<Shared.Model.WeekData> datas, DateTime date, out WorkerModel model)
        {
            ObservableCollection<WorkerGroup> groups = new ObservableCollection<WorkerGroup>();
            foreach (var item in datas)
            {
                MobileApp.Utilities.ColorGenerator.GenerateColor(out Xamarin.Forms.Color back, out Xamarin.Forms.Color text, item.TextFarbe);
                groups.Add(new WorkerGroup($"{item.Day} {item.Date.ToString("dd.MM.yyyy")}", item.Stunden, back, text, item.Date, item.SollStd, item.Input, Navigation));
            }

            model = new WorkerModel
            {
                GroupsItemSource = groups,
                DateTimeIndex = date
            };
        }
        #endregion

        #region Properties
        public bool IsLoading
        {
            get
            {
                return _isLoading;
            }
            set
            {
                _isLoading = value;
                // Raises a change on every set, even when the value is unchanged.
                OnPropertyChanged(nameof(IsLoading));
            }
        }

        public ObservableCollection<WorkerModel> WorkerModelItemSource
        {
            get { return _workerModelItemSource; }
            set
            {
                _workerModelItemSource = value;
                OnPropertyChanged(nameof(WorkerModelItemSource));
            }
        }

        public WorkerModel WorkerModelSelected
        {
            get
            {
                return _workerModelSelected;
            }
            set
            {
                // Passing the same instance or null leaves the field unchanged. A new value is
                // stored, but the change is announced only when its DateTimeIndex is today, so
                // selecting another week updates the field without notifying bindings.
                if (!ReferenceEquals(value, this.WorkerModelSelected))
                {
                    if (value != null)
                    {
                        _workerModelSelected = value;
                        if (value.DateTimeIndex == DateTime.Today)
                        {
                            OnPropertyChanged(nameof(WorkerModelSelected));
                        }
                    }
                }
            }
        }
        #endregion

        public void RefreshListView()
        {
        }
    }
}
