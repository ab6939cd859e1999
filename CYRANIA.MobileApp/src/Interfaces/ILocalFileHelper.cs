/*
 * Platform contract that maps a file name to a local file path string.
 */
namespace CYRANIA.MobileApp.Interfaces
{
   public interface ILocalFileHelper
    {
        string GetLocalFilePath(string fileName);
    }
}
