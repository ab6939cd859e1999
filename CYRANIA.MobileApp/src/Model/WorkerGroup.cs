using CYRANIA.MobileApp.Repo;
using CYRANIA.Shared.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using CYRANIA.MobileApp.Utilities;
using CYRANIA.MobileApp.ViewModel;
using CYRANIA.Shared.ReturnServiceError;
using Xamarin.Forms;
using Application = Xamarin.Forms.Application;
using Color = Xamarin.Forms.Color;
using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;

namespace CYRANIA.MobileApp.Model
{
    /// <summary>
    /// Holds one day's entries. WorkItemsLocal is the backing list, and the collection holds only
    /// what is shown, which is empty while collapsed.
    /// </summary>
    public class WorkerGroup : ObservableCollection<WorkerItem>
    {
        #region Field

        private string _stunden;

        private Color _background;

        private Color _textColor;

        /// <summary>
        /// Passed on to every WorkerItem and detail view model created here.
        /// </summary>
        public INavigation Navigation; //for the navigation it needs here

        #endregion

        #region Properties

        public string Name { get; set; }

        /// <summary>
        /// Aktuelle Farbeinstellung für Hintergrund (für Implementierung mit dem MVVM ein Begriff), der Hintergrund
        /// ist aber variable und dies wird wichtig, wenn die Individuelle Daten durch z.Bsp. SoLLStd vorgegeben sind.
        /// Tritt die Fall im Laue sd er Datei auf, dann wird _background und _textColor geändert
        /// </summary>
        public Color Background
        {
            get => _background;
            set
            {
                _background = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Aktuelle Farbeinstellung für Text (für Implementierung mit dem MVVM ein Begriff), der TextColor
        /// ist aber variable und dies wird wichtig, wenn die Individuelle Daten durch z.Bsp. SoLLStd vorgegeben sind.
        /// Tritt die Fall im Laue sd er Datei auf, dann wird _background und _textColor geändert
        /// </summary>
        public Color TextColor
        {
            get => _textColor;
            set
            {
                _textColor = value;
                OnPropertyChanged();
            }
        }

        public DateTime Date { get; set; }

        public bool IsExpanded { get; set; }

        public ICommand ItemTappedCommand { get; set; }

        public ICommand AddWorkerItemCommand { get; set; }

        public List<WorkerItem> WorkItemsLocal { get; set; }

        public double SollStd { get; set; }

        public bool Input { get; }
        #endregion

        #region Service

        /// <summary>
        /// Resolved again on every access. A new CyraniaServiceRepo is created when none is registered.
        /// </summary>
        public ICyraniaServiceRepo Service => DependencyService.Get<ICyraniaServiceRepo>() ?? new CyraniaServiceRepo();

        /*Gemeinsame Behandlung der Antworten vom Service. Es kommt man drum nicht herum, weil die aufrufende Methoden
         (die sich um den Service handeln) gleich Exceptiion haben trotz vorhandenen Exception. Aus diesem Grund habe ich
         den code in extra Methode ausgekapselt. Auf den Wunsch vom Team darf und kann der Code nicht wesentlich
         verändert werden. Dies ist de rGrund, warum hier die Methode keine eigene Exception behandlung hat,
         obwohl sie im Service Aufruf steckt(auf den ersten Blick) .
         */

        public async Task<(bool, object)> HandleResponseServiceApi(object responseApi, object changeObj = null)
        {
            // The result is (true, null) when the response was an error and alerts were shown, and
            // otherwise (false, response). Callers must check the first value before using the
            // second.
            var error = responseApi as ResultErrorApi;
            if (null != error)
            {
                if (null != error.Entries && error.Entries.Count > 0)
                {
                    foreach (var entry in error.Entries)
                    {
                        // One alert per entry, each awaited, so the user dismisses them one by
                        // one.
                        var reasonText = ValidationException.GetValidationExceptionReasonText(entry.Reason);
                        await Application.Current.MainPage.DisplayAlert(error.Message,
                            entry.FieldName + ":" + reasonText, null, "OK");
                        if (!string.IsNullOrEmpty(entry.MatchingValue) && null != changeObj)
                        {
                            //Änderung für TS-Konfig
                            var prop = changeObj.GetType().GetProperty(entry.FieldName,
                                BindingFlags.Public | BindingFlags.Instance);
                            if (null != prop && prop.CanWrite)
                            {
                                // Converts the string to the property's type. A value that cannot
                                // be converted throws out of this method.
                                var val = Convert.ChangeType(entry.MatchingValue, prop.PropertyType);
                                prop.SetValue(changeObj, val, null);
                                // Raised with the type name of changeObj, not with the property
                                // name.
                                OnPropertyChanged(changeObj.GetType().Name);
                            }
                        }
                    }
                }
                else
                {
                    await Application.Current.MainPage.DisplayAlert("Info", error.Message,
                        null, "OK");
                }

                return (true, null);
            }
            
            return (false, responseApi);
        }

        #endregion

        #region Konstruktor

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="name">Auf aktuelle Datei bezogene Datum</param>
        /// <param name="stunden">Angegebene Anzahl von Stunden auf einem bestimmten Datum. 0.00 wenn nichts eingegeben wurde</param>
        /// <param name="color">Farbe des Hintergrundes bei aktuellen Datei</param>
        /// <param name="colorText">Farbe des Textes bei aktuellen Datei</param>
        /// <param name="datum">Das aktuelle Datum bei einer Gruppe [08.01.2020 Montag von Stunde : 7h]</param>
        /// <param name="sollStd">Soll Stunden, von AND mit hart codierten Wert "7,6" vorbelegt</param>
        /// <param name="input">gibt an, ob der WorkerItemDetail mit Daten beschreibbar ist</param>
        public WorkerGroup(string name, string stunden, Color color, Color colorText, DateTime datum, double sollStd,
            bool input, INavigation navigation)
        {
            Navigation = navigation;

            TodayImage = ImageSource.FromResource("CYRANIA.MobileApp.Icons.todayicon.png", typeof(App));
            // Plain equality with DateTime.Today, so datum must carry no time of day to count as
            // today.
            IsTodayImageVisible = datum == DateTime.Today;

            Name = name;
            Stunden = stunden;
            Background = color; // hier reicht die hard codierte Farbe, die bei der Übergabe vorgeben wird aus [Wochentag]gmorne
            TextColor = colorText;
            Date = datum;
            SollStd = sollStd;
            Input = input;
            WorkItemsLocal = new List<WorkerItem>();

            // Init WorkerItems im Hintergrund mit Threads. Andernfalls würde das Programm erst nach dem Laden von Daten reagieren
            StartInitWorkItems(datum);

            ItemTappedCommand = new Command(() =>
            {
                IsExpanded = !IsExpanded;

                if (IsExpanded)
                {
                    AddWorkItemsExpanded();
                }
                else
                {
                    DeleteWorkItemsUnexpanded();
                }
            });

            AddWorkerItemCommand = new Command(async () => // <======AddWorkerItemCommand
            {
                try
                {
                    // The ordering is deliberate: the service's critical check, then the page's
                    // own check, then Input, and only then the detail page is opened.
                    App.UiEvents.OnCheckIsEventCritical(new EventArgs());

                    var (error, response) = await HandleResponseServiceApi(await Service.IsPerControllingHoursCritical(App.PerId, App.Pwd));

                    // The error alert was already shown by HandleResponseServiceApi.
                    if (error)
                        return;

                    // Any exception here, including a failed cast of response, ends in the catch,
                    // which shows it.
                    if ((bool)response)
                    {
                        // The page swap is marshalled to the main thread.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            Application.Current.MainPage = new View.LockView();
                        });

                        return;
                    }

                    if (Application.Current.MainPage is View.MainMenu menu)
                    {
                        if (await menu.CheckIsEventCriticalAsync())
                            return;
                    }

                    if (Input == false)
                        return;

                    //https://docs.microsoft.com/de-de/xamarin/xamarin-forms/get-started/passing-data
                    var page = new View.WorkerItemDetail
                    {
                        BindingContext = new WorkerItemDetailViewModel(
                            stdDataId: null,
                            date: Date,
                            canWorkItemEdit: true,
                            navigation: Navigation)
                    };
                    // Disappearing fires on every way of leaving the page. Only a view model with
                    // IsAdded set adds an entry.
                    page.Disappearing += (sender, e) =>
                    {
                        // Den WorkerItemDetailContext heranholen
                        var vm = (sender as View.WorkerItemDetail)?.BindingContext as WorkerItemDetailViewModel;
                        if (vm == null) return;
                        if (!vm.IsAdded) return;
                        //Eintrag zur angezeigten Auflistung hinzufügen
                        var workerItem = new WorkerItem(new DayData
                        {
                            StdId = vm.StdData.StdId,
                            Projektnummer = vm.ProjekteSelectedItem.Projektnummer,
                            Projektname = vm.ProjekteSelectedItem.Projektname,
                            Teilprojektname = vm.ProjektstrukturDataSelected.Teilprojektname,
                            Abschnitt = vm.AbschnittSelected.Projektabschnittname,
                            Arbeitsart = vm.ArbeitsartDataSelected.Arbeitsartname,
                            Bemerkung = vm.StdData.Bemerkung,
                            Anzahl = vm.StdData.AnzahlStd,
                        }, Color.FromRgb(239, 239, 239), vm.SelectedDate, this, vm.StdData.Mittag, Navigation);

                        // Also stored in WorkItemsLocal, so a later collapse and expand keeps the
                        // new entry. The day opens with all its entries, also when it was closed.
                        WorkItemsLocal.Add(workerItem);
                        AddWorkItemsExpanded();
                        UpdateDisplayStunden();
                    };

                    (Application.Current.MainPage as MasterDetailPage)?.Detail.Navigation.PushAsync(page);
                }
                catch (Exception e)
                {
                    await Application.Current.MainPage.DisplayAlert("Fehler", e.Message, null, "OK");
                }
            });
        }
        #endregion

