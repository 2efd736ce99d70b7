/*
 * Status enums for online device items and photo transfers, with None and OnServer as the zero
 * defaults.
 */
namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public enum DeviceItemState
    {
        None,
        Waiting,
        BillingDisabled,
        Failed,
        OK
    }

    public enum PhotoStatuses
    {
        OnServer,
        OnDevice,
        LoadingFromServer,
        LoadingFromDevice,
        Loaded
    }
}
