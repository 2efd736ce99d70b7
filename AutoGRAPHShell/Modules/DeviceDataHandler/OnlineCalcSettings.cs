using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Common settings of a device group for computing its online (recent) data: how the period is
    /// chosen, its length in hours when set by hand and the time of day it starts from otherwise.
    /// </summary>
    [Serializable]
    public class OnlineCalcSettings : IAutoGRAPHSettings
    {
        public RecentDataPreviewMode previewMode { get; set; } = RecentDataPreviewMode.manually;

        public int fixedPeriodHours { get; set; } = 24;

        public TimeSpan fromTime { get; set; }

        public string[] Descriptions => null;
    }
}
