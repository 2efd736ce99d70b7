/*
 * String-to-value conversion used to rebuild typed values from text. ParseObject dispatches on the
 * target type and sends DateTime and TimeSpan to their own parsers. Those parsers try a plain
 * integer first, then a fixed format, then a general invariant parse, and fall back to a default
 * value rather than throwing.
 */
using System;
using System.Globalization;
using System.IO;

namespace AutoGRAPHMonitor
{
    public static class ExtendersParsers
    {
        /// <summary>
        /// Null or empty input gives null for any type. A type with no branch throws
        /// InvalidDataException.
        /// </summary>
        public static object ParseObject(this string value, Type t)
        {
            if (string.IsNullOrEmpty(value))
                return null;

            if (t == typeof(Guid))
                return Guid.Parse(value);

            // A comma is turned into a dot before the invariant parse, so both "3,5" and "3.5"
            // yield 3.5.
            if (t == typeof(decimal))
                return decimal.Parse(value.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);

            if (t == typeof(double))
                return double.Parse(value.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);

            // The integer, bool and byte parses use no provider, so they throw on malformed or
            // out-of-range text.
            if (t == typeof(short))
                return short.Parse(value);

            if (t == typeof(int))
                return int.Parse(value);

            if (t == typeof(long))
                return long.Parse(value);

            if (t == typeof(string))
                return value;

            if (t == typeof(bool))
                return bool.Parse(value);

            if (t == typeof(byte))
                return byte.Parse(value);

            if (t == typeof(DateTime))
                return value.ParseDateTime();

            if (t == typeof(TimeSpan))
                return value.ParseTimeSpan();

            throw new InvalidDataException($"Unable to parse {t}:{value}");

        }

        public static DateTime ParseDateTime(this string value)
        {
            long longResult;
            // A bare integer is read as ticks, not seconds.
            if (long.TryParse(value, out longResult))
                return new DateTime(longResult);

            DateTime result;
            // Day-first text such as "05/03/2024 14:00:00" is read as 5 March before the general
            // parse has a chance to read it month-first.
            if (DateTime.TryParseExact(value, "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                return result;

            if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
                return result;

            // Text that cannot be parsed gives DateTime.MinValue instead of an exception.
            return DateTime.MinValue;
        }

        public static TimeSpan ParseTimeSpan(this string value)
        {
            long longResult;
            // A bare integer is read as seconds, so "90" gives 00:01:30.
            if (long.TryParse(value, out longResult))
                return TimeSpan.FromSeconds(longResult);

            TimeSpan result;
            if (TimeSpan.TryParseExact(value, "hh\\:mm\\:ss", CultureInfo.InvariantCulture, out result))
                return result;

            if (TimeSpan.TryParse(value, CultureInfo.InvariantCulture, out result))
                return result;

            // Text that cannot be parsed gives TimeSpan.Zero.
            return TimeSpan.Zero;
        }

    }
}
