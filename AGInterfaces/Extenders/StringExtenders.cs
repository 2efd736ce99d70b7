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

        private static string Fold(string value)
        {
            return value.Replace('Ё', 'Е').Replace('ё', 'е');
        }
    }
}
