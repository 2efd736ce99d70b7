using System;
using System.Linq;

namespace AGInterfaces
{
    public static partial class ArrayOperations
    {
        /// <summary>
        /// By ReturnType (as int): the change of a column of values from one record to another,
        /// (values[endIndex] - values[startIndex]) as a number; times by their difference in seconds.
        /// </summary>
        public static readonly Func<Array, int, int, double>[] getDiffAsDouble =
            Enumerable.Repeat<Func<Array, int, int, double>>(diffAsDouble, Enum.GetValues(typeof(ReturnType)).Cast<int>().Max() + 1).ToArray();

        private static double diffAsDouble(Array values, int startIndex, int endIndex)
        {
            object start = values.GetValue(startIndex);
            object end = values.GetValue(endIndex);
            if (start is DateTime startTime && end is DateTime endTime)
                return (endTime - startTime).TotalSeconds;
            return convertValueToDouble(end) - convertValueToDouble(start);
        }
    }
}
