/*
 * Builds a short readable duration from the hour, minute and second parts of a TimeSpan, leaving
 * out any part that is zero.
 */
using AutoGRAPHShell.Classes;
using System;
using System.Text;

internal static class TimeSpanExtensions
{
	internal static string ToReadableString(this TimeSpan time)
	{
		StringBuilder sb = new StringBuilder();
		// Uses the Hours component rather than TotalHours, so whole days are dropped, and a
		// sub-second span yields an empty string.
		if (time.Hours > 0)
		{
			sb.Append(time.Hours + " " + GlobalSettings.CommonFields.str_HoursShort + " ");
		}
		if (time.Minutes > 0)
		{
			sb.Append(time.Minutes + " " + GlobalSettings.CommonFields.str_MinutesShort + " ");
		}
		if (time.Seconds > 0)
		{
			sb.Append(time.Seconds + " " + GlobalSettings.CommonFields.str_SecondsShort + " ");
		}
		return sb.ToString().Trim();
	}
}
