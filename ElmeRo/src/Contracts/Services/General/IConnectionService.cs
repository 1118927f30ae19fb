/*
 * Tells whether the device is connected and raises an event when connectivity changes.
 */
using Plugin.Connectivity.Abstractions;

namespace ElmeRo.Contracts.Services.General
{
    public interface IConnectionService
    {
        bool IsConnected { get; }
        event ConnectivityChangedEventHandler ConnectivityChanged;
    }
}
