/*
 * Fetches the signed-in person's events from the service, wraps each one in an EventItem and adds
 * it to a bindable collection. IsLoading is true while the fetch runs, and any exception is shown
 * as an alert.
 */
namespace CYRANIA.MobileApp.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using CYRANIA.MobileApp.Model;
    using CYRANIA.Shared.Model;
    using Xamarin.Forms;

    /// <summary>
    /// Loads the event list sorted by event date.
    /// </summary>
    public class MainMenuEventsBookViewModel : BaseViewModel
    {
        private bool _isLoading;

        private ObservableCollection<EventItem> _eventDataViewCollection;

        private void InitCommands()
        {
        }

        public MainMenuEventsBookViewModel()
        {
            // The collection must exist before InitDatas runs, because its continuation adds items
            // to it.
            this.EventDataViewCollection = new ObservableCollection<EventItem>();
            // InitDatas is async void and is not awaited, so the constructor returns before the
            // events arrive.
            this.InitDatas();
            this.InitCommands();
        }

        public async void InitDatas()
        {
            try
            {
                this.IsLoading = true;

                // Nothing is cleared before the fetch, so each call of InitDatas adds its events
                // after those already in the collection.
                var response = await Service.GetEventsDataViews(App.PerId, App.Pwd);
                var result = await this.HandleResponseServiceApi(response);
                // On an error or a missing list the method returns and loading ends.
                if (result.Item1)
                {
                    this.IsLoading = false;
                    return;
                }

                // A reply that is not a List of EventsDataView gives null here, leaving the
                // collection empty with no message.
                var eventsDataViews = result.Item2 as List<EventsDataView>;
                if (eventsDataViews == null)
                {
                    this.IsLoading = false;
                    return;
                }

                // Events are added in date order, oldest first.
                foreach (var item in eventsDataViews.OrderBy(x => x.EventDate).ToList())
                {
                    this.EventDataViewCollection.Add(new EventItem(item));
                }

                this.IsLoading = false;
            }
            catch (Exception ex)
            {
                // Loading is cleared before the alert is awaited, so the indicator stops while the
                // message shows.
                this.IsLoading = false;
                await Application.Current.MainPage.DisplayAlert("Fehler", ex.Message, null, "OK");
            }
        }

        public ObservableCollection<EventItem> EventDataViewCollection
        {
            get { return this._eventDataViewCollection; }
            set
            {
                this._eventDataViewCollection = value;
                this.OnPropertyChanged("EventDataViewCollection");
            }
        }

        public bool IsLoading
        {
            get { return this._isLoading; }
            set
            {
                this._isLoading = value;
                this.OnPropertyChanged("IsLoading");
            }
        }
    }
}
