using System;

namespace AGInterfaces.Utilities
{
    /// <summary>Searches in arrays.</summary>
    public static class ArrayUtilities
    {
        /// <summary>Index of the first element that matches, or -1.</summary>
        public static int FindIndex<T>(this T[] array, Predicate<T> match)
        {
            return Array.FindIndex(array, match);
        }
    }
}
