/*
 * Writes PDF bytes to tempfile.pdf in local storage and returns a CustomWebView whose Uri is that
 * file name. Because every call uses the same name, each call replaces the previous file.
 */
using System.Threading.Tasks;
using Xamarin.Forms;
using PCLStorage;
namespace CYRANIA.MobileApp.Utilities
{
    public static class Utilites
    {
        public static async Task<CustomWebView> WritePdfLocalFromByteArray(byte []bytes)
        {
            var file = await FileSystem.Current.LocalStorage.CreateFileAsync("tempfile.pdf", CreationCollisionOption.ReplaceExisting);
            // The using block closes the file stream before the view is created.
            using (var filestream = await file.OpenAsync(FileAccess.ReadAndWrite))
            {
                filestream.Write(bytes, 0, bytes.Length);
            }
            return new CustomWebView { Uri = "tempfile.pdf" };
        }
    }
}
