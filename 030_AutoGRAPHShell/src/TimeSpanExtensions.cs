/*
 * Formats a TimeSpan as short hour, minute and second parts, adding each part only when it is
 * above zero.
 */
using System;
using System.Text;

using AutoGRAPHShell.Classes.GlobalSettings;

internal static class TimeSpanExtensions
{
    internal static string ToFriendlyString(this TimeSpan span)
    {
        StringBuilder sb = new StringBuilder();
        // Hours is the 0–23 component, so whole days are dropped: 1 day 2 hours prints only the
        // 2-hour part.
        if (span.Hours > 0)
        {
            sb.Append(span.Hours.ToString() + StringResolver.Decode("", 59661) + CommonFields.str_HoursShort + StringResolver.Decode("", 59661));
        }
        if (span.Minutes > 0)
        {
            sb.Append(span.Minutes.ToString() + StringResolver.Decode("", 59661) + CommonFields.str_MinutesShort + StringResolver.Decode("", 59661));
        }
        if (span.Seconds > 0)
        {
            sb.Append(span.Seconds.ToString() + StringResolver.Decode("", 59661) + CommonFields.str_SecondsShort + StringResolver.Decode("", 59661));
        }
        // Trim strips whitespace at both ends; a span with no hours, minutes or seconds returns an
        // empty string.
        return sb.ToString().Trim();
    }
}
