namespace AutoGRAPHShell.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// State of a server loader and of its panel: stopped (Off, IDLE), waiting for the server,
    /// working (Active, WORKING), data received.
    /// </summary>
    public enum LoaderState
    {
        Stopped,
        WaitingForConnection,
        Active,
        DataReceived,
        Off = Stopped,
        IDLE = Stopped,
        WORKING = Active
    }
}
