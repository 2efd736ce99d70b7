using System;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell.Classes
{
    public partial class GlobalSettings
    {
        /// <summary>
        /// The time zone of a device: the one its group settings of the time zone selector name, or the
        /// computer's own zone.
        /// </summary>
        public TimeZoneInfo GetDeviceTimeZone(Guid guid)
        {
            AutoGRAPHShell.Modules.TimeZoneSelector.GrpDevComSettings settings = timeZoneSelectorModule == null
                ? null
                : GetMySettings(SettingsType.GroupCommon, ElementType.device, guid, InheritType.Parents, timeZoneSelectorModule)?
                    .OfType<AutoGRAPHShell.Modules.TimeZoneSelector.GrpDevComSettings>().FirstOrDefault();
            if (settings == null || settings.useSystemTimeZone || string.IsNullOrEmpty(settings.timeZoneId))
                return TimeZoneInfo.Local;
            return TimeZoneInfo.FindSystemTimeZoneById(settings.timeZoneId);
        }
    }
}
