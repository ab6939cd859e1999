/*
 * Loads the user's holiday balance, flexitime balance and holiday requests, and books a new
 * holiday request for a date range. The constructor creates the group collection, wires the
 * command and starts InitAsync without awaiting it, then sets the default dates. InitAsync first
 * asks the service whether booking is allowed and stores the answer in _canFerienBook, which
 * ExecuteBookHolydaysCommand checks before sending anything. After a successful booking the
 * request list is fetched again and rebuilt through AddToCollection. IsLoading is set around the
 * service calls so the view can show progress.
 */
namespace CYRANIA.MobileApp.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows.Input;
    using CYRANIA.MobileApp.Model;
    using CYRANIA.Shared.Model;
    using Xamarin.Forms;

    public class HolydaysBookViewModel : BaseViewModel
    {
        private bool _isLoading;

        private string _ferienSaldo;

        /// <summary>
        /// Stays false until InitAsync has read the server's answer, so a booking tried before then
        /// is refused with the configuration alert.
        /// </summary>
        private bool _canFerienBook;

        private string _gleitarbeitszeit;

        private ObservableCollection<FerienTagGroup> _ferienFromToCollection;

        public ICommand BookHolydaysCommand { get; set; }

        private void InitCommands()
        {
            this.BookHolydaysCommand = new Command(this.ExecuteBookHolydaysCommand);
        }

        /// <summary>
        /// async void, so exceptions cannot reach the command's caller; the catch below handles
        /// them.
        /// </summary>
        private async void ExecuteBookHolydaysCommand()
        {
            // The alert stops the booking; no request is sent.
            if (!this._canFerienBook)
            {
                await Application.Current.MainPage.DisplayAlert("Konfigurations Problem", this.CanFerienNotBookMessage(), null, "OK");
                return;
            }

            this.IsLoading = true;
            try
            {
                // DateFrom and DateTo are sent as they stand, with no check in this method that To
                // lies after From.
                var response = await Service.SetFerien(App.PerId, App.Pwd, new FerienData() { From = this.DateFrom, To = this.DateTo });
                var result = await this.HandleResponseServiceApi(response);
                // Loading ends once the booking reply is handled; the list refresh below runs
                // without the loading flag.
                this.IsLoading = false;
                if (result.Item1)
                {
                    return;
                }

                // Item2 is unboxed as a bool; false stops here with no message from this method.
                if (!(bool)result.Item2)
                {
                    return;
                }

                // The alert is posted and not awaited, so the refresh below starts while it is
                // still open.
                Device.BeginInvokeOnMainThread(() => { Application.Current.MainPage.DisplayAlert("Info", "Die Ferienanfrage wurde erfolgreich eingetragen.", null, "OK"); });

                response = await Service.GetFerienFromTo(App.PerId, App.Pwd);
                var ferienResult = await this.HandleResponseServiceApi(response);
                if (ferienResult.Item1)
                {
                    return;
                }

                var model = ferienResult.Item2 as List<FerienTagModel>;

                // Cleared first because AddToCollection appends three new groups on every call;
                // without this the groups would double.
                this.FerienFromToCollection.Clear();
                this.AddToCollection(model);
            }
            catch (Exception ex)
            {
                this.IsLoading = false;
                Device.BeginInvokeOnMainThread(() => { Application.Current.MainPage.DisplayAlert("Fehler", ex.Message, null, "OK"); });
            }
        }

        public HolydaysBookViewModel()
        {
            try
            {
                this.FerienFromToCollection = new ObservableCollection<FerienTagGroup>();
                this.IsLoading = true;
                this.InitCommands();
                this.InitAsync();
                // Default range: day 30 to day 37 counted from today, seven days apart.
                this.DateFrom = DateTime.Today.AddDays(30);
                this.DateTo = DateTime.Today.AddDays(37);
            }
            catch (Exception ex)
            {
                // InitAsync handles its own errors, so this catch covers the collection, command
                // and date setup.
                Application.Current.MainPage.DisplayAlert("Fehler", ex.Message, null, "OK");
            }
        }

        public async void InitAsync()
        {
            try
            {
                // Both balances show "0" until the saldo reply arrives, and keep it if that call
                // fails.
                this.FerienSaldo = "0";
                this.Gleitarbeitszeit = "0";
                var responseCanFerienBook = await Service.GetCanFerienBook(App.PerId, App.Pwd);
                var resultCanFerienBook = await this.HandleResponseServiceApi(responseCanFerienBook);
                if (resultCanFerienBook.Item1)
                {
                    // If the booking check fails, the method returns and loading ends.
                    this.IsLoading = false;
                    return;
                }

                // A false answer is stored and alerted, but loading still goes on for the balances
                // and the list.
                this._canFerienBook = (bool)resultCanFerienBook.Item2;

                if (!this._canFerienBook)
                {
                    await Application.Current.MainPage.DisplayAlert("Konfigurations Problem", this.CanFerienNotBookMessage(), null, "OK");
                }

                var response = await Service.GetSaldoData(App.PerId, App.Pwd);
                var result = await this.HandleResponseServiceApi(response);
                // A failed saldo call leaves both values at "0" and does not stop the list
                // request.
                if (!result.Item1)
                {
                    var saldo = result.Item2 as SaldoModel;

                    // InvariantCulture makes the text independent of the device language, so any
                    // decimal separator is a dot.
                    this.Gleitarbeitszeit = saldo.glaz.ToString(CultureInfo.InvariantCulture);
                    this.FerienSaldo = saldo.ferien.ToString(CultureInfo.InvariantCulture);
                }

                // response and result are reused for the list request.
                response = await Service.GetFerienFromTo(App.PerId, App.Pwd);
                result = await this.HandleResponseServiceApi(response);
                if (!result.Item1)
                {
                    var model = result.Item2 as List<FerienTagModel>;
                    if (model == null)
                    {
                        // A reply that is not a list also returns here, and loading ends.
                        this.IsLoading = false;
                        return;
                    }

                    // No Clear here, since the collection is still empty from the constructor.
                    this.AddToCollection(model);
                }

                this.IsLoading = false;
            }
            catch (Exception ex)
            {
                await Application.Current.MainPage.DisplayAlert("Fehler", ex.Message, null, "OK");
                this.IsLoading = false;
            }
        }

        /// <summary>
        /// Always adds exactly three groups in a fixed order. A request whose status matches none
        /// of the filters is left out; NichtErforderlich counts as checked.
        /// </summary>
        public void AddToCollection(List<FerienTagModel> model)
        {
            this.FerienFromToCollection.Add(new FerienTagGroup("In Bearbeitung", model.Where(o => o.FreigabeStatus == FreigabeStatus.NichtErteilt).ToList()));
            this.FerienFromToCollection.Add(new FerienTagGroup("Überprüft", model.Where(o => o.FreigabeStatus == FreigabeStatus.Erteilt || o.FreigabeStatus == FreigabeStatus.NichtErforderlich).ToList()));
            this.FerienFromToCollection.Add(new FerienTagGroup("Gebucht", model.Where(o => o.FreigabeStatus == FreigabeStatus.Gebucht).ToList()));
        }

        public ObservableCollection<FerienTagGroup> FerienFromToCollection
        {
            get { return this._ferienFromToCollection; }
            set
            {
                this._ferienFromToCollection = value;
                this.OnPropertyChanged("FerienFromToCollection");
            }
        }

        public string FerienSaldo
        {
            get { return this._ferienSaldo; }
            set
            {
                this._ferienSaldo = value;
                this.OnPropertyChanged("FerienSaldo");
            }
        }

        public string Gleitarbeitszeit
        {
            get { return this._gleitarbeitszeit; }
            set
            {
                this._gleitarbeitszeit = value;
                this.OnPropertyChanged("Gleitarbeitszeit");
            }
        }

        public DateTime DateFrom
        {
            get { return this._dateFrom; }
            set { this._dateFrom = value; }
        }

        public DateTime DateTo { get; set; }

        public bool IsLoading
        {
            get { return this._isLoading; }
            set
            {
                this._isLoading = value;
                this.OnPropertyChanged("IsLoading");
            }
        }

        private DateTime _dateFrom;

        /// <summary>
        /// The same text is used by InitAsync at load and by the command when booking is refused.
        /// </summary>
        private string CanFerienNotBookMessage()
        {
            return "Momentan können keine Ferien gebucht werden. Bitte melden beim Sekretariat.";
        }
    }
}
