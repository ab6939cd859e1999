// Stand-in for the Xamarin.Essentials package: the served 1.8.1 throws for Connectivity off a
// device. This one reports this machine's network state, and a test can take the app offline or
// online again with SetNetworkAccess.
using System;
using System.Net.NetworkInformation;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access)
        {
            this.NetworkAccess = access;
        }

        public NetworkAccess NetworkAccess { get; }
    }

    public static class Connectivity
    {
        private static readonly object Gate = new object();
        private static NetworkAccess? _overridden;

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        // The state set by SetNetworkAccess, or else Internet when this machine has a network
        // interface up (loopback aside) and None when not.
        public static NetworkAccess NetworkAccess
        {
            get
            {
                lock (Gate)
                {
                    if (_overridden.HasValue)
                    {
                        return _overridden.Value;
                    }
                }

                return NetworkInterface.GetIsNetworkAvailable() ? NetworkAccess.Internet : NetworkAccess.None;
            }
        }

        // Reports the given state from now on and raises ConnectivityChanged when the state
        // changes.
        public static void SetNetworkAccess(NetworkAccess access)
        {
            NetworkAccess before;
            lock (Gate)
            {
                before = NetworkAccess;
                _overridden = access;
            }

            if (before != access)
            {
                ConnectivityChanged?.Invoke(null, new ConnectivityChangedEventArgs(access));
            }
        }
    }
}
