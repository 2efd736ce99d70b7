using System;
using System.Collections.ObjectModel;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.TimeZoneSelector
{
    /// <summary>
    /// Common settings of a group of devices: the time zone their data is shown in, or the
    /// computer's own zone.
    /// </summary>
    [Serializable]
    public class GrpDevComSettings : IAutoGRAPHSettings
    {
        /// <summary>The time zones the user can choose from: those the system knows.</summary>
        public static readonly ReadOnlyCollection<TimeZoneInfo> timeZones = TimeZoneInfo.GetSystemTimeZones();

        public bool useSystemTimeZone { get; set; } = true;

        public string timeZoneId { get; set; } = TimeZoneInfo.Local.Id;

        public bool daylightSavingTime { get; set; } = true;

        public string[] Descriptions => null;
    }
}
