using System;

namespace AGInterfaces.Utilities
{
    /// <summary>Comparisons of texts that the program repeats.</summary>
    public static class StringUtilities
    {
        /// <summary>True when both texts are equal ignoring case (two nulls are equal).</summary>
        public static bool EqualsIgnoreCase(this string text, string other)
        {
            return string.Equals(text, other, StringComparison.OrdinalIgnoreCase);
        }
    }
}
