// Stand-in for the maker's TKCommon library: sequence helpers.
using System;
using System.Collections.Generic;

namespace TKCommon.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>Splits the sequence into consecutive chunks of at most size items (the last may be shorter).</summary>
        public static IEnumerable<T[]> TakeBy<T>(this IEnumerable<T> source, int size)
        {
            if (source == null)
                throw new ArgumentNullException(nameof(source));
            if (size <= 0)
                throw new ArgumentOutOfRangeException(nameof(size));

            var chunk = new List<T>(size);
            foreach (var item in source)
            {
                chunk.Add(item);
                if (chunk.Count == size)
                {
                    yield return chunk.ToArray();
                    chunk.Clear();
                }
            }
            if (chunk.Count > 0)
                yield return chunk.ToArray();
        }
    }
}
