using AGInterfaces;

namespace AutoGRAPHShell.Classes.ModuleProviders
{
    /// <summary>
    /// Provider of a device data handler module. The photo folders of its databases and the
    /// OLE server it tells of source changes are reached through the windows' part, which the UI
    /// provider supplies.
    /// </summary>
    public abstract partial class DeviceDataHandlerProvider : ModuleProvider, AGInterfaces.ModuleProviders.IDeviceDataHandlerProvider
    {
        protected DeviceDataHandlerProvider(ShellProvider shell, InstalledModule installedModule) : base(shell, installedModule)
        {
        }

        /// <summary>Tells the scheme's OLE server, if there is one, that the sources changed.</summary>
        protected abstract void InvalidSourcesOleServer(SourceChangeType changeType);

        /// <summary>Photo folders of the device databases linked to the handler; null when there are none.</summary>
        public abstract string[] GetPhotoFolders();
    }
}
