/*
 * Callback contract through which an OfflineDeviceProvider reports page progress, device connects
 * and disconnects, state changes and log lines to a receiver. It also declares the provider's
 * state enum.
 */
namespace AutoGRAPHShell.Modules.OfflineDeviceProvider
{
    public interface IOfflineInfoProgress
    {
        void DataArrived(int page, int pagesTotal);
        void Attach(OfflineDeviceProvider provider);
        void Connected(int serial);
        void Disconnected(USB.DeviceInfo device);
        void Init(USB.DeviceInfo device);
        void SetState(OfflineProviderState state);
        void AddLog(USB.DeviceInfo device, string msg);
    }

    /// <summary>
    /// Disabled is the zero value, so an unset OfflineProviderState field reads as Disabled.
    /// </summary>
    public enum OfflineProviderState
    {
        Disabled,
        Stopped,
        Reading,
        Erasing
    }
}
