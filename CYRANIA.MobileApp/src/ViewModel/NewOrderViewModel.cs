/*
 * Drives the new-order screen: it loads the user's projects and delivery locations from the
 * service, narrows the projects by typed text or lets the user pick one in a search popup, loads
 * that project's sub-projects, takes and shrinks a photo, and sends the order. The constructor
 * calls Start without awaiting it, so the lists fill in after the view model already exists. Both
 * ways of picking a project end in ProjektSelected, and its setter starts the sub-project load.
 * ProjektDatas holds the full project list and ProjekItemSource only the filtered part of it. The
 * loading, photo and send steps all share the IsLoading flag.
 */
using CYRANIA.MobileApp.Interfaces;
using CYRANIA.MobileApp.Utilities;
using CYRANIA.MobileApp.View;
using CYRANIA.Shared.Model;
using Rg.Plugins.Popup.Extensions;
using Plugin.Media;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Color = Xamarin.Forms.Color;

namespace CYRANIA.MobileApp.ViewModel
{
    public class NewOrderViewModel : BaseViewModel
    {
        private string _searchProjectText;

        private ObservableCollection<ProjektData> _projekItemSource;
        private ObservableCollection<ProjektstrukturData> _projektstrukturItemSource;
        private ObservableCollection<string> _lieferOrtItemSource;
        private ProjektData _projektSelected;

        private bool _isLoading;
        private ImageSource _imageSource;
        private DateTime _lieferDate;

        private INavigation Navigation;

        public NewOrderViewModel(INavigation navigation)
        {
            Navigation = navigation;
            ProjekItemSource = new ObservableCollection<ProjektData>();
            LieferOrtItemSource = new ObservableCollection<string>();

            // ProjektDatas must exist before Start runs, because Start appends to it and every
            // search popup filters it.
            ProjektDatas = new List<ProjektData>();

            // Sets all commands before Start begins loading.
            InitCommands();
            Start();
        }


        #region Commands
        public ICommand PhotoCommand { get; set; }
        public ICommand SendCommand { get; set; }
        public ICommand ShowImageDetailCommand { get; set; }
        public ICommand SearchProjectTextChangedCommand { get; set; }
        public ICommand TabSearchProjectCommand { get; set; }

