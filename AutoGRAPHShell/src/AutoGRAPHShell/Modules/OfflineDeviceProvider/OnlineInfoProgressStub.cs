/*
 * Implements IOfflineInfoProgress with empty method bodies, so an offline device provider can
 * report connections, state changes, data pages and log messages to an object that discards them.
 */
#define TRACE
using AGInterfaces;


namespace AutoGRAPHShell.Modules.OfflineDeviceProvider
{
    public sealed class OnlineInfoProgressStub : IOfflineInfoProgress
    {
        public void Connected(int serial)
        { }
        public void Init(USB.DeviceInfo device)
        { }
        public void Disconnected(USB.DeviceInfo device)
        { }

        public void Attach(OfflineDeviceProvider provider)
        { }
        public void SetState(OfflineProviderState state)
        { }
        /// <summary>
        /// Page numbers are ignored, and no progress is stored.
        /// </summary>
        public void DataArrived(int page, int pagesTotal)
        { }
        public void AddLog(USB.DeviceInfo device, string msg)
        { }
    }
}
