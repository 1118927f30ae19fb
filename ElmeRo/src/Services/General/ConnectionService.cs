/*
 * Wraps the cross-platform connectivity plugin: IsConnected reads its live state, and each plugin
 * change event is re-raised as this service's own ConnectivityChanged with the service as sender.
 */
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using ElmeRo.Contracts.Services.General;

namespace ElmeRo.Services.General
{
    public class ConnectionService : IConnectionService
    {
        private readonly IConnectivity _connectivity;

        public ConnectionService()
        {
            _connectivity = CrossConnectivity.Current;
            _connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
        }

        private void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
           // The null-conditional skips raising when no handler is attached.
           ConnectivityChanged?.Invoke(this, new ConnectivityChangedEventArgs { IsConnected = e.IsConnected });
        }

        public bool IsConnected => _connectivity.IsConnected;

        public event ConnectivityChangedEventHandler ConnectivityChanged; 
    }
}