        private void InitCommands()
        {
            // This command does nothing, because the SearchProjectText setter does the filtering.
            SearchProjectTextChangedCommand = new Command(() => { });
            TabSearchProjectCommand = new Command(async () =>
            {
                // Each tap creates a new popup view model and subscribes to it. The popup gets a
                // reference to the same ProjektDatas list, not a copy.
                var popViewModel = new ProjectSearchPopupPageViewModel(Navigation, ProjektDatas);
                popViewModel.WantedProjectItem += PassViewModel_WantedProjectItem;

                await Navigation.PushPopupAsync(new ProjectSearchPopupPage(popViewModel));
            });

            PhotoCommand = new Command(ExecutePhotoCommand);
            SendCommand = new Command(async () =>
            {
                IsLoading = true;

                try
                {
                    // The checks run in order: sub-project and location first, then the photo,
                    // then the date. Each failed check clears IsLoading itself, because its return
                    // skips the rest. A project picked without a sub-project fails the first
                    // check.
                    if (ProjektstrukturSelected == null ||
                   LieferOrtSelected == null)
                    {
                        IsLoading = false;
                        await Application.Current.MainPage.DisplayAlert("Info", "Bitte alles ausfüllen!", "OK");
                        return;
                    }

                    if (Image == null)
                    {
                        IsLoading = false;
                        await Application.Current.MainPage.DisplayAlert("Info", "Foto ist erforderlich!", "OK");
                        return;
                    }

                    // Today is accepted and only earlier days are refused. The time of day is not
                    // compared here.
                    if (LieferDate < System.DateTime.Today)
                    {
                        IsLoading = false;
                        await Application.Current.MainPage.DisplayAlert("Info", "Das Lieferdatum ist nicht möglich!", "OK");
                        return;
                    }

                    // The day comes from LieferDate and the hours, minutes and seconds come from
                    // LieferTime. For example, a LieferTime of 14:30:00 gives 14:30 on the chosen
                    // day. The days and milliseconds in LieferTime are dropped.
                    var lieferzeit = new DateTime(LieferDate.Year, LieferDate.Month, LieferDate.Day, LieferTime.Hours, LieferTime.Minutes, LieferTime.Seconds);

                    // The stored credentials go with the order, and Image is the resized byte
                    // array that ExecutePhotoCommand produced.
                    var result = await Service.SetOrder(App.PerId, App.Pwd, new OrderData()
                    {
                        ProjektStrukturId = ProjektstrukturSelected.TeilprojektId,
                        LieferOrt = LieferOrtSelected,
                        LieferZeit = lieferzeit,
                        byteImage = Image

                    });

                    var response = await HandleResponseServiceApi(result);
                    IsLoading = false;

                    // When Item1 is true the command ends here with no message of its own.
                    // Otherwise Item2 is unboxed to bool, and a value that is not a bool throws
                    // into the catch below.
                    if (response.Item1 == true)
                        return;
                    if ((bool)response.Item2)
                        await Application.Current.MainPage.DisplayAlert("Info", "Die Rüstliste wurde erfolgreich gesendet.", "OK");


                }
                catch (Exception ex)
                {
                    IsLoading = false;
                    await Application.Current.MainPage.DisplayAlert("Fehler", ex.Message, "OK");
                }
            });
            ShowImageDetailCommand = new Command(async () =>
            {
                try
                {
                    // There is nothing to show until a photo has been taken.
                    if (ImageSourceContent == null)
                        return;

                    var frame = new Frame
                    {
                        OutlineColor = Color.LightGray,
                        Padding = 5

                    };
                    var image = new Image
                    {
                        Source = ImageSourceContent,
                        Aspect = Aspect.Fill,                      
                        HorizontalOptions = LayoutOptions.CenterAndExpand,
                        VerticalOptions = LayoutOptions.CenterAndExpand
                    };
                    frame.Content = image;

                    // The framed photo goes on a plain page that is pushed onto the detail page's
                    // stack. If MainPage is not a MasterDetailPage, the ?. makes the push a no-op.
                    ContentPage ePage = new ContentPage();
                    ePage.Title = "Foto";
                    ePage.Content = frame;

                    (Xamarin.Forms.Application.Current.MainPage as MasterDetailPage)?
                            .Detail.Navigation.PushAsync(ePage);
                }
                catch (Exception ex)
                {
                    await Application.Current.MainPage.DisplayAlert("Fehler", ex.Message, "OK");
                }
            });
        }
        #endregion

