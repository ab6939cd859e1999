// Stand-in for the Rg.Plugins.Popup package, which is not served here: the stack of popups that
// are shown. The platform side (here the host stand-in) listens to Pushed and Popped to show
// and hide them.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;

namespace Rg.Plugins.Popup.Services
{
    public class PopupNavigationEventArgs : EventArgs
    {
        public PopupNavigationEventArgs(PopupPage page)
        {
            this.Page = page;
        }

        public PopupPage Page { get; }
    }

    public sealed class PopupNavigation
    {
        private readonly List<PopupPage> _popupStack = new List<PopupPage>();

        private PopupNavigation()
        {
        }

        public static PopupNavigation Instance { get; } = new PopupNavigation();

        public event EventHandler<PopupNavigationEventArgs> Pushed;

        public event EventHandler<PopupNavigationEventArgs> Popped;

        // The last item is the popup on top. Like an async method, PushAsync and PopAsync report
        // a failure through the returned task, not by throwing.
        public IReadOnlyList<PopupPage> PopupStack => this._popupStack.AsReadOnly();

        public Task PushAsync(PopupPage page, bool animate = true)
        {
            if (page == null)
            {
                return Task.FromException(new ArgumentNullException(nameof(page)));
            }

            if (this._popupStack.Contains(page))
            {
                return Task.FromException(new InvalidOperationException("The page is already in the popup stack."));
            }

            this._popupStack.Add(page);
            this.Pushed?.Invoke(this, new PopupNavigationEventArgs(page));
            return Task.CompletedTask;
        }

        public Task PopAsync(bool animate = true)
        {
            if (this._popupStack.Count == 0)
            {
                return Task.FromException(new InvalidOperationException("There is no popup to pop."));
            }

            var page = this._popupStack[this._popupStack.Count - 1];
            this._popupStack.RemoveAt(this._popupStack.Count - 1);
            this.Popped?.Invoke(this, new PopupNavigationEventArgs(page));
            return Task.CompletedTask;
        }
    }
}
