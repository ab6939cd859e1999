/*
 * Wraps one VPdfDok with a command that downloads its PDF by id, writes the bytes into a viewable
 * page and pushes it onto the navigation stack.
 */
using System;
using CYRANIA.MobileApp.Utilities;
using CYRANIA.MobileApp.ViewModel;
using CYRANIA.Shared.Model;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace CYRANIA.MobileApp.Model
{
    public class PdfDokItem: BaseViewModel
    {
        public System.Windows.Input.ICommand OpenPdfCommand { get; set; }
        public VPdfDok Item { get; set; }

        public PdfDokItem(VPdfDok item)
        {
            Item = item;
            OpenPdfCommand = new Command(async () => 
            {
                try
                {
                    // The request uses the current App.PerId and App.Pwd for the item's PdfdokId.
                    var response = await Service.GetPdfFromDoksById(App.PerId, App.Pwd, Item.PdfdokId);
                    (var isError, var data) = await HandleResponseServiceApi(response);

                    // An error result stops the command before any page is built.
                    if (isError)
                        return;

                    var webView = await Utilites.WritePdfLocalFromByteArray((byte[]) data);
                    var page = new ContentPage() { Content = webView };

                    // The page appears only when the main page is a MasterDetailPage; otherwise
                    // nothing is shown.
                    if (Application.Current.MainPage is MasterDetailPage masterDetail)
                    {
                        await masterDetail.Detail.Navigation.PushAsync(page);
                    }
                }
                catch (Exception e)
                {
                    // Any exception becomes an alert showing its message.
                    await Application.Current.MainPage.DisplayAlert("Fehler",e.Message, null, "OK");
                }
            });
        }
    }
}