        #region Methods
       private void PassViewModel_WantedProjectItem(object sender, EventArgs e)
        {
            // The cast expects ProjectItemEventArgs, which the popup raises. Setting
            // ProjektSelected below also starts loading the sub-projects.
            ProjectItemEventArgs eventObject = (ProjectItemEventArgs)e;
            // The popup searches ProjektDatas, so the pick is looked up there and not in
            // ProjekItemSource, which only holds what the SearchProjectText filter lets through.
            ProjektSelected = ProjektDatas.First(x => x.ProjektId == eventObject.ProjectId);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Every value set here rebuilds ProjekItemSource. This setter raises no change
        /// notification of its own.
        /// </summary>
        public string SearchProjectText
        {
            get { return _searchProjectText; }
            set
            {
                _searchProjectText = value;
                FilterProjectsInPicker(value);
            }
        }

        /// <summary>
        /// PhotoCommand runs this as async void, so its errors have to be caught here. Every exit
        /// path resets IsLoading.
        /// </summary>
        async void ExecutePhotoCommand()
        {
            try
            {
                IsLoading = true;
                await CrossMedia.Current.Initialize();
                
                if (!CrossMedia.Current.IsTakePhotoSupported || !CrossMedia.Current.IsCameraAvailable)
                {
                    await Application.Current.MainPage.DisplayAlert("Camera", ":( keine Kamera verfügbar", "OK");
                    IsLoading = false;
                    return;
                }
                
                // The file name carries only the day, so photos taken on the same day get the same
                // name.
                var mediaOptions = new Plugin.Media.Abstractions.StoreCameraMediaOptions
                {
                    Directory = "CYRANIA.Mobile",
                    Name = string.Format("ruestFoto-{0:dd.MM.yyyy}.jpg", DateTime.Now)

                };

                var file = await CrossMedia.Current.TakePhotoAsync(mediaOptions);
                // A null file ends the method quietly, with no message.
                if (file == null)
                {
                    IsLoading = false;
                    return;
                }

                // The new bytes replace any earlier photo. The size arguments go unchanged to the
                // platform media service.
                Image = DependencyService.Get<IMediaService>().ResizeImage(ConvertMediaFileToByteArray(file), 400, 800f);

                // The factory reads the Image property each time a stream is requested, so it
                // serves whatever bytes Image holds at that moment, in a fresh stream every time.
                ImageSourceContent = ImageSource.FromStream(() =>
                {
                    return new MemoryStream(Image);

                });

                IsLoading = false;
            }
            catch (TaskCanceledException)
            {
                // A cancelled capture gets its own message instead of the generic one.
                await Application.Current.MainPage.DisplayAlert("Problem", "Nehme Foto abgebrochen", "OK");
                IsLoading = false;
            }
            catch (Exception ex)
            {
                await Application.Current.MainPage.DisplayAlert("Problem", ex.Message, "OK");
                IsLoading = false;
            }
        }

        private byte[] ConvertMediaFileToByteArray(Plugin.Media.Abstractions.MediaFile file)
        {
            using (var memoryStream = new MemoryStream())
            {
                // The whole photo is copied into memory, and the photo's stream is closed.
                using (var photoStream = file.GetStream())
                    photoStream.CopyTo(memoryStream);
                return memoryStream.ToArray();
            }
        }
        #endregion

        /// <summary>
        /// Projects load first and delivery locations second, one after the other. Each list is
        /// filled only when its response's Item1 is false.
        /// </summary>
        public async void Start()
        {
            try
            {
                IsLoading = true;

                var result = await Service.GetProjekte(App.PerId, App.Pwd);
                var response = await HandleResponseServiceApi(result);
                if (response.Item1 == false)
                {
                    // The shown list is cleared, but ProjektDatas is appended to.
                    // FilterProjectsInPicker then rebuilds the shown list from ProjektDatas.
                    ProjekItemSource.Clear();
                    ((List<ProjektData>)response.Item2)?.ForEach(x => ProjektDatas.Add(x));

                    // An empty query splits into one empty word, which every title contains, so
                    // every project with a non-null Title is shown.
                    FilterProjectsInPicker("");
                }

                var resultLieferort = await Service.GetLieferort(App.PerId, App.Pwd);
                var responseLieferort = await HandleResponseServiceApi(resultLieferort);
                // The as cast yields null when Item2 is not a List<string>, and the ?. below then
                // adds nothing.
                List<string> lieferOrte = responseLieferort.Item2 as List<string>;

                IsLoading = false;
                if (responseLieferort.Item1 == false)
                {
                    LieferOrtItemSource.Clear();
                    lieferOrte?.ForEach(x => LieferOrtItemSource.Add(x));
                }

                // Tomorrow is the default date. This line runs after both loads, even when a
                // response had Item1 true.
                LieferDate = System.DateTime.Today.AddDays(1);
            }
            catch (Exception ex)
            {
                IsLoading = false;
                await Application.Current.MainPage.DisplayAlert("Fehler", ex.Message, "OK");
            }
        }


        #region Properties

        /// <summary>
        /// This is the full, unfiltered project list, shared by reference with every search popup
        /// opened from this view model.
        /// </summary>
        public List<ProjektData> ProjektDatas { get; set; }
        public ObservableCollection<ProjektData> ProjekItemSource
        {
            get { return _projekItemSource; }
            set
            {
                _projekItemSource = value;
                OnPropertyChanged("ProjekItemSource");
            }
        }


        public ProjektData ProjektSelected
        {
            get { return _projektSelected; }
            set
            {
                _projektSelected = value;

                // A null value is still stored, but it raises no notification and leaves the
                // previous sub-project list in place.
                if (value == null)
                    return;

                OnPropertyChanged("ProjektSelected");
                // This runs async void and is not awaited. The setter returns before the
                // sub-projects arrive, and any error is shown inside that method.
                SetProjektStrukturenAsync(value.ProjektId);
            }
        }


        /// <summary>
        /// A project is kept only if its Title contains every space-separated word, ignoring case,
        /// and the result is sorted by number and then by name. For example, "bau nord" keeps
        /// "Neubau Nord" but drops "Neubau Süd". A project with a null Title never matches.
        /// </summary>
        private void FilterProjectsInPicker(string filterQuery)
        {
            ProjekItemSource.Clear();

            string[] words = filterQuery.Split(' ');

            ProjektDatas
                .Where(x => x != null && words.All(w => (x.Title != null) && (x.Title.ToLower().Contains(w.ToLower()))))
                .OrderBy(o => o.Projektnummer)
                .ThenBy(o=> o.Projektname)
                .ToList()
                .ForEach(x => ProjekItemSource.Add(x));
        }

        /// <summary>
        /// The collection is created once, which raises a change notification. After that it is
        /// cleared and refilled in place, so the bound view gets Clear and Add events on the same
        /// instance.
        /// </summary>
        public async void SetProjektStrukturenAsync(int projektId)
        {
            try
            {

                var result = await Service.GetProjektstrukturen(App.PerId, App.Pwd, projektId);
                var response = await HandleResponseServiceApi(result);
                List<ProjektstrukturData> projektstrukturen = response.Item2 as List<ProjektstrukturData>;
                if (response.Item1 == false)
                {
                    if (ProjektstrukturItemSource == null)
                        ProjektstrukturItemSource = new ObservableCollection<ProjektstrukturData>();

                    ProjektstrukturItemSource.Clear();

                    projektstrukturen?.ForEach(item => ProjektstrukturItemSource.Add(item));
                }
            }
            catch (Exception ex)
            {
                await Application.Current.MainPage.DisplayAlert("Fehler", ex.Message, "OK");
            }       
        }

        public ObservableCollection<ProjektstrukturData> ProjektstrukturItemSource
        {
            get { return _projektstrukturItemSource; }
            set
            {
                _projektstrukturItemSource = value;
                OnPropertyChanged("ProjektstrukturItemSource");
            }
        }

        /// <summary>
        /// ProjektstrukturSelected, LieferOrtSelected, LieferTime and Image raise no change
        /// notification, so values written to them from code are not pushed to the view.
        /// </summary>
        public ProjektstrukturData ProjektstrukturSelected { get; set; }

        public ObservableCollection<string> LieferOrtItemSource
        {
            get { return _lieferOrtItemSource; }
            set
            {
                _lieferOrtItemSource = value;
                OnPropertyChanged("LieferOrtItemSource");
            }
        }

        public string LieferOrtSelected { get; set; }

        public DateTime LieferDate
        {
            get { return _lieferDate; }
            set
            {
                _lieferDate = value;
                OnPropertyChanged("LieferDate");
            }
        }

        public TimeSpan LieferTime { get; set; }

        public byte[] Image { get; set; }

        public ImageSource ImageSourceContent
        {
            get { return _imageSource; }
            set
            {
                _imageSource = value;
                OnPropertyChanged("ImageSourceContent");
            }
        }
        /// <summary>
        /// This busy flag is shared by loading, photo and send, so whichever of them sets it last
        /// decides the value.
        /// </summary>
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                OnPropertyChanged("IsLoading");
            }
        }
        #endregion
    }
}
