/*
 * Binds the generic context-menu provider base to IDeviceContextMenuItemProvider, adding no
 * behavior of its own.
 */
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    public class DeviceContextMenuItemProvider : ContextMenuItemProviderBase<IDeviceContextMenuItemProvider>
    {
        internal DeviceContextMenuItemProvider(ShellProvider shellProvider, InstalledModule installedModule) : base(shellProvider, installedModule)
        {
        }
    }
}
