using System;
using System.Globalization;

namespace AGInterfaces.Extenders
{
    /// <summary>
    /// Text helpers for the search boxes of the program.
    /// </summary>
    public static class StringExtenders
    {
        /// <summary>
        /// Compares two texts the way people sort names: runs of digits by their number ("item 2" before
        /// "item 10"), the rest by the current culture ignoring case. A null text sorts first.
        /// </summary>
        public static int NumCompare(this string text, string other)
        {
            if (text == null || other == null)
                return text == null ? (other == null ? 0 : -1) : 1;
            int i = 0, j = 0;
            while (i < text.Length && j < other.Length)
            {
                if (char.IsDigit(text[i]) && char.IsDigit(other[j]))
                {
                    int si = i, sj = j;
                    while (i < text.Length && char.IsDigit(text[i])) i++;
                    while (j < other.Length && char.IsDigit(other[j])) j++;
                    string a = text.Substring(si, i - si).TrimStart('0');
                    string b = other.Substring(sj, j - sj).TrimStart('0');
                    int result = a.Length != b.Length ? a.Length.CompareTo(b.Length) : string.CompareOrdinal(a, b);
                    if (result != 0)
                        return result;
                }
                else
                {
                    int si = i, sj = j;
                    while (i < text.Length && !char.IsDigit(text[i])) i++;
                    while (j < other.Length && !char.IsDigit(other[j])) j++;
                    int result = string.Compare(text.Substring(si, i - si), other.Substring(sj, j - sj), StringComparison.CurrentCultureIgnoreCase);
                    if (result != 0)
                        return result;
                }
            }
            return (text.Length - i).CompareTo(other.Length - j);
        }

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
