using System;
using System.Collections.Generic;

internal static class EnumerableExtensions
{
    /// <summary>Whether both lists hold the same items in the same order.</summary>
    public static bool ListEquals<T>(this IList<T> items, IList<T> others)
    {
        return others != null && items.Count == others.Count && System.Linq.Enumerable.SequenceEqual(items, others);
    }

    /// <summary>Runs the action on each item in turn.</summary>
    public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
    {
        foreach (var item in items)
            action(item);
    }
}
