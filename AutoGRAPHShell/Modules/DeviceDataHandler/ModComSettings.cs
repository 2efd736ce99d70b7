using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Common settings of the device data handler: how addresses are shown and which address bases
    /// are used, where the processed areas are kept and whether their images are made, the layout
    /// of the computing sheet, and the user-defined types of geofences, routes and implements.
    /// </summary>
    [Serializable]
    public class ModComSettings : IAutoGRAPHSettings
    {
        public AddressDisplayPriority ADisplayPriority { get; set; } = AddressDisplayPriority.AAAA;

        public List<AddrSettings> addrSettings { get; set; } = new List<AddrSettings>();

        public string areasFolder { get; set; }

        public bool createAreaMaps { get; set; }

        public ImageFileFormat areaImageFileFormat { get; set; } = ImageFileFormat.PNG;

        public bool EnableUnitsInComputingSheet { get; set; }

        public int FirstDataRowIndexInComputingSheet { get; set; }

        public bool EnableToRetainConsumptionFunctions { get; set; }

        public GFTypeDescription[] types { get; set; }

        public GFTypeDescription[] routeTypes { get; set; }

        public GFTypeDescription[] implementTypes { get; set; }

        /// <summary>The online info of the devices is read on several threads at once.</summary>
        public bool multithreadedOnlineInfo { get; set; }

        /// <summary>The online info is checked against the mobile checkpoints (devices that move together).</summary>
        public bool checkForMutualMotion { get; set; }

        public string[] Descriptions => null;

        /// <summary>
        /// The locations of the address bases the settings name (relative ones under the shell's folder), or
        /// null when they name none.
        /// </summary>
        public string[] GetArrayPathAddrBase(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            string[] paths = addrSettings?.Select(setting => setting.Aga2Location)
                .Where(location => !string.IsNullOrWhiteSpace(location))
                .Select(location => Path.IsPathRooted(location) ? location : Path.Combine(AutoGRAPHShell.Classes.GlobalSettings.shellFolder, location))
                .ToArray();
            return paths == null || paths.Length == 0 ? null : paths;
        }
    }
}
