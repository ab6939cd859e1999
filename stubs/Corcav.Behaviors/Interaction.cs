// Stand-in for the Corcav.Behaviors package, which is not served here: the attached property
// that gives an element its behaviors.
using Xamarin.Forms;

namespace Corcav.Behaviors
{
    public static class Interaction
    {
        public static readonly BindableProperty BehaviorsProperty =
            BindableProperty.CreateAttached("Behaviors", typeof(BehaviorCollection), typeof(Interaction), null,
                propertyChanged: OnBehaviorsChanged);

        public static BehaviorCollection GetBehaviors(BindableObject element)
        {
            return (BehaviorCollection)element.GetValue(BehaviorsProperty);
        }

        public static void SetBehaviors(BindableObject element, BehaviorCollection value)
        {
            element.SetValue(BehaviorsProperty, value);
        }

        private static void OnBehaviorsChanged(BindableObject element, object oldValue, object newValue)
        {
            ((BehaviorCollection)oldValue)?.Detach();
            ((BehaviorCollection)newValue)?.Attach(element);
        }
    }
}
