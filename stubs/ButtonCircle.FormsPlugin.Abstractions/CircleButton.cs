// Stand-in for the ButtonCircle.FormsPlugin package, which is not served here: the round button
// type that the app's styles target. Its round look comes from a platform renderer, so here it
// is a plain Button.
using Xamarin.Forms;

namespace ButtonCircle.FormsPlugin.Abstractions
{
    public class CircleButton : Button
    {
    }
}
