/*
 * Holds the side-menu data for the main screen. The constructor reads the user name, starts a
 * background task that fills MenuItems with six fixed entries, and loads two embedded images.
 * Setting SelectedMenuItem runs ChangeSelectedBackgroundAsync on a background task, which unmarks
 * the first marked entry and marks the entry whose Id matches. The items' Selected flag and
 * background colour are the shared state between the list builder and the selection logic. In the
 * list as built, only the Id 0 entry starts marked.
 */
using CYRANIA.MobileApp.Model;
using CYRANIA.MobileApp.Utilities;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace CYRANIA.MobileApp.ViewModel
{
    public class MainMenuMasterViewModel : BaseViewModel
    {
        #region Private Variables
        /// <summary>
        /// Backing field for SelectedMenuItem. Unlike the other properties, its setter raises no
        /// change notification.
        /// </summary>
        private MainMenuMenuItem _selectedMenuItem;
        private ImageSource _arrowImageSource;
        private ObservableCollection<MainMenuMenuItem> _menuItems;
        private ImageSource _headerImage;
        #endregion End of Private Variables

        #region Public Properties
        /// <summary>
        /// The constructor's background task sets this once, replacing the whole collection. Until
        /// that task finishes, the value is null.
        /// </summary>
        public ObservableCollection<MainMenuMenuItem> MenuItems
        {
            get { return _menuItems; }
            set
            {
                _menuItems = value;
                OnPropertyChanged("MenuItems");
            }
        }
        /// <summary>
        /// Copied once from Constante.UserName at construction. It raises no change notification,
        /// so setting it later does not update bindings.
        /// </summary>
        public string AccountName { get; set; }
        public ImageSource HeaderImage
        {
            get { return _headerImage; }
            set
            {
                _headerImage = value;
                OnPropertyChanged("HeaderImage");
            }
        }
        #endregion End of Public Properties

        #region Constructor
        public MainMenuMasterViewModel()
        {
            AccountName = Constante.UserName;

            // The list is built off the calling thread, so the constructor returns without waiting
            // and MenuItems may still be null at that point. The setter's notification refreshes
            // bound views when the assignment lands.
            Task.Run(async () => MenuItems = await GenerateDefaultMenuItemListAsync());

            ArrowImageSource = ImageSource.FromResource("CYRANIA.MobileApp.Icons.icons8arrowDown50.png", typeof(App));
            HeaderImage = ImageSource.FromResource("CYRANIA.MobileApp.Icons.bdewhitebackground.png", typeof(App));
        }
        #endregion End of Constructor

        public ImageSource ArrowImageSource
        {
            get { return _arrowImageSource; }
            set
            {
                _arrowImageSource = value;
                OnPropertyChanged("ArrowImageSource");
            }
        }

        public MainMenuMenuItem SelectedMenuItem
        {
            get { return _selectedMenuItem; }
            set
            {
                _selectedMenuItem = value;

                // A null value is stored but skips re-marking, so the current highlight stays as
                // it was.
                if (value == null)
                    return;

                // This is fire-and-forget: the setter returns before the highlight changes, and
                // exceptions thrown inside the task are not observed here.
                Task.Run(async () => await ChangeSelectedBackgroundAsync(value.Id));
            }
        }

        /// <summary>
        /// Swaps the highlight in two steps. For example, if Id 0 is marked and id 3 arrives, item
        /// 0 becomes white and unselected, then item 3 gets RGB 240,240,240 and Selected true.
        /// First throws InvalidOperationException when no item has the given id. FirstOrDefault
        /// clears only the first marked entry, so any other marked entries stay marked.
        /// </summary>
        public async Task ChangeSelectedBackgroundAsync(int id)
        {
            await Task.Factory.StartNew(() =>
            {
                var currentMarkedBackground = MenuItems.FirstOrDefault(x => x.Selected == true);
                if (currentMarkedBackground != null)
                {
                    currentMarkedBackground.BackgroundColor = Color.White;
                    currentMarkedBackground.Selected = false;
                }

                var newMarkedBackground = MenuItems.First(x => x.Id == id);

                newMarkedBackground.BackgroundColor = Color.FromRgb(240, 240, 240);
                newMarkedBackground.Selected = true;
            });
        }

        #region Methods

        /// <summary>
        /// Builds six fixed entries with Ids 0 to 5, each tied to a page type through TargetType.
        /// Only Id 0 starts Selected, with the same light grey that ChangeSelectedBackgroundAsync
        /// applies. Ids must stay unique, because selection finds its target by Id with First.
        /// </summary>
        private async Task<ObservableCollection<MainMenuMenuItem>> GenerateDefaultMenuItemListAsync()
        {
            return await Task.Factory.StartNew(() => new ObservableCollection<MainMenuMenuItem>
                {
                    new MainMenuMenuItem
                    {
                        Id = 0,
                        Selected = true,
                        BackgroundColor = Color.FromRgb(240, 240, 240),
                        Icon = ImageSource.FromResource("CYRANIA.MobileApp.Icons.icons8uhr50.png", typeof(App)),
                        Title = "Stundenübersicht",
                        TargetType = typeof(View.MainMenuWorkerInputs)
                    },
                    new MainMenuMenuItem
                    {
                        Id = 1,
                        Icon = ImageSource.FromResource("CYRANIA.MobileApp.Icons.icons8ereignis50.png", typeof(App)),
                        Title = "Anlässe",
                        TargetType = typeof(View.MainMenuEventsBook)
                    },
                    new MainMenuMenuItem
                    {
                        Id = 2,
                        Icon = ImageSource.FromResource("CYRANIA.MobileApp.Icons.icons8ordnerdokumente50.png", typeof(App)),
                        Title = "Dokumente",
                        TargetType = typeof(View.MainMenuDokument)
                    },
                    new MainMenuMenuItem
                    {
                        Id = 3,
                        Icon = ImageSource.FromResource("CYRANIA.MobileApp.Icons.icons8sonnen50.png", typeof(App)),
                        Title = "Ferieneingabe",
                        TargetType = typeof(View.MainMenuHolydaysBook)
                    },
                    new MainMenuMenuItem
                    {
                        Id = 4,
                        Icon = ImageSource.FromResource("CYRANIA.MobileApp.Icons.icons8aufgabenliste50.png", typeof(App)),
                        Title = "Rüstliste",
                        TargetType = typeof(View.MainMenuNewOrder)
                    },
                    new MainMenuMenuItem
                    {
                        Id = 5,
                        Icon= ImageSource.FromResource("CYRANIA.MobileApp.Icons.icons8dienstleistungen50.png", typeof(App)),
                        Title="Konto verwalten",
                        TargetType = typeof(View.MainMenuProfile)
                    }
                });
        }

        #endregion
    }
}
