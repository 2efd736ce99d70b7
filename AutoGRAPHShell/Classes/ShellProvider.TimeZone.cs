using System;

namespace AutoGRAPHShell
{
    public partial class ShellProvider
    {
        /// <summary>The time zone the device keeps its time in (see GlobalSettings.GetDeviceTimeZone).</summary>
        public TimeZoneInfo GetDeviceTimeZone(Guid guid)
        {
            return settings?.GetDeviceTimeZone(guid) ?? TimeZoneInfo.Local;
        }
    }
}
