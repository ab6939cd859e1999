// Stand-in for the Lottie.Forms package, which is not served here: the view that plays a Lottie
// animation file. It keeps which animation is set and whether it plays; nothing is drawn.
using Xamarin.Forms;

namespace Lottie.Forms
{
    public class AnimationView : View
    {
        public static readonly BindableProperty AnimationProperty =
            BindableProperty.Create(nameof(Animation), typeof(string), typeof(AnimationView), null);

        public static readonly BindableProperty IsPlayingProperty =
            BindableProperty.Create(nameof(IsPlaying), typeof(bool), typeof(AnimationView), false);

        public static readonly BindableProperty LoopProperty =
            BindableProperty.Create(nameof(Loop), typeof(bool), typeof(AnimationView), false);

        // The animation file's name, e.g. "dino_dance.json".
        public string Animation
        {
            get { return (string)this.GetValue(AnimationProperty); }
            set { this.SetValue(AnimationProperty, value); }
        }

        public bool IsPlaying
        {
            get { return (bool)this.GetValue(IsPlayingProperty); }
            set { this.SetValue(IsPlayingProperty, value); }
        }

        public bool Loop
        {
            get { return (bool)this.GetValue(LoopProperty); }
            set { this.SetValue(LoopProperty, value); }
        }

        public void Play()
        {
            this.IsPlaying = true;
        }
    }
}
