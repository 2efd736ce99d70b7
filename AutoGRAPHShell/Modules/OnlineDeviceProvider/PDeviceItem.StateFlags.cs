using AutoGRAPHShell.Modules.OnlineDeviceProvider;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public sealed partial class PDeviceItem
    {
        /// <summary>
        /// The states a device's row shows while a loader works (PDeviceItem.State): nothing under way,
        /// or waiting in the loader's queue (shown as waiting, IsWaiting).
        /// </summary>
        public static class StateFlags
        {
            public const int NONE = (int)LoaderState.Stopped;
            public const int QUEUE = (int)LoaderState.WaitingForConnection;
        }
    }
}
