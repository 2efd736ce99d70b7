using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Settings of the final parameters part of the common group: which last-data times are given, whether old data and
    /// old coordinates are marked (with the image and the age in which they count as old), and which CAN totals are taken.
    /// </summary>
    [Serializable]
    public class FinalParamsSettings : BasicSettings
    {
        public bool NeedLastDataTime { get; set; }

        public bool NeedLastCoordsTime { get; set; }

        public bool NeedOldData { get; set; }

        public bool NeedOldCoords { get; set; }

        public string OldDataImage { get; set; }

        public int OldDataTimeLimit { get; set; }

        public string OldCoordsImage { get; set; }

        public int OldCoordsTimeLimit { get; set; }

        public bool CANTotalDistance { get; set; }

        public bool CANTotalConsumption { get; set; }

        public bool CANMotohours { get; set; }
    }
}
