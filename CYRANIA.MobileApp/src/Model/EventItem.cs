/*
 * Adapts one EventsDataView record into a bindable list item. The constructor picks a confirmation
 * look from the record's EventIsRegister, computes IsPdfAvailable and builds four commands that
 * push info, confirmation or PDF pages onto the Detail navigation of the current MasterDetailPage.
 * SetOptions is the one place that maps a ConfirmationOption to background, icon and info colours,
 * and for a yes or no answer it also writes that answer into the shared record. The confirmation
 * command reads the user's choice back when its page disappears and passes it through SetOptions,
 * which keeps the record and the visuals in step. Exceptions thrown inside each command's try
 * block are shown to the user as an alert rather than rethrown.
 */
using CYRANIA.MobileApp.Utilities;
using CYRANIA.MobileApp.View;
using CYRANIA.MobileApp.ViewModel;
using CYRANIA.Shared.Model;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Color = Xamarin.Forms.Color;

namespace CYRANIA.MobileApp.Model
{
    /// <summary>
    /// Wraps one EventsDataView for the list and derives colours and icons from its tri-state
    /// EventIsRegister: null means no answer, true means confirmed, false means declined.
    /// </summary>
    public class EventItem : BasePropertyChanged
    {
        /// <summary>
        /// Besides the visuals, Confrimation and NotConfirmation also write EventIsRegister back to
        /// the shared EventsDataView. None leaves it untouched.
        /// </summary>
        public  void SetOptions(ConfirmationOption opt)
        {
            // The None case and the two answered cases swap colours. None paints the item grey
            // with white info text, while either answer paints it white with grey info text. The
            // two answered looks therefore differ only by their icon and the flag they store.
            switch (opt)
            {
                case ConfirmationOption.None:
                    BackGroundEventItem = Color.LightGray;
                    ImageSource = ImageSource.FromResource(
                        "CYRANIA.MobileApp.Icons.icons8addFavorite96.png",
                        typeof(App));
                    InfoTextColor = Color.White;
                    InfoBackGroundColor = Color.LightGray;
                    break;
                case ConfirmationOption.Confrimation:
                    BackGroundEventItem = Color.White;
                    ImageSource = ImageSource.FromResource(
                        "CYRANIA.MobileApp.Icons.icons8lol96.png",
                        typeof(App));
                    EventsDataView.EventIsRegister = true;
                    InfoTextColor = Color.LightGray;
                    InfoBackGroundColor = Color.White;
                    break;
                case ConfirmationOption.NotConfirmation:
                    BackGroundEventItem = Color.White;
                    ImageSource = ImageSource.FromResource(
                        "CYRANIA.MobileApp.Icons.icons8traurig96.png",
                        typeof(App));
                    EventsDataView.EventIsRegister = false;
                    InfoTextColor = Color.LightGray;
                    InfoBackGroundColor = Color.White;
                    break;
                // Any value outside the three known options leaves every property and the record
                // untouched.
                default:
                    return;
            }
        }
        public EventItem(EventsDataView eventsDataView)
        {
            // The PDF icon is set once here, and SetOptions never changes it.
            ImageSourcePdf = ImageSource.FromResource(
                "CYRANIA.MobileApp.Icons.icons8pdffilled50.png",
                typeof(App));
            // EventsDataView must be assigned before SetOptions runs, because the Confrimation and
            // NotConfirmation branches write into it. A null argument throws on the
            // EventIsRegister read below.
            EventsDataView = eventsDataView;

            // The null check must come first, because null means the member has not answered yet
            // and gets the grey "None" look.
            if (eventsDataView.EventIsRegister == null)
            {
                SetOptions(ConfirmationOption.None);
            }
            else
            {
                if (eventsDataView.EventIsRegister == true)
                {
                    // Reapplying the existing answer writes the same value back to
                    // EventIsRegister, so construction leaves the record's answer as it was.
                    SetOptions(ConfirmationOption.Confrimation);
                   
                }
                else
                {
                    SetOptions(ConfirmationOption.NotConfirmation);
                }
            }

            // The flag is set only here at construction, so it won't follow later changes to the
            // PDF fields.
            IsPdfAvailable = (eventsDataView.EventPdf != null) || (eventsDataView.EventPdfAdditive != null);

            // The info page's view model gets the same EventsDataView instance, so both work on
            // one record. If MainPage is not a MasterDetailPage, the null-conditional skips the
            // push and nothing is shown.
            OpenEventInfoCommand = new Command(async () =>
            {
                try
                {
                    var eventInfoDetail = new EventInfoDetail
                    {
                        BindingContext = new EventInfoDetailViewModel(EventsDataView)
                    };

                    (Application.Current.MainPage as MasterDetailPage)?
                        .Detail.Navigation.PushAsync(eventInfoDetail);
                }
                catch (Exception e)
                {
                    await Application.Current.MainPage.DisplayAlert(
                        "Fehler",
                        e.Message, null, "OK");
                }
            });
            ConfirmationEventCommand = new Command(async () =>
            {
                try
                {
                    // Blocks changes only when the deadline is strictly before today and an answer
                    // already exists. An unanswered event can still be answered after the
                    // deadline, and the deadline day itself is still open.
                    if ((EventsDataView.EventDeadlineDate != null) &&
                        ((DateTime)EventsDataView.EventDeadlineDate < DateTime.Today) &&
                        EventsDataView.EventIsRegister != null)
                    {
                        // The return after this alert ends the command, so no confirmation page is
                        // created and the record keeps its current answer and comment.
                        await Application.Current.MainPage.DisplayAlert(
                            "Info",
                            "Anmeldefrist ist vorbei!",
                            null,
                            "OK");

                        return;
                    }

                    // GetValueOrDefault turns an unanswered null into false, so the page opens
                    // with yes unselected for both a declined and an unanswered event. The comment
                    // is preloaded from the record.
                    var eventConfirmationDetail = new EventConfirmationDetail
                    {
                        BindingContext = new EventConfirmationDetailViewModel(EventsDataView.EventPerId)
                        {
                            Comment = EventsDataView.EventPerComment,
                            IsConfirmationYes = EventsDataView.EventIsRegister.GetValueOrDefault()
                        }
                    };

                    // The result is read back when the page closes, because the confirmation page
                    // reports nothing else. Visuals change only if IsChange is set, but the
                    // comment is always copied back, even if unchanged.
                    eventConfirmationDetail.Disappearing += (sender, e) =>
                    {
                        // The casts guard against a sender that is not the confirmation page, or
                        // one whose binding context is a different type. In either case the
                        // handler returns without touching the item or the record.
                        var viewModel = ((sender as EventConfirmationDetail)?.BindingContext as EventConfirmationDetailViewModel);
                        if (viewModel == null) return;

                        if (viewModel.IsChange)
                        {
                            // This also updates EventsDataView.EventIsRegister through SetOptions,
                            // so a later deadline check sees the new answer.
                            SetOptions(viewModel.IsConfirmationYes
                                ? ConfirmationOption.Confrimation
                                : ConfirmationOption.NotConfirmation);
                        }

                        // Unlike the answer, the comment goes straight into the record and does
                        // not pass through SetOptions, so no visual property changes because of
                        // it.
                        EventsDataView.EventPerComment = viewModel.Comment;
                    };


                    (Application.Current.MainPage as MasterDetailPage)?
                        .Detail.Navigation.PushAsync(eventConfirmationDetail);
                }
                catch (Exception e)
                {
                    await Application.Current.MainPage.DisplayAlert(
                        "Fehler",
                        e.Message, null, "OK");
                }
            });

            // The null check runs when the command fires, independent of IsPdfAvailable. A missing
            // invitation PDF shows an info alert instead of opening a page.
            EinladungPdfOpenCommand = new Command(async () =>
            {
                try
                {
                    if (EventsDataView.EventPdf != null)
                    {
                        // Reads the PDF from the constructor argument rather than the
                        // EventsDataView property. These are the same object unless EventsDataView
                        // is reassigned.
                        var webView = await Utilites.WritePdfLocalFromByteArray(eventsDataView.EventPdf);

                        // The web view returned by the utility becomes the only content of a new
                        // page, which is pushed onto the Detail navigation.
                        var contentPage = new ContentPage
                        {
                            Content = webView
                        };

                        (Application.Current.MainPage as MasterDetailPage)?
                            .Detail.Navigation.PushAsync(contentPage);
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert(
                            "Info",
                            "Kein Pdf vorhanden!",
                            null,
                            "OK");
                    }
                }
                catch (Exception e)
                {
                    await Application.Current.MainPage.DisplayAlert(
                        "Fehler",
                        e.Message, null, "OK");
                }
            });

            // Same flow as the invitation command, but it reads EventPdfAdditive through the
            // EventsDataView property, so it follows whatever record the property holds when the
            // command runs.
            AdditivePdfOpenCommand = new Command(async () =>
            {
                try
                {
                    if (EventsDataView.EventPdfAdditive != null)
                    {
                        var webView = await Utilites.WritePdfLocalFromByteArray(EventsDataView.EventPdfAdditive);

                        var contentPage = new ContentPage
                        {
                            Content = webView
                        };

                        (Application.Current.MainPage as MasterDetailPage)?.Detail.Navigation.PushAsync(contentPage);
                    }
                    else
                    {
                        await Application.Current.MainPage.DisplayAlert(
                            "Info",
                            "Kein Pdf vorhanden!",
                            null,
                            "OK");
                    }
                }
                catch (Exception e)
                {
                    await Application.Current.MainPage.DisplayAlert(
                        "Fehler",
                        e.Message, null, "OK");
                }
            });

        }