        #region DummyData
        public bool IsTodayImageVisible { get; set; }

        public ImageSource TodayImage { get; set; }

        #endregion

        #region StdGet
        /// <summary>
        /// Property, die die Zeit holt. Ist für XAML gedacht
        /// </summary>
        public string Stunden
        {
            get
            {
                return _stunden;
            }
            set
            {
                // Null and unchanged values are ignored, so no redundant change notification is
                // raised.
                if (value == Stunden) return;
                if (value == null) return;

                _stunden = value;
                OnPropertyChanged();
            }
        }
        #region Misc Get Temporary
        /// <summary>
        /// Starte die Task.Run, bei dem die Daten aus Service geholt werden, und erstelle jede einzelne AddItemWorkers im
        /// Hintergrund. Ich benutzte keine Methode Get() für Daten über den Service, sondern einfach der Task.Run, andernfalls
        /// könnte ich da zwar rein, aber ich habe keine Chance den Inhalt der Daten in observableCol zu speichern
        ///
        /// Mit dieser Methode wird automatisch der synchrone Methode zu asynchron.
        /// </summary>
        /// <param name="datum"></param>
        public async void StartInitWorkItems(DateTime datum)
        {

                // Null means a service error was already shown. Nothing is loaded then.
                var observableCol = await GetDayDataAsync();
                if (observableCol == null)
                    return;
                foreach (var item in observableCol)
                {

                    // Only the first colour is used. The second output is discarded.
                    ColorGenerator.GenerateColor(out var color, out var _, item.Textfarbe);

                    // Eine Elemente der WorkerItems(1x Arbeitsart --> woanders)
                    var workerItem = new WorkerItem(item, color, Date, this,
                        item.Mittagessen, Navigation);

                    WorkItemsLocal.Add(workerItem);
                }
                // Only today's group expands on load. Other days stay collapsed until tapped.
                if (datum == DateTime.Today) // nur automatisch bei heutiges Datum aufmachen
                {
                    // Mache die Datei sofort auf.
                    IsExpanded = true;
                    AddWorkItemsExpanded();
                }


        }
        #region GetDayData
        /// <summary>
        /// 
        ///  Hole aus dem Service die Daten, z.Bsp. DayData usw,  die für PdfDokSignView nötig sind. 
        /// </summary>
        /// <returns>Auflistung von Arbeitsarten an dem aktuellen Datum</returns>
        private async Task<ObservableCollection<DayData>> GetDayDataAsync()
        {
            // Uses the Date property, not the datum passed to StartInitWorkItems.
            var (error, response) = await HandleResponseServiceApi(await Service.GetDayData(App.PerId, App.Pwd, Date));

            if (error)
                return null;

            // A response that is not a List<DayData> yields an empty collection, not null. Null is
            // reserved for service errors.
            var resultList = response as List<DayData>;

            var observableCol = new ObservableCollection<DayData>();

            resultList?.ForEach(x => observableCol.Add(x));

            return observableCol;
        }
        #endregion
        /// <summary>
        /// Hinzufügen von Elementen zur Auflistung
        /// </summary>
        public void AddWorkItemsExpanded()
        {
            // Sicherheitshalber wird nochmal kontrolliert, ob die doppelte Elemente nicht existiert
            DeleteWorkItemsUnexpanded();
            // Also when "Heute" opens the day, so that the next tap closes it.
            IsExpanded = true;

            // Unlike UpdateDisplayStunden, this sets only the hours text and leaves the colours
            // unchanged.
            double anzDayStunden = 0;

            foreach (var x in WorkItemsLocal)
            {
                Add(x);

                anzDayStunden += x.DayData.Anzahl;
            }

            // ToString uses the current culture. For example, 7.5 becomes "7,5" under a German
            // culture.
            Stunden = anzDayStunden.ToString();
        }

