/*
 * Holds a PDF address string for data binding and raises a PdfUri change notification on each
 * assignment.
 */
using CYRANIA.MobileApp.Utilities;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace CYRANIA.MobileApp.View
{
    public class EventPdfViewModel : BasePropertyChanged
    {
        private string _pdfUri;

        public string PdfUri
        {
            get => _pdfUri;
            set
            {
                _pdfUri = value;
                // Fires even when the value is unchanged, since no comparison is made.
                OnPropertyChanged(nameof(PdfUri));
            }
        }
    }
}