        /// <summary>
        /// Set once in the constructor. Its setter raises no PropertyChanged, unlike the colour and
        /// image properties below.
        /// </summary>
        public bool IsPdfAvailable { get; set; }

        public ICommand OpenEventInfoCommand { get; set; }

        public ICommand ConfirmationEventCommand { get; set; }

        public ICommand EinladungPdfOpenCommand { get; set; }

        public ICommand AdditivePdfOpenCommand { get; set; }

        private Color _backGroundEventItem;
        private Color _confrimationButtonColor;
        private ImageSource _imageSource;
        private Color _infoTextColor;
        private Color _infoBackGroundColor;
        private ImageSource _imageSourcePdf;
        /// <summary>
        /// The same instance is handed to the info and confirmation view models built by the
        /// commands. Writes made by SetOptions and the Disappearing handler are therefore visible
        /// to every holder of this record.
        /// </summary>
        public EventsDataView EventsDataView { get; set; }
        /// <summary>
        /// Each visual property setter raises PropertyChanged with its own name on every
        /// assignment, even when the value is unchanged. A call to SetOptions therefore always
        /// refreshes the bound view.
        /// </summary>
        public Color BackGroundEventItem
        {
            get => _backGroundEventItem;
            set
            {
                _backGroundEventItem = value;
                OnPropertyChanged("BackGroundEventItem");
            }
        }

        public ImageSource ImageSource
        {
            get => _imageSource;
            set
            {
                _imageSource = value;
                OnPropertyChanged("ImageSource");
            }
        }

        public ImageSource ImageSourcePdf
        {
            get => _imageSourcePdf;
            set
            {
                _imageSourcePdf = value;
                OnPropertyChanged("ImageSourcePdf");
            }
        }

        public Color InfoTextColor
        {
            get => _infoTextColor;
            set
            {
                _infoTextColor = value;
                OnPropertyChanged("InfoTextColor");
            }
        }

        public Color InfoBackGroundColor
        {
            get => _infoBackGroundColor;
            set
            {
                _infoBackGroundColor = value;
                OnPropertyChanged("InfoBackGroundColor");
            }
        }
    }

    
}
