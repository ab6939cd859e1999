// Stand-in for the Plugin.Media package, which is not served here: the camera. There is no
// camera on this machine, so taking a photo copies the picture file that the environment
// variable CYRANIA_CAMERA_PHOTO names. With the variable unset or the file missing there is no
// camera.
using System;
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media
{
    public class MediaImplementation
    {
        private const string CameraPhotoVariable = "CYRANIA_CAMERA_PHOTO";

        // Read on each call, so a change of the variable or the file shows at once.
        public bool IsCameraAvailable
        {
            get
            {
                var path = Environment.GetEnvironmentVariable(CameraPhotoVariable);
                return !string.IsNullOrEmpty(path) && File.Exists(path);
            }
        }

        public bool IsTakePhotoSupported => true;

        public Task<bool> Initialize()
        {
            return Task.FromResult(true);
        }

        public async Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
        {
            if (!this.IsCameraAvailable)
            {
                throw new NotSupportedException("No camera available.");
            }

            var path = Environment.GetEnvironmentVariable(CameraPhotoVariable);
            using (var source = File.OpenRead(path))
            using (var copy = new MemoryStream())
            {
                await source.CopyToAsync(copy).ConfigureAwait(false);
                return new MediaFile(copy.ToArray());
            }
        }
    }
}
