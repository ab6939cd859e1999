/*
 * Loads the user's PDF documents from the service and shows them grouped by document type. The
 * constructor creates the empty group collection and starts InitDatasAsync without awaiting it.
 * Documents are sorted by PdfdokType and cut into runs of equal type, and each run becomes one
 * PdfDokGroup named after that type. A failed call, a reply that is not a list, or an empty list
 * ends loading with no groups, the last two with an alert.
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

    public class MainMenuDokumentViewModel : BaseViewModel
    {
        private bool _isLoading;

        private ObservableCollection<PdfDokGroup> _pdfDoksCollection;

        public MainMenuDokumentViewModel()
        {
            this.PdfDoksCollection = new ObservableCollection<PdfDokGroup>();
            this.InitDatasAsync();
        }

        public ObservableCollection<PdfDokGroup> PdfDoksCollection
        {
            get { return this._pdfDoksCollection; }
            set
            {
                this._pdfDoksCollection = value;
                this.OnPropertyChanged("PdfDoksCollection");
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

        public async void InitDatasAsync()
        {
            this.IsLoading = true;

            try
            {
                var response = await Service.GetVPdfDoks(App.PerId, App.Pwd);
                var result = await this.HandleResponseServiceApi(response);
                if (result.Item1)
                {
                    this.IsLoading = false;
                    return;
                }

                var vPdfDoks = result.Item2 as List<VPdfDok>;

                if (vPdfDoks == null)
                {
                    await Application.Current.MainPage.DisplayAlert("Info", "Keine Dokumente vorhanden.", null, "OK");
                    this.IsLoading = false;
                    return;
                }

                // An empty list gets the same alert as a missing one.
                if (vPdfDoks.Count < 1)
                {
                    await Application.Current.MainPage.DisplayAlert("Info", "Keine Dokumente vorhanden.", null, "OK");
                    this.IsLoading = false;
                    return;
                }

                // groupType starts empty and list null, so the first item always opens a new group,
                // also when its type is empty.
                var groupType = "";
                List<PdfDokItem> list = null;

                // Sorting puts equal types next to each other, so each type gives one group; for
                // example, types B, A, B sort to A, B, B and give groups A with one item and B
                // with two.
                foreach (var dok in vPdfDoks.OrderBy(o => o.PdfdokType))
                {
                    if (dok.PdfdokType != groupType || list == null)
                    {
                        // The previous run is added only when a new one starts, under the type it
                        // was collected for.
                        if (list != null)
                        {
                            this.PdfDoksCollection.Add(new PdfDokGroup(groupType, list));
                        }

                        list = new List<PdfDokItem>();
                    }

                    list?.Add(new PdfDokItem(dok));
                    groupType = dok.PdfdokType;
                }

                // Adds the last run, which the loop never closes itself.
                if (list != null)
                {
                    this.PdfDoksCollection.Add(new PdfDokGroup(groupType, list));
                }
            }
            catch (Exception ex)
            {
                await Application.Current.MainPage.DisplayAlert("Fehler", ex.Message, null, "OK");
                this.IsLoading = false;
            }

            // Reached after success and after the catch; the early returns reset IsLoading
            // themselves.
            this.IsLoading = false;
        }
    }
}
