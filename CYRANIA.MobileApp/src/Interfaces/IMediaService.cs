/*
 * Platform contract that takes image bytes and a target width and height and returns new bytes.
 */
namespace CYRANIA.MobileApp.Interfaces
{
    public interface IMediaService
    {
        byte[] ResizeImage(byte[] imageData, float width, float height);
    }
}
