/*
 * Drives the form for entering or editing one work-hours record (StdData) on a chosen date, and
 * sends it to the backend service. The constructor creates empty lists and starts InitDatas
 * without awaiting it. InitDatas reads field-visibility flags, loads the record, the project list
 * and the Mobilie list. Picking a project starts a chain of selection setters and loaders:
 * Teilprojekt, then Abschnitt, then Arbeitsart, then ProjektArtikel. Each setter writes its id
 * into StdData and loads the next list. Each loader either reselects the id already stored in
 * StdData or zeroes that id and every id below it. EintragenCommand checks the required
 * selections, then saves StdData.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using CYRANIA.MobileApp.Utilities;
using CYRANIA.MobileApp.View;
using CYRANIA.Shared.Model;
using CYRANIA.Shared.ReturnServiceError;
using Rg.Plugins.Popup.Extensions;
using Xamarin.Forms;

namespace CYRANIA.MobileApp.ViewModel
{
    public class WorkerItemDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Backing fields for the lists and selections. The lists feed the cascade, and the
        /// selected items mirror the ids held in StdData.
        /// </summary>
        private ObservableCollection<ArbeitsartData> _arbeitsartDatas;
        private ObservableCollection<AbschnittData> _abschnitts;
        private ProjektstrukturData _projektstrukturDataSelected;
        private ObservableCollection<ProjektstrukturData> _projektstrukturDatas;
        private ProjektData _projekteSelectedItem;
        private ObservableCollection<ProjektData> _projektDatas;
        private ObservableCollection<MobilieData> _mobilieDatas;
        private ArbeitsartData _arbeitsartDataSelected;
        private AbschnittData _abschnittSelected;
        private ProjektArtikelData _projektArtikelDataSelected;
        private MobilieData _mobilieDataSelected;
        private string _stdField;
        public StdData TempStdData { get; set; }
        public bool LoadEnded { get; set; }
        public bool IstNeuerEintrag { get; set; }
        public bool EintragenCommandAktivierung { get; set; }
        public DateTime SelectedDate { get; set; }
        public bool CanWorkItemEdit { get; } = false;
        public ICommand EintragenCommand { get; }
        public ICommand TabSearchProjectCommand { get; set; }

        public bool IsAdded { get; set; } = false;

        public List<ProjektData> ProjektDataFull { get; set; }
        public INavigation Navigation;

        /// <summary>
        /// InitDatas is async void and is not awaited, so the constructor returns while loading
        /// still runs. StdData stays null until GetStdData answers, and every selection setter
        /// dereferences StdData, so selections must not be set before that.
        /// </summary>
        public WorkerItemDetailViewModel(int? stdDataId,DateTime date, bool canWorkItemEdit,INavigation navigation)
        {
            this.Navigation = navigation; 
            // The lists are created before InitDatas starts, because the loaders add to them
            // rather than replacing them.
            ArbeitsartDatas = new ObservableCollection<ArbeitsartData>();
            Abschnitts = new ObservableCollection<AbschnittData>();
            ProjektDatas = new ObservableCollection<ProjektData>();
            ProjektstrukturDatas = new ObservableCollection<ProjektstrukturData>();
            MobilieDatas = new ObservableCollection<MobilieData>();
            ProjektArtikelDatas = new ObservableCollection<ProjektArtikelData>();
            SelectedDate = date;
            CanWorkItemEdit = canWorkItemEdit;
            InitDatas(stdDataId,date);

            // wenn man auf "Projekt suchen" klickst, soll das popupviewpageauftauchen
            TabSearchProjectCommand = new Command(async () =>
            {
                // The popup gets a snapshot of the project list as it is at tap time; projects
                // added later are not in it.
                var viewModel = new ProjectSearchPopupPageViewModel(Navigation, this.ProjektDatas.ToList());
                // event anmelden
                viewModel.WantedProjectItem += PassViewModel_WantedProjectItem;
                await Navigation.PushPopupAsync(new ProjectSearchPopupPage(viewModel), true);
            });


            // Saves the record after checking the selections in cascade order.
            EintragenCommand = new Command(async () =>
            {
                // The first missing selection shows its alert and ends the command, so nothing is
                // sent until all four are set. A ProjektArtikel and a Mobilie choice are not
                // required.
                if(ProjekteSelectedItem==null)
                {
                    await App.Current.MainPage.DisplayAlert("Info", "Bitte ein Projekt auswählen", "OK");
                    return;
                }

                if(ProjektstrukturDataSelected == null)
                {
                    await App.Current.MainPage.DisplayAlert("Info", "Bitte ein Teilprojekt auswählen", "OK");
                    return;
                }

                if(AbschnittSelected == null)
                {
                    await App.Current.MainPage.DisplayAlert("Info", "Bitte ein Abschnitt auswählen", "OK");
                    return;
                }

                if (ArbeitsartDataSelected == null)
                {
                    await App.Current.MainPage.DisplayAlert("Info", "Bitte eine Arbeitsart auswählen", "OK");
                    return;
                }

                try
                {
                    // The whole StdData is sent. The result is checked as a saved StdData first,
                    // then as a ResultErrorApi; a result of neither type shows no message.
                    var result = await Service.SetStdData(App.PerId, App.Pwd, StdData);

                    var data = result as StdData;
                    if (data != null)
                    {
                        IsAdded = true;
                        // The server-assigned id and text colour are copied into the bound object,
                        // so the caller's reference carries the stored values.
                        StdData.StdId = data.StdId;
                        StdData.Textfarbe = data.Textfarbe;
                        // Ansonsten würde man nur eine Meldung angezeigt bekommen aber nicht mehr zurückgeführt.
                        // Der Grund ist, dass beim Pushasync der Abschnitt beim MenuItemsListView.SelectedItem = null;
                        // beim Popaasync der MainDetailpage erst durchlaufen wird. 
                        Device.BeginInvokeOnMainThread(() => { (Application.Current.MainPage as MasterDetailPage)?.Detail.Navigation.PopAsync(); }); // hier poppe ich von der WorkerItemDetaile page weg ; vorgang
                        return;
                    }
                    else
                    {
                        var error = result as ResultErrorApi;
                        if (error != null)
                        {
                            // Every validation entry gets its own alert, awaited in turn, so three
                            // entries mean three dialogs one after another.
                            if (error.Entries != null && error.Entries.Count > 0)
                            {
                                foreach (var validationExceptionEntry in error.Entries)
                                {
                                    // wenn es ein Validationsfehler gibt dann soll der Fokus auf die Feld gesetzt werden
                                    var errorMessage = ValidationException.GetValidationExceptionReasonText(validationExceptionEntry.Reason);
                                    await Application.Current.MainPage.DisplayAlert(error.Message, validationExceptionEntry.FieldName + ":" + errorMessage, null, "OK");
                                    // When the server supplies a MatchingValue, it is written back
                                    // into the StdData property whose name equals FieldName.
                                    if (!String.IsNullOrEmpty(validationExceptionEntry.MatchingValue))
                                    {
                                        var propertyInfo = this.StdData.GetType().GetProperty(validationExceptionEntry.FieldName, BindingFlags.Public | BindingFlags.Instance);
                                        if (null != propertyInfo && propertyInfo.CanWrite)
                                        {
                                            // The string is converted to the property's type. For
                                            // example, FieldName "ProjektId" with MatchingValue
                                            // "42" becomes the int 42. A failed conversion throws
                                            // into the catch below and skips the remaining
                                            // entries.
                                            var value = Convert.ChangeType(validationExceptionEntry.MatchingValue, propertyInfo.PropertyType);
                                            propertyInfo.SetValue(this.StdData, value, null);
                                            // Raising the change for the whole StdData makes the
                                            // bindings reread every field, including the one just
                                            // set by reflection.
                                            OnPropertyChanged("StdData");
                                        }
                                    }
                                }
                            }
                            else
                            {
                                await Application.Current.MainPage.DisplayAlert("Info", error.Message, null, "OK");
                            }
                        }
                    }

                }
                catch (Exception e)
                {
                    // Any exception from the service call or the reflection step ends up here as a
                    // single alert.
                    await Application.Current.MainPage.DisplayAlert("Problem", e.Message, null, "OK");
                }
               
            });

        }

        /// <summary>
        /// Receives the project picked in the search popup and routes it through the normal setter,
        /// so the Teilprojekt cascade starts just as with a direct pick.
        /// </summary>
        private void PassViewModel_WantedProjectItem(object sender, EventArgs e)
        {
            // hier führe ich den ausgewählten Projekt zurück in das ProjektSelectedItem damit er abgeschickt wird.
            ProjectItemEventArgs eventObject = (ProjectItemEventArgs)e;
            // First throws when no loaded project has that id. The popup's list is a copy of
            // ProjektDatas, so ids normally match.
            ProjekteSelectedItem = ProjektDatas.First(x => x.ProjektId == eventObject.ProjectId);

        }


        // hier herhole ich alle Projektdatas, die disponiert wurden
        public ObservableCollection<ProjektData> ProjektDatas
        {
            get { return _projektDatas; }
            set
            {
                _projektDatas = value;
                OnPropertyChanged("ProjektDatas");
            }
        }


        public ObservableCollection<ProjektstrukturData> ProjektstrukturDatas
        {
            get { return _projektstrukturDatas; }
            set
            {
                _projektstrukturDatas = value;
                OnPropertyChanged("ProjektstrukturDatas");
            }
        }



        public ObservableCollection<AbschnittData> Abschnitts
        {
            get { return _abschnitts; }
            set
            {
                _abschnitts = value;
                OnPropertyChanged("Abschnitts");
            }
        }


   
        public ObservableCollection<ArbeitsartData> ArbeitsartDatas
        {
            get { return _arbeitsartDatas; }
            set
            {
                _arbeitsartDatas = value;
                OnPropertyChanged("ArbeitsartDatas");
            }
        }


        private ObservableCollection<ProjektArtikelData> _projektArtikelDatas;
        public ObservableCollection<ProjektArtikelData> ProjektArtikelDatas
        {
            get { return _projektArtikelDatas; }
            set
            {
                _projektArtikelDatas = value;
                OnPropertyChanged("ProjektArtikelDatas");
            }
        }

        public ObservableCollection<MobilieData> MobilieDatas
        {
            get { return _mobilieDatas; }
            set
            {
                _mobilieDatas = value;
                OnPropertyChanged("MobilieDatas");
            }
        }
        

        private StdData _stdData;
        public StdData StdData
        {
            get { return _stdData; }
            set { _stdData = value; OnPropertyChanged("StdData");}

        }

        /// <summary>
        /// Read-only height for the comment box: 120 when the entry cannot be edited, 100
        /// otherwise. CanWorkItemEdit is fixed in the constructor, so no change notification is
        /// needed.
        /// </summary>
        public int CommentHeight
        {
            get 
            {
                if (!CanWorkItemEdit) return 120;
                else return 100;
            }

        }


        private bool _showMobilie;
        public bool ShowMobilie
        {
            get { return _showMobilie; }
            set { _showMobilie = value; OnPropertyChanged("ShowMobilie"); }
        }

        private bool _showKmg;
        public bool ShowKmg
        {
            get { return _showKmg; }
            set { _showKmg = value; OnPropertyChanged("ShowKmg"); }
        }

        private bool _showKmp;
        public bool ShowKmp
        {
            get { return _showKmp; }
            set { _showKmp = value; OnPropertyChanged("ShowKmp"); }
        }

        private bool _showMittagessen;
        public bool ShowMittagessen
        {
            get { return _showMittagessen; }
            set { _showMittagessen = value; OnPropertyChanged("ShowMittagessen"); }
        }
        private bool _showArtikel;
        public bool ShowArtikel
        {
            get { return _showArtikel; }
            set { _showArtikel = value; OnPropertyChanged("ShowArtikel"); }
        }

        private bool _isKmVisibility;

        public bool IsKmVisibility
        {
            get { return _isKmVisibility; }
            set { _isKmVisibility = value; OnPropertyChanged("IsKmVisibility"); }
        }

        /// <summary>
        /// Loads in a fixed order: visibility flags, the record, projects, then Mobilien. Restoring
        /// the project selection starts the cascade, which relies on the ids held in StdData, so
        /// StdData must be assigned before projects are matched.
        /// </summary>
        public async void InitDatas(int? stdDataId, DateTime date)
        {
            // The default is true, so the km fields stay visible when the configuration cannot be
            // read.
            IsKmVisibility = true;
            try
            {
                // solange Config visibility nicht in der Datenbank hinterlegt wurde , muss man es von das CYRANIA Webapi aufrufen
                var resultConfigVisibilityDatas = await Service.GetConfigVisibilityDatas(App.PerId, App.Pwd);
                if (resultConfigVisibilityDatas != null)
                {
                    // The result is cast directly. Any other type throws and is reported by the
                    // catch at the end. Unknown names are ignored, a repeated name means the last
                    // one wins, and flags with no entry keep false.
                    foreach (ConfigVisibilityData configVisibilityData in (List<ConfigVisibilityData>)resultConfigVisibilityDatas)
                    {
                        switch (configVisibilityData.Name)
                        {
                            case "show_mobilie":
                                {
                                    ShowMobilie = configVisibilityData.IsVisible;
                                break;
                            }
                            case "show_kmg":
                                {
                                    ShowKmg = configVisibilityData.IsVisible;
                                break;
                            }
                            case "show_kmp":
                                {
                                    ShowKmp = configVisibilityData.IsVisible;
                                break;
                            }
                            case "show_mittagessen":
                                {
                                    ShowMittagessen = configVisibilityData.IsVisible;
                                break;
                            }
                            case "show_artikel":
                                {
                                        ShowArtikel = configVisibilityData.IsVisible;
                                break;
                            }
                        }
                    }

                    // The km area is shown when at least one of the two km fields is enabled.
                    IsKmVisibility = ShowKmg || ShowKmp;
                }
                else
                {
                    await App.Current.MainPage.DisplayAlert("Problem", "Konfigurationsfehler bei sichtbaren Feldern zb.'Mittagessen, KmPrivat...'", null, "OK");
                }
                
                // hier rufe ich den letzten StdData und setze das datum auf das heutige datum.
                var result = await Service.GetStdData(App.PerId, App.Pwd, stdDataId,date);
                var resultHandle = await HandleResponseServiceApi(result);
                // The rest of the loading goes on only when Item1 is false; otherwise StdData
                // stays null and no lists are filled.
                if (!resultHandle.Item1)
                {
                    var stdData = resultHandle.Item2 as StdData;

                    this.StdData = stdData;
                    // The date passed in replaces the loaded record's date, so a loaded entry is
                    // edited for the chosen day.
                    this.StdData.Datum = date;

                 


                    // hier rufe ich alle disponierten Projekt
                    result = await Service.GetProjekte(App.PerId, App.Pwd);
                    resultHandle = await HandleResponseServiceApi(result);
                    if (!resultHandle.Item1)
                    {
                        (resultHandle.Item2 as List<ProjektData>)?.ForEach(x => { ProjektDatas.Add(x); });

                        // A ProjektId of 0 means no stored project, so nothing is selected and the
                        // cascade does not start.
                        if (stdData?.ProjektId != 0)
                        {
                            var data = ProjektDatas?.FirstOrDefault(x => x.ProjektId == stdData?.ProjektId);
                            // Setting the project here starts GoToNextProjektstruktur, which goes
                            // on to restore the stored Teilprojekt, Abschnitt, Arbeitsart and
                            // Artikel. For example, ids 5/12/30/7 are reselected level by level
                            // while each one is found in its list.
                            if (data != null) ProjekteSelectedItem = data;
                            // ansonsten müssen alle StdData auf 0 gesetzt werden
                            else
                            {
                                // When the stored project is not among the loaded projects, all
                                // dependent ids are cleared so that no stale ids are sent.
                                StdData.ProjektId = 0;
                                StdData.ProjektstruktId = 0;
                                StdData.ProjektabschnittId = 0;
                                StdData.ArbeitsartId = 0;
                                StdData.ProjektArtikelId = 0;
                            }

                        }
                    }

                    result = await Service.GetMobilien(App.PerId, App.Pwd);
                    resultHandle = await HandleResponseServiceApi(result);
                    if (!resultHandle.Item1)
                    {
                        var mobilieReturn = resultHandle.Item2 as List<MobilieData>;
                        // The list is cleared before filling, so a repeated load does not
                        // duplicate entries.
                        MobilieDatas.Clear();
                        mobilieReturn?.ForEach(x => { MobilieDatas.Add(x); });
                        if (stdData?.ArtikelIdMobilie != 0)
                        {
                            // When no Mobilie matches, FirstOrDefault gives null. The selection is
                            // already null, so the setter returns early and ArtikelIdMobilie keeps
                            // its loaded value.
                            MobilieDataSelected =
                                MobilieDatas?.FirstOrDefault(x => x.ArtId == stdData?.ArtikelIdMobilie);
                        }
                    }

                }
            }
            catch (Exception e)
            {
                // Errors from any loading step, including a failed cast, end all further loading
                // and show one alert.
                await Application.Current.MainPage.DisplayAlert("Problem", e.Message, null, "OK");
            }


        }

        /// <summary>
        /// Each selection setter follows the same pattern: ignore a repeat, write the id into
        /// StdData (0 for null), notify, then load the next level when the value is not null.
        /// </summary>
        public ProjektData ProjekteSelectedItem
        {
            get { return _projekteSelectedItem; }
            set 
            {
                // Ignoring a repeated value stops a rebound picker from reloading the whole chain.
                if (value == ProjekteSelectedItem) return;

                _projekteSelectedItem = value;
                StdData.ProjektId = value?.ProjektId ?? 0;
                OnPropertyChanged("ProjekteSelectedItem");
                // wenn man auswählt wird die Auswahl zurrückgesetzt...
                if (value == null) return;
                // The loader is async void and not awaited, so the setter returns before the
                // Teilprojekt list arrives.
                GoToNextProjektstruktur(value.ProjektId);

            }
        }
        // hier holt sich der CbxTeilprojekt das Projectstrukture ?
        public ProjektstrukturData ProjektstrukturDataSelected
        {
            get { return _projektstrukturDataSelected; }
            set
            {
                if (value == ProjektstrukturDataSelected) return;
                _projektstrukturDataSelected = value;
                StdData.ProjektstruktId = value?.TeilprojektId ?? 0;
                OnPropertyChanged("ProjektstrukturDataSelected");
                if (value == null) return;
                GoToNextAbschnitte(value.TeilprojektId);
            }
        }

        public AbschnittData AbschnittSelected
        {
            get { return _abschnittSelected; }
            set
            {
                if (value == AbschnittSelected) return;
                _abschnittSelected = value;
                // Null clears the id to 0 and stops the cascade at this level.
                StdData.ProjektabschnittId = value?.ProjektabschnittId ?? 0;
                OnPropertyChanged("AbschnittSelected");
                if (value == null) return;
                GoToNextArbeitsarten(value.ProjektabschnittId);
            }
        }

        public ArbeitsartData ArbeitsartDataSelected
        {
            get { return _arbeitsartDataSelected; }
            set 
            {
                if (value == ArbeitsartDataSelected) return;
                _arbeitsartDataSelected = value;
                // The id is written before the null check, so clearing the selection also zeroes
                // ArbeitsartId.
                StdData.ArbeitsartId = value?.ArbeitsartId ?? 0;
                OnPropertyChanged("ArbeitsartDataSelected");
                if (value == null) return;
                StdData.ArbeitsartId = value.ArbeitsartId;
                GoToNextArtikel(value.ArbeitsartId);
            }
        }

        public ProjektArtikelData ProjektArtikelDataSelected
        {
            get { return _projektArtikelDataSelected; }
            set 
            {
                // The last level has no loader below it; it only mirrors the chosen
                // ProjektArtikelId into StdData.
                if (value == ProjektArtikelDataSelected) return;
                _projektArtikelDataSelected = value; 
                OnPropertyChanged("ProjektArtikelDataSelected");
                StdData.ProjektArtikelId = value?.ProjektArtikelId ?? 0;
                if (value == null) return;
                StdData.ProjektArtikelId = value.ProjektArtikelId;
            }
        }

        public MobilieData MobilieDataSelected
        {
            get { return _mobilieDataSelected; }
            set 
            {
                // The Mobilie choice is separate from the project cascade; only ArtikelIdMobilie
                // changes.
                if (value == MobilieDataSelected) return;
                _mobilieDataSelected = value;
                StdData.ArtikelIdMobilie = value?.ArtId ?? 0;
                OnPropertyChanged("MobilieDataSelected");
            }
        }

        /// <summary>
        /// Reloads the Teilprojekt list for a project. It then tries to reselect the
        /// ProjektstruktId still held in StdData, which restores a loaded record or keeps a choice
        /// when the project stays the same.
        /// </summary>
        private async void GoToNextProjektstruktur(int projektId)
        {
            try
            {
                var result = await Service.GetProjektstrukturen(App.PerId, App.Pwd, projektId);
                var resultHandle = await HandleResponseServiceApi(result);
                if (!resultHandle.Item1)
                {
                    var data = resultHandle.Item2 as List<ProjektstrukturData>;
                    // The existing collection is cleared and refilled, so bindings keep the same
                    // instance.
                    ProjektstrukturDatas.Clear();
                    data?.ForEach(x => { ProjektstrukturDatas.Add(x); });
                    // A stored id of 0 means nothing to restore, and the else branch clears every
                    // lower level.
                    if (StdData.ProjektstruktId != 0)
                    {
                        var storedProjektstruktur = ProjektstrukturDatas?.FirstOrDefault(x => x.TeilprojektId == StdData.ProjektstruktId);
                        // Reselecting through the setter goes on to load the Abschnitte.
                        if (storedProjektstruktur != null) ProjektstrukturDataSelected = storedProjektstruktur;
                        else
                        {
                            // The stored Teilprojekt is not part of this project, so its id and
                            // every lower id are zeroed.
                            StdData.ProjektstruktId = 0;
                            StdData.ProjektabschnittId = 0;
                            StdData.ArbeitsartId = 0;
                            StdData.ProjektArtikelId = 0;

                            // Lower lists are set to null. The Abschnitt, Arbeitsart and Artikel
                            // loaders recreate a list when they find null.
                            Abschnitts = null;
                            ArbeitsartDatas = null;
                            ProjektArtikelDatas = null;
                        }
                    }
                    else
                    {
                        StdData.ProjektstruktId = 0;
                        StdData.ProjektabschnittId = 0;
                        StdData.ArbeitsartId = 0;
                        StdData.ProjektArtikelId = 0;

                        Abschnitts = null;
                        ArbeitsartDatas = null;
                        ProjektArtikelDatas = null;
                    }

                }
            }
            catch (Exception e)
            {
                await App.Current.MainPage.DisplayAlert("Problem", "ProjektSelected:  " + e.Message, null, "OK");
            }
        }

        /// <summary>
        /// Same pattern one level down: load the Abschnitte for a Teilprojekt, then reselect the
        /// stored ProjektabschnittId or clear it and the levels below.
        /// </summary>
        private async void GoToNextAbschnitte(int teilprojectId)
        {
            try
            {
                var result = await Service.GetAbschnitte(App.PerId, App.Pwd, teilprojectId);
                var resultHandle = await HandleResponseServiceApi(result);
                if (!resultHandle.Item1)
                {
                    // Needed because GoToNextProjektstruktur may have set this list to null.
                    if (Abschnitts == null) Abschnitts = new ObservableCollection<AbschnittData>();
                    var data = resultHandle.Item2 as List<AbschnittData>;
                    Abschnitts.Clear();
                    data?.ForEach(x => { Abschnitts.Add(x); });
                    if (StdData.ProjektabschnittId != 0)
                    {
                        var storedAbschnitt = Abschnitts?.FirstOrDefault(x => x.ProjektabschnittId == StdData.ProjektabschnittId);

                        // Reselecting starts GoToNextArbeitsarten for that Abschnitt.
                        if (storedAbschnitt != null) AbschnittSelected = storedAbschnitt;
                        // ansonsten müssen alle StdData auf 0 gesetzt werden
                        else
                        {
                            StdData.ProjektabschnittId = 0;
                            StdData.ArbeitsartId = 0;
                            StdData.ProjektArtikelId = 0;
                            ArbeitsartDatas = null;
                            ProjektArtikelDatas = null;
                        }
                    }
                    else
                    {
                        StdData.ProjektabschnittId = 0;
                        StdData.ArbeitsartId = 0;
                        StdData.ProjektArtikelId = 0;
                        ArbeitsartDatas = null;
                        ProjektArtikelDatas = null;
                    }
                }

            }
            catch (Exception e)
            {
                await App.Current.MainPage.DisplayAlert("Problem", "ProjektstrukturDataSelected:  " + e.Message, null, "OK");
            }


        }

        /// <summary>
        /// Loads the Arbeitsarten for an Abschnitt within the currently selected Teilprojekt.
        /// </summary>
        private async void GoToNextArbeitsarten(int projectabschnittId)
        {
            try
            {
                // Reads the selected Teilprojekt, so one must be set; a null selection throws into
                // the catch below.
                var teilprojectId = ProjektstrukturDataSelected.TeilprojektId;
                var result = await Service.GetArbeitsarten(App.PerId, App.Pwd, projectabschnittId, teilprojectId);
                var resultHandle = await HandleResponseServiceApi(result);
                if (!resultHandle.Item1)
                {
                    var data = resultHandle.Item2 as List<ArbeitsartData>;

                    // Needed because an earlier level may have set this list to null.
                    if (ArbeitsartDatas == null) ArbeitsartDatas = new ObservableCollection<ArbeitsartData>();
                    ArbeitsartDatas.Clear();

                    data.ForEach(x => { ArbeitsartDatas.Add(x); });
                    // existiert die Id der Arbeitsart = Null dann ist auch die Arbeitsart = null
                    if (StdData.ArbeitsartId != 0)
                    {
                        var storedArbeitsart = ArbeitsartDatas?.FirstOrDefault(x => x.ArbeitsartId == StdData.ArbeitsartId);
                        // Reselecting starts GoToNextArtikel for the restored Arbeitsart.
                        if (storedArbeitsart != null) ArbeitsartDataSelected = storedArbeitsart;
                        // ansonsten müssen alle StdData auf 0 gesetzt werden
                        else
                        {
                            StdData.ArbeitsartId = 0;
                            StdData.ProjektArtikelId = 0;
                            ProjektArtikelDatas = null;
                        }
                    }
                    else
                    {
                        StdData.ArbeitsartId = 0;
                        StdData.ProjektArtikelId = 0;
                        ProjektArtikelDatas = null;
                    }


                }

            }
            catch (Exception e)
            {
                await App.Current.MainPage.DisplayAlert("Problem", "AbschnittSelected:  " + e.Message, null, "OK");
            }

        }

        /// <summary>
        /// Loads the articles for the selected Teilprojekt, Abschnitt and Arbeitsart. Both
        /// selections above must be set, or the call throws into the catch below.
        /// </summary>
        private async void GoToNextArtikel(int arbeitsartId)
        {
            try
            {
                var result = await Service.GetProjektArtikel(App.PerId, App.Pwd, ProjektstrukturDataSelected.TeilprojektId, AbschnittSelected.ProjektabschnittId,arbeitsartId);
                var resultHandle = await HandleResponseServiceApi(result);
                if (!resultHandle.Item1)
                {
                    var data = resultHandle.Item2 as List<ProjektArtikelData>;
                    // Needed because an earlier level may have set this list to null.
                    if (ProjektArtikelDatas == null) ProjektArtikelDatas = new ObservableCollection<ProjektArtikelData>();
                    ProjektArtikelDatas.Clear();
                    data?.ForEach(x => { ProjektArtikelDatas.Add(x); });
                    // A stored article id that is not in the new list is reset to 0, so it is
                    // never sent for the wrong Arbeitsart.
                    if (StdData.ProjektArtikelId != 0)
                    {
                        var storedArtikel = ProjektArtikelDatas?.FirstOrDefault(x => x.ProjektArtikelId == StdData.ProjektArtikelId);
                        if (storedArtikel != null) ProjektArtikelDataSelected = storedArtikel;
                        // ansonsten müssen alle StdData auf 0 gesetzt werden
                        else StdData.ProjektArtikelId = 0;
                    }
                    else
                    {
                        StdData.ProjektArtikelId = 0;
                    }


                }

            }
            catch (Exception e)
            {
                await App.Current.MainPage.DisplayAlert("Problem", "ArbeitsartDataSelected:  " + e.Message, null, "OK");
            }
        }
    }

}
