/*
 * Platform contract resolved through DependencyService. Its string becomes
 * PerMobileInfo.DeviceVersion during direct login.
 */
namespace CYRANIA.MobileApp.Interfaces
{
    public interface ICurrentDeviceInfo
    {
        string GetDeviceInfo();
    }
}
