using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xamarin.Forms;
using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;

namespace CYRANIA.MobileApp.Model
{
    /// <summary>
    /// The group is itself the visible list. InsideItem keeps the full set, so collapsing can empty
    /// the collection without losing entries.
    /// </summary>
    public class PdfDokGroup : ObservableCollection<PdfDokItem>
    {
        #region Properties

        private bool _isExpanded;

        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                _isExpanded = value;
                OnPropertyChanged();
            }
        }

        public string Name { get; set; }  // enthält den Mitarbeitername + PerId, der unterhalb alle PdfDok laufen

        public ICommand ItemTappedCommand { get; set; } // aufklappen oder nicht

        public List<PdfDokItem> InsideItem { get; set; } /* [ new PdfDokIteam("08.01.2020 Montag")], dieses item ist
                                                                 drinn die Liste. Damit man einklappen kann
                                                                 ist es nötig eine liste um dieses item zu haben*/
        #endregion

        public PdfDokGroup(string name, List<PdfDokItem> items) : base(items)
        {
            Name = name;
            // ToList gives a separate list, so removing items from the visible collection never
            // shrinks InsideItem.
            InsideItem = items.ToList();

            // Mache die Datei sofort auf.
            IsExpanded = true;

            // The flag is flipped first, and the collection is then rebuilt to match the new
            // state.
            ItemTappedCommand = new Command(() =>
            {
                IsExpanded = !IsExpanded;

                if (IsExpanded)
                {
                    AddItemsExpanded();
                }
                else
                {
                    DeleteItemsUnexpanded();
                }
            });
        }

        /// <summary>
        /// Hinzufügen von Elementen zur Auflistung
        /// </summary>
        public void AddItemsExpanded()
        {
            // Sicherheitshalber wird nochmal kontrolliert, ob die doppelte Elemente nicht existiert
            DeleteItemsUnexpanded();

            // Clearing first means a call while already expanded does not add the items twice.
            foreach (var x in InsideItem)
            {
                Add(x);
            }
        }

        /// <summary>
        /// Löschen von unnötgen Elementen in der Auflistung
        /// </summary>
        private void DeleteItemsUnexpanded()
        {
            // Iterates over a snapshot because removing from the collection while enumerating it
            // would throw.
            foreach (var x in this.ToList())
            {
                Remove(x);
            }
        }

        #region INotifyPropertyChangedEventHandler
        /// <summary>
        /// Eigenschaftsänderungsereignishandler
        /// </summary>
        protected override event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Für Xaml, die Änderung der Eigenschaft wird von außen gemeldet
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
