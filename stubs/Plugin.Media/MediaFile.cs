// Stand-in for the Plugin.Media package, which is not served here: a photo taken by the camera.
using System.IO;

namespace Plugin.Media.Abstractions
{
    public class MediaFile
    {
        private readonly byte[] _bytes;

        internal MediaFile(byte[] bytes)
        {
            this._bytes = bytes;
        }

        // A new read-only stream over the photo on each call.
        public Stream GetStream()
        {
            return new MemoryStream(this._bytes, false);
        }
    }
}
