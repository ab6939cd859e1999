/*
 * Chooses an event row's template from the EventsDataView.EventIsRegister value: true gives
 * IsConfirmation and false gives IsConfirmationCancel. A null item or a null value gives
 * IsNotConfirmation.
 */
using CYRANIA.MobileApp.Model;
using Xamarin.Forms;

namespace CYRANIA.MobileApp.Utilities
{
    public class EventConfirmationDataTemplateSelectorcs : DataTemplateSelector
    {
        public DataTemplate IsConfirmation { get; set; }
        public DataTemplate IsConfirmationCancel { get; set; }
        public DataTemplate IsNotConfirmation { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item == null)
                return this.IsNotConfirmation;
            // The cast throws if a non-null item is not an EventItem.
            var items = ((EventItem)item).EventsDataView;
            if (items.EventIsRegister != null) 
            {
                if (!(bool)items.EventIsRegister)
                    return this.IsConfirmationCancel;
                return this.IsConfirmation;
            }

            return this.IsNotConfirmation;
        }
    }
}