        /// <summary>
        /// Löschen von unnötgen Elementen in der Auflistung
        /// </summary>
        private void DeleteWorkItemsUnexpanded()
        {
            foreach (var x in this.ToList())
            {
                Remove(x);
            }
        }

        /// <summary>
        /// Löscht den WorkerItem über einen bestimmten Id
        /// </summary>
        /// <param name="dayDataStdId">Übergebener ID von WorkerItem</param>
        public void DeleteItemPerId(int dayDataStdId)
        {
            // Only the first entry with this StdId is removed. The break is also needed because
            // continuing to enumerate Items after Remove would throw.
            foreach (var item in Items)
            {
                if (item.DayData.StdId == dayDataStdId)
                {
                    Remove(item);
                    // Removed from WorkItemsLocal too, so re-expanding does not bring the entry
                    // back.
                    WorkItemsLocal.Remove(item);
                    UpdateDisplayStunden();
                    break;
                }
            }
        }
        #endregion

        #region Updates
        /// <summary>
        /// Methoden für Statusänderungen
        /// </summary>
        public void UpdateDisplayStunden()
        {
            double anzDayStunden = 0;

            // Sums all the day's entries, also those of a closed day that are not shown.
            foreach (var item in WorkItemsLocal)
            {
                anzDayStunden += item.DayData.Anzahl;
            }

            Stunden = anzDayStunden.ToString();
            // UpdateStatusColor leaves the colours alone for future dates and for any background
            // other than the three ColorGenerator colours.
            UpdateStatusColor(anzDayStunden);
        }

