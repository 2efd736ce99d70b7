/*
 * Returns false and sets both outputs to DateTime.MinValue without reading the clock, so the
 * outputs hold no usable interval.
 */
using System;

namespace RennoNo.UI.Controls
{
    // custom implementation of IDateTimeIntervalPreset
    public sealed class UserDefinedDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(DateTimeKind kind,
                                        out DateTime currentStartDateTime,
                                        out DateTime currentEndDateTime)
        {
            // The out parameters must be assigned even when no interval is produced, and MinValue
            // fills them here.
            currentStartDateTime = DateTime.MinValue;
            currentEndDateTime = DateTime.MinValue;
            return false;
        }
    }
}
