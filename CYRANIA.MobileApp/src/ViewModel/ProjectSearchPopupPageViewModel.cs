/*
 * Backs a popup that shows the projects handed in by the caller and filters them as the user
 * types. When the user picks a project, it reports that project's id through WantedProjectItem and
 * then closes itself. The list passed in is kept by reference, not copied, and each search
 * rebuilds the shown collection from it. Cancelling closes the popup without raising the event.
 */
using CYRANIA.MobileApp.Utilities;
using CYRANIA.Shared.Model;
using Rg.Plugins.Popup.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace CYRANIA.MobileApp.ViewModel
{
    public class ProjectSearchPopupPageViewModel: BaseViewModel
    {
        private string _searchProjectText;
        private readonly INavigation _navigation;
        private readonly List<ProjektData> _projectData;
        private ProjektData _projectDataSelectedItem;
        /// <summary>
        /// The event is declared with plain EventArgs, so handlers have to cast back to
        /// ProjectItemEventArgs.
        /// </summary>
        public event EventHandler WantedProjectItem;

        public void OnWantedProjectItem(ProjectItemEventArgs projectItem)
        {
            WantedProjectItem?.Invoke(this, projectItem);
        }

        public ICommand CancelCommand { get; set; }

        public ProjectSearchPopupPageViewModel(INavigation navigation, List<ProjektData> projectData)
        {
            _projectData = projectData;
            _navigation = navigation;

            ProjectDataItemSource = new ObservableCollection<ProjektData>();
            // The popup starts with every project in the order given, neither sorted nor filtered
            // until the first search.
            _projectData.ForEach(x => ProjectDataItemSource.Add(x));

            CancelCommand = new Command(() =>
            {
                _navigation.PopPopupAsync();
            });
        } 
        public string SearchProjectText
        {
            get { return _searchProjectText; }
            set
            {
                _searchProjectText = value;
                FilterProjectsInPicker(value);
            }
        }

        public ObservableCollection<ProjektData> ProjectDataItemSource { get; set; }

        public ProjektData ProjectDataSelectedItem
        {
            get { return _projectDataSelectedItem; }
            set
            {
              
                // A null value is ignored, and the popup stays open.
                if (value == null)
                    return;
                
                _projectDataSelectedItem = value;
                // Listeners receive the id before the popup closes. The pop is not awaited.
                OnWantedProjectItem(new ProjectItemEventArgs { ProjectId = value.ProjektId } );
                _navigation.PopPopupAsync();
            }
        }

        /// <summary>
        /// This uses the same filter and ordering as the order page: every space-separated word
        /// must occur in the Title, ignoring case.
        /// </summary>
        private void FilterProjectsInPicker(string filterQuery)
        {
            ProjectDataItemSource.Clear();

            string[] words = filterQuery.Split(' ');

            _projectData
                .Where(x => x != null && words.All(w => (x.Title != null) && (x.Title.ToLower().Contains(w.ToLower()))))
                .OrderBy(o => o.Projektnummer)
                .ThenBy(o => o.Projektname)
                .ToList()
                .ForEach(x => ProjectDataItemSource.Add(x));
        } 
    }
}
