using AutoGRAPHShell.Modules.OnlineDeviceProvider;

/// <summary>
/// The states a device's row shows while its data are copied from a data folder (PDeviceItem.State):
/// off, connected, finished, or a file that failed.
/// </summary>
internal static class StatesConnect
{
    public const int Off = (int)LoaderState.Stopped;
    public const int Connected = (int)LoaderState.Active;
    public const int Finish = (int)LoaderState.DataReceived;
    public const int ErrorFile = (int)LoaderState.DataReceived + 1;
}
