// Stand-in for the Plugin.Media package, which is not served here: where the camera should
// store a photo. The stand-in camera keeps its photo in memory, so these are only carried.
namespace Plugin.Media.Abstractions
{
    public class StoreCameraMediaOptions
    {
        public string Directory { get; set; }

        public string Name { get; set; }
    }
}
