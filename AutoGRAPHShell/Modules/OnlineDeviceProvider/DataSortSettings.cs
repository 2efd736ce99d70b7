using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// Whether the loaded data of a device is sorted (resorted binaries) after loading.
    /// </summary>
    [Serializable]
    public class DataSortSettings : IAutoGRAPHSettings
    {
        public bool sortData;

        public string[] Descriptions => null;
    }
}
