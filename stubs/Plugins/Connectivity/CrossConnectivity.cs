// Stand-in for Xam.Plugin.Connectivity (Plugin.Connectivity): the machine's network state from System.Net.NetworkInformation.
using System;
using System.Net.NetworkInformation;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity.Abstractions
{
    public interface IConnectivity
    {
        bool IsConnected { get; }
        event ConnectivityChangedEventHandler ConnectivityChanged;
    }

    public delegate void ConnectivityChangedEventHandler(object sender, ConnectivityChangedEventArgs e);

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public bool IsConnected { get; set; }
    }
}

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static IConnectivity Current { get; } = new NetworkConnectivity();

        private class NetworkConnectivity : IConnectivity
        {
            public NetworkConnectivity()
            {
                NetworkChange.NetworkAvailabilityChanged += (sender, e) =>
                    ConnectivityChanged?.Invoke(this, new ConnectivityChangedEventArgs { IsConnected = e.IsAvailable });
            }

            public bool IsConnected => NetworkInterface.GetIsNetworkAvailable();

            public event ConnectivityChangedEventHandler ConnectivityChanged;
        }
    }
}
