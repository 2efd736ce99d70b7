/*
 * Presets fill an out start and end DateTime for a given DateTimeKind and return a bool.
 */
using System;

namespace RennoNo.UI.Controls
{
	public interface IDateTimeIntervalPreset
	{
        bool SetDateTimeInterval(DateTimeKind kind, out DateTime currentStartDateTime, out DateTime currentEndDateTime);
    }
}
