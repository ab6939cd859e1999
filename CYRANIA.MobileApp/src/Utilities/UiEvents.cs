/*
 * Exposes a CheckIsEventCritical event that callers raise through OnCheckIsEventCritical.
 */
using System;
using Xamarin.Forms;

namespace CYRANIA.MobileApp.Utilities
{
    public class UiEvents
    {
        public event EventHandler CheckIsEventCritical;

        public void OnCheckIsEventCritical(EventArgs evt)
        {
            // The local copy stops a handler that unsubscribes after the null check from causing a
            // null call.
            var handler = CheckIsEventCritical;
            if (handler != null)
                handler(this, evt);
        }
    }
}
