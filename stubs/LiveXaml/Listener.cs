// Stand-in for the LiveXAML runtime (the LiveXAML package, which is not served here): the
// listener that the real runtime starts to receive XAML from the IDE over the network. Nothing
// listens here; XAML reaches the app through LiveXamlPlugin's buffer feeder.
namespace __livexaml
{
    public class Listener
    {
        private Listener()
        {
        }

        public static Listener Instance { get; } = new Listener();
    }
}
