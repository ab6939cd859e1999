/*
 * Exposes the info text of a given event, copied once when the view model is built.
 */
namespace CYRANIA.MobileApp.ViewModel
{
    using CYRANIA.Shared.Model;

    public class EventInfoDetailViewModel : BaseViewModel
    {
        public EventInfoDetailViewModel(EventsDataView eventsDataView)
        {
            this.Info = eventsDataView.EventInfo;
        }

        public string Info { get; set; }
    }
}