        /// <summary>
        /// Farbänderung der gesamten Zeile, vergleicht aktuelle Anzahl der Std. einerseits und die angegebenen
        /// Anzahl der Soll.Std. andererseits.
        /// </summary>
        /// <param name="anzDayStunden">Anzahl der zu heute angegebenen Stunden</param>
        public void UpdateStatusColor(double anzDayStunden)
        {
            //Wenn extra gesetzt dann keine Farbänderung in diesem Fall
            if (Background != ColorGenerator.DeclindeColor && Background != ColorGenerator.EnterColor &&
                Background != ColorGenerator.NothingColor) return;

            //Bei zukünftigem und dem heutigem Datum sowie die vergangenen Tage, bei denen noch angegeben werden muss(wurde übersehen) soll die Farbe nicht ändern.
            if (Date > DateTime.Today) return;
            //Farbänderung findet statt, wenn bei aktuellem Datum die eingegebene Anzahl der Stunden nicht mit Anzahl der vorgegebenen Anzahl übereinstimmt
            //(SollStd-aktuelleStd)/SollStd >= 0,1 bedeutet für den Zahlenwert 7.6, dass erst bei 6,32 oder weniger wird die Hintergrund auf Rot.
            //Bei der Beschränkung nach oben hin [(aktuelleStd-Sollstd)/SollStd)>=0.2], bedeutet für den Zahlenwert bei
            //7.6 die maximale Std. von 9.12 was weniger als 9.5
            if ((SollStd - anzDayStunden) / SollStd >= 0.1 || (anzDayStunden - SollStd) / SollStd >= 0.20)
            {
                // Reached when the hours are at least 10% under SollStd or at least 20% over it.
                // With SollStd 7.6 that is 6.84 or less, or 9.12 or more. With SollStd 0, any
                // positive hours land here, while 0 hours give NaN, which compares false.
                Background = ColorGenerator.NothingColor;
                TextColor = Color.White;
            }
            else
            {
                // Within the band, for example 6.85 to 9.11 hours when SollStd is 7.6.
                Background = ColorGenerator.EnterColor;
                TextColor = Color.Black;
            }
        }
        #endregion

        #region INotifyPropertyChangedEventHandler
        /// <summary>
        /// Eigenschaftsänderungsereignishandler
        /// </summary>
        protected override event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Für Xaml, die Änderung der Eigenschaft wird von außen gemeldet
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region HandlerMessenger
        void Command_Clicked(object sender, EventArgs e)
        {
            // Den WorkerItemDetailContext heranholen
            var vm = (sender as View.WorkerItemDetail)?.BindingContext as WorkerItemDetailViewModel;
            // Uses the same guard and entry building as the Disappearing handler in the
            // constructor.
            if (vm == null) return;
            if (!vm.IsAdded) return;
            //Eintrag zur angezeigten Auflistung hinzufügen

            var workerItem = new WorkerItem(new DayData
            {
                StdId = vm.StdData.StdId,
                Projektnummer = vm.ProjekteSelectedItem.Projektnummer,
                Projektname = vm.ProjekteSelectedItem.Projektname,
                Teilprojektname = vm.ProjektstrukturDataSelected.Teilprojektname,
                Abschnitt = vm.AbschnittSelected.Projektabschnittname,
                Arbeitsart = vm.ArbeitsartDataSelected.Arbeitsartname,
                Bemerkung = vm.StdData.Bemerkung,
                Anzahl = vm.StdData.AnzahlStd,
            }, Color.FromRgb(239, 239, 239), vm.SelectedDate, this, vm.StdData.Mittag, Navigation);


            // The entry is stored and the day opens with all its entries; the total and colour
            // are then recomputed.
            WorkItemsLocal.Add(workerItem);
            AddWorkItemsExpanded();
            UpdateDisplayStunden();
        }
        #endregion

    }
    #endregion
}
