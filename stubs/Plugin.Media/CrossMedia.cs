// Stand-in for the Plugin.Media package, which is not served here: the entry point to the
// device's camera.
namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static MediaImplementation Current { get; } = new MediaImplementation();
    }
}
