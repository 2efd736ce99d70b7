/*
 * Contract for presets that fill a start and an end time for a given time zone and return a bool.
 */
using System;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
    public interface IDateTimeIntervalPreset
    {
        bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime);
    }
}
