namespace AutoGRAPHShell
{
    /// <summary>The device data handler's provider as the module's non-UI contract sees it.</summary>
    public partial class ShellProvider
    {
        AGInterfaces.ModuleProviders.IDeviceDataHandlerProvider AGInterfaces.IAutoGRAPHShell.DeviceDataHandler
            => DeviceDataHandler as AGInterfaces.ModuleProviders.IDeviceDataHandlerProvider;
    }
}
