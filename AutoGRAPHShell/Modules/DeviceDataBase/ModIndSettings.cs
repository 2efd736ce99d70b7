using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataBase
{
    /// <summary>
    /// Settings of the device data base: the folders of the device data files and of the photos
    /// (relative to the user's data folder, or absolute), and the clean-up of old log files
    /// (dummyG2CB: clean up at all, dummyG2LookUp: keep this many months, dummyG2Diff: delete without
    /// asking), as the options sheets bind them.
    /// </summary>
    [Serializable]
    public class ModIndSettings : IAutoGRAPHSettings
    {
        public string dataFolder { get; set; } = "Data";

        public string photoFolder { get; set; } = "Photo";

        public bool dummyG2CB { get; set; }

        public int dummyG2LookUp { get; set; } = 12;

        public bool dummyG2Diff { get; set; }

        public string[] Descriptions => null;
    }
}
