// Stand-in for the Corcav.Behaviors package, which is not served here: runs a command each time
// the named event of the element it is attached to fires. It takes the element's binding
// context, so {Binding ...} on it resolves against the element's view model.
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace Corcav.Behaviors
{
    public class EventToCommand : BindableObject
    {
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommand), null);

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommand), null);

        private static readonly MethodInfo OnEventMethod =
            typeof(EventToCommand).GetMethod(nameof(OnEvent), BindingFlags.Instance | BindingFlags.NonPublic);

        private BindableObject _element;
        private EventInfo _event;
        private Delegate _handler;

        public string EventName
        {
            get { return (string)this.GetValue(EventNameProperty); }
            set { this.SetValue(EventNameProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)this.GetValue(CommandProperty); }
            set { this.SetValue(CommandProperty, value); }
        }

        internal void Attach(BindableObject element)
        {
            this.Detach();

            var eventInfo = element.GetType().GetRuntimeEvent(this.EventName ?? string.Empty);
            if (eventInfo == null)
            {
                throw new ArgumentException(string.Format("{0} has no event named '{1}'.", element.GetType().FullName, this.EventName));
            }

            this._element = element;
            this._event = eventInfo;
            // OnEvent(object, EventArgs) binds to any event handler type whose arguments derive
            // from EventArgs.
            this._handler = OnEventMethod.CreateDelegate(eventInfo.EventHandlerType, this);
            eventInfo.AddEventHandler(element, this._handler);

            element.BindingContextChanged += this.OnElementBindingContextChanged;
            SetInheritedBindingContext(this, element.BindingContext);
        }

        internal void Detach()
        {
            if (this._element == null)
            {
                return;
            }

            this._event.RemoveEventHandler(this._element, this._handler);
            this._element.BindingContextChanged -= this.OnElementBindingContextChanged;
            this._element = null;
            this._event = null;
            this._handler = null;
        }

        private void OnElementBindingContextChanged(object sender, EventArgs e)
        {
            SetInheritedBindingContext(this, this._element.BindingContext);
        }

        private void OnEvent(object sender, EventArgs e)
        {
            var command = this.Command;
            if (command != null && command.CanExecute(e))
            {
                command.Execute(e);
            }
        }
    }
}
