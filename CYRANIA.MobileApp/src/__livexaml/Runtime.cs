/*
 * Declares an attached string property that XAML elements can set, and on the first change on one
 * of the listed Xamarin.Forms platforms it fetches Listener.Instance and keeps it in a static
 * field. Later changes see the field set and do not fetch it again.
 */
using System;
using Xamarin.Forms;

namespace __livexaml
{
    static class Runtime
    {
        /// <summary>
        /// Stays null until a qualifying change; one instance is shared by every element using the
        /// property.
        /// </summary>
        private static Listener _listenerInstance;

        /// <summary>
        /// The default is the empty string, so setting "" on an unset element raises no change
        /// callback.
        /// </summary>
        public static readonly BindableProperty RegisterProperty =
            BindableProperty.CreateAttached(
                "Register", typeof(string), typeof(Runtime), "",
                propertyChanged: RegisterPropertyChanged);

        private static void RegisterPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            try
            {
                // On any other platform string the field stays null.
                if ((Device.RuntimePlatform == Device.Android || Device.RuntimePlatform == Device.UWP || Device.RuntimePlatform == Device.iOS || Device.RuntimePlatform == Device.macOS || Device.RuntimePlatform == Device.GTK || Device.RuntimePlatform == Device.Tizen || Device.RuntimePlatform == Device.WPF) && _listenerInstance == null)
                {
                    _listenerInstance = Listener.Instance;
                }
            }
            catch (Exception exc)
            {
                Logger.WriteLine(exc.ToString(), 0);
                // Rethrows after logging so the exception still reaches whoever set the property.
                throw;
            }
        }

        public static void SetRegister(BindableObject bindable, string value)
        {
            bindable.SetValue(RegisterProperty, value);
        }

        public static string GetRegister(BindableObject bindable)
        {
            // Returns the empty default when the property was never set.
            return (string)bindable.GetValue(RegisterProperty);
        }
    }
}
