using System.Collections.Generic;
using AGInterfaces;
using AutoGRAPHShell.UI.Modules.OnlineDeviceProvider;

namespace AutoGRAPHShell.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// Non-UI part of the online device provider: the devices handed to its loaders, kept by serial,
    /// so that the panels show one item per loaded device.
    /// </summary>
    [ModuleInfo("Online device provider", "", "Device data servers", "OnlineDeviceProvider", false)]
    public abstract class OnlineDeviceProvider
    {
        private readonly Dictionary<int, ServerDeviceItem> devices = new Dictionary<int, ServerDeviceItem>();

        /// <summary>
        /// Takes a device into the provider's list (a later device with the same serial replaces the
        /// earlier one) and returns the item handed to the loader.
        /// </summary>
        protected ServerDeviceItem NewServerDeviceItem(ServerDeviceItem item)
        {
            ServerDeviceItem result = new ServerDeviceItem(item.ID, item.Serial, item.Name, item.GroupName, item.Password, item.SortData);
            lock (devices)
            {
                devices[result.Serial] = result;
            }
            return result;
        }

        /// <summary>
        /// The panel item of a device taken in by NewServerDeviceItem; nothing loaded yet.
        /// </summary>
        protected PDeviceItem GetPDeviceItem(int serial)
        {
            ServerDeviceItem item;
            lock (devices)
            {
                devices.TryGetValue(serial, out item);
            }
            return new PDeviceItem(serial, item, "", 0);
        }
    }
}
