using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHShell.Extenders
{
    /// <summary>Sequence helpers the shell uses: dropping nulls, joining sequences, and copying with a known count.</summary>
    public static class EnumerableExtenders
    {
        /// <summary>The items that are not null, in order.</summary>
        public static IEnumerable<T> WhereNotNull<T>(this IEnumerable<T> source) where T : class
        {
            return source.Where(item => item != null);
        }

        /// <summary>The items as a list made with room for count items.</summary>
        public static List<T> ToList<T>(this IEnumerable<T> source, int count)
        {
            var list = new List<T>(count);
            list.AddRange(source);
            return list;
        }

        /// <summary>The items of all the sequences, one after another (a sequence not there yet adds none).</summary>
        public static IEnumerable<T> Concat<T>(IEnumerable<T>[] sources)
        {
            return sources.Where(source => source != null).SelectMany(source => source);
        }

        /// <summary>The items as an array; count is how many the caller expects.</summary>
        public static T[] ToArray<T>(this IEnumerable<T> source, int count)
        {
            return source.ToList(count).ToArray();
        }

        /// <summary>The index of the first item that matches, or -1 when none does.</summary>
        public static int FirstIndex<T>(this T[] source, System.Func<T, bool> match)
        {
            return System.Array.FindIndex(source, item => match(item));
        }
    }
}
