// Stand-in for the Android head (CYRANIA.MobileApp.Droid), which cannot be built here: the
// device services that the app asks DependencyService for.
using System;
using System.Runtime.InteropServices;
using CYRANIA.MobileApp.Host;
using CYRANIA.MobileApp.Interfaces;
using SkiaSharp;
using Xamarin.Forms;

[assembly: Dependency(typeof(CurrentDeviceInfo))]
[assembly: Dependency(typeof(MediaService))]

namespace CYRANIA.MobileApp.Host
{
    /// <summary>
    /// Describes this machine where the Android head describes the phone.
    /// </summary>
    public class CurrentDeviceInfo : ICurrentDeviceInfo
    {
        public string GetDeviceInfo()
        {
            return $"{Environment.MachineName} {RuntimeInformation.OSDescription} {RuntimeInformation.OSArchitecture}, {RuntimeInformation.FrameworkDescription}";
        }
    }

    /// <summary>
    /// Scales the encoded image to width x height pixels and encodes it as JPEG.
    /// </summary>
    public class MediaService : IMediaService
    {
        public byte[] ResizeImage(byte[] imageData, float width, float height)
        {
            using (var original = SKBitmap.Decode(imageData))
            using (var resized = original.Resize(new SKImageInfo((int)width, (int)height), new SKSamplingOptions(SKFilterMode.Linear)))
            using (var data = resized.Encode(SKEncodedImageFormat.Jpeg, 90))
            {
                return data.ToArray();
            }
        }
    }
}
