using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Filtration of records by time: whether it goes by the time of the first coordinates and whether
    /// the time until the coordinates are determined is skipped.
    /// </summary>
    [Serializable]
    public class TimeFiltrationSettings
    {
        public bool timeFiltrationByFCT { get; set; }

        public bool skipTimeUntilCD { get; set; }
    }
}
