using System;
using System.Globalization;

namespace AGInterfaces.Extenders
{
    /// <summary>
    /// Text helpers for the search boxes of the program.
    /// </summary>
    public static class StringExtenders
    {
        /// <summary>True when the text has something other than white space.</summary>
        public static bool NotNullOrWhiteSpace(this string text)
        {
            return !string.IsNullOrWhiteSpace(text);
        }

        /// <summary>
        /// True when the text holds every search term, ignoring case and treating 'ё' as 'е'; no
        /// terms match any text, a null text matches only no terms.
        /// </summary>
        public static bool ComplexTextSearching(this string text, string[] terms)
        {
            if (terms == null || terms.Length == 0)
                return true;
            if (text == null)
                return false;
            string folded = Fold(text);
            foreach (string term in terms)
            {
                if (string.IsNullOrEmpty(term))
                    continue;
                if (CultureInfo.InvariantCulture.CompareInfo.IndexOf(folded, Fold(term), CompareOptions.IgnoreCase) < 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Reads a whole number (optional sign, then digits) at the position, after any spaces, and
        /// moves the position past it; false, with the position and value unchanged, when none is there.
        /// </summary>
        public static bool ScanNumber(this string text, ref int position, ref int value)
        {
            int end = SkipSpaces(text, position);
            int start = end;
            if (end < text.Length && (text[end] == '-' || text[end] == '+'))
                end++;
            int digits = end;
            while (end < text.Length && char.IsDigit(text[end]))
                end++;
            if (end == digits || !int.TryParse(text.Substring(start, end - start), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int result))
                return false;
            value = result;
            position = end;
            return true;
        }

        /// <summary>
        /// Reads a number with an optional fraction after the given decimal separator at the
        /// position, after any spaces, and moves the position past it; false when none is there.
        /// </summary>
        public static bool ScanNumber(this string text, ref int position, char decimalSeparator, ref double value)
        {
            int end = SkipSpaces(text, position);
            int start = end;
            if (end < text.Length && (text[end] == '-' || text[end] == '+'))
                end++;
            int digits = end;
            while (end < text.Length && char.IsDigit(text[end]))
                end++;
            int whole = end;
            if (end < text.Length && text[end] == decimalSeparator)
            {
                end++;
                while (end < text.Length && char.IsDigit(text[end]))
                    end++;
            }
            if (end == digits || (whole == digits && end == digits + 1))
                return false;
            string number = text.Substring(start, end - start).Replace(decimalSeparator, '.');
            if (!double.TryParse(number, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out double result))
                return false;
            value = result;
            position = end;
            return true;
        }

        /// <summary>Passes the given character at the position, after any spaces; false when it is not there.</summary>
        public static bool PassChar(this string text, char c, ref int position)
        {
            int end = SkipSpaces(text, position);
            if (end >= text.Length || text[end] != c)
                return false;
            position = end + 1;
            return true;
        }

        /// <summary>Passes a comma at the position, after any spaces; false when it is not there.</summary>
        public static bool PassComma(this string text, ref int position)
        {
            return PassChar(text, ',', ref position);
        }

        private static int SkipSpaces(string text, int position)
        {
            while (position < text.Length && char.IsWhiteSpace(text[position]))
                position++;
            return position;
        }

        private static string Fold(string value)
        {
            return value.Replace('Ё', 'Е').Replace('ё', 'е');
        }
    }
}
