/*
 * Sends the user's yes/no answer and comment for one event registration to the service and, on
 * success, closes the detail page. The constructor captures eventPerId in the command, and the
 * bound IsConfirmationYes and Comment properties supply the rest of the request. IsChange starts
 * false and turns true only after the update succeeds, so code holding this view model can tell
 * whether the answer was saved.
 */
namespace CYRANIA.MobileApp.ViewModel
{
    using CYRANIA.Shared.Model;
    using System;
    using System.Windows.Input;
    using Xamarin.Forms;

    public class EventConfirmationDetailViewModel : BaseViewModel
    {
        private string _comment;

        private bool _isConfirmationYes;

        public EventConfirmationDetailViewModel(int eventPerId)
        {
            this.IsChange = false;
            this.ConfirmationCommand = new Command(async () =>
            {
                try
                {
                    // The date sent is today's date at midnight, not a date taken from the event.
                    var response = await Service.UpdateEventPer(App.PerId, App.Pwd, new EventsPerData() { EventPerId = eventPerId, EventIsRegister = this.IsConfirmationYes, EventPerComment = this.Comment, Date = DateTime.Today });
                    var result = await this.HandleResponseServiceApi(response);
                    if (result.Item1)
                    {
                        return;
                    }

                    // Item2 is unboxed as a bool here; false keeps the page open and leaves
                    // IsChange false.
                    if (!(bool)result.Item2)
                    {
                        return;
                    }

                    this.IsChange = true;
                    // The pop is posted to the main thread; the null-conditional skips it when
                    // MainPage is null.
                    Device.BeginInvokeOnMainThread(() => ((MasterDetailPage)Application.Current.MainPage)?.Detail.Navigation.PopAsync());
                }
                catch (Exception ex)
                {
                    // Any exception, including one from the casts above, is shown as an alert, and
                    // IsChange stays false.
                    await Application.Current.MainPage.DisplayAlert("Problem", ex.Message, null, "OK");
                }
            });
        }

        public bool IsChange { get; set; }

        public ICommand ConfirmationCommand { get; set; }

        public bool IsConfirmationYes
        {
            get { return this._isConfirmationYes; }
            set
            {
                this._isConfirmationYes = value;
                this.OnPropertyChanged("IsConfirmationYes");
            }
        }

        public string Comment
        {
            get { return this._comment; }
            set
            {
                this._comment = value;
                this.OnPropertyChanged("Comment");
            }
        }
    }
}
