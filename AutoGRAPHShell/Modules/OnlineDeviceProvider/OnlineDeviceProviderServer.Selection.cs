using System;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProviderServer
    {
        /// <summary>
        /// A double click on a device's row makes it the current device of the device selectors.
        /// </summary>
        private void _gridViewLoader_DoubleClick(object sender, EventArgs e)
        {
            PDeviceItem item = _gridViewLoader.GetFocusedRow() as PDeviceItem;
            if (item == null || shell == null)
                return;

            var infos = shell.GetModulesGuidArray(module => module is AGInterfaces.UI.IDeviceSelector)
                .Select(guid => shell.GetModuleInfo(guid));

            foreach (var info in infos)
                shell.ExecuteByAnotherProvider(
                    provider =>
                    {
                        ((AGInterfaces.UI.IDeviceSelector)provider.module).SetCurrentGroupOrDevice((AGInterfaces.UI.IAutoGRAPHShell)provider, item.ID, SourceType.Current);
                        return null;
                    }, info.guid);
        }
    }
}
