using System;
using System.Globalization;
using System.Linq;

namespace AutoGRAPHShell.Extenders
{
    /// <summary>Helpers for the language codes the shell stores.</summary>
    public static class StringExtenders
    {
        /// <summary>
        /// The neutral culture whose two-letter ISO code is twoLetter (case ignored), or null when
        /// the code is empty or no culture has it.
        /// </summary>
        public static CultureInfo getCultureInfoByTwoLetter(this string twoLetter)
        {
            if (string.IsNullOrEmpty(twoLetter))
                return null;
            return CultureInfo.GetCultures(CultureTypes.NeutralCultures)
                .FirstOrDefault(c => string.Equals(c.TwoLetterISOLanguageName, twoLetter, StringComparison.OrdinalIgnoreCase));
        }
    }
}
