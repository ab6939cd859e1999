// Stand-in for the Corcav.Behaviors package, which is not served here: the behaviors of one
// element. XAML fills the collection before it sets it on the element, which attaches them.
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace Corcav.Behaviors
{
    public class BehaviorCollection : Collection<EventToCommand>
    {
        internal void Attach(BindableObject element)
        {
            foreach (var behavior in this)
            {
                behavior.Attach(element);
            }
        }

        internal void Detach()
        {
            foreach (var behavior in this)
            {
                behavior.Detach();
            }
        }
    }
}
