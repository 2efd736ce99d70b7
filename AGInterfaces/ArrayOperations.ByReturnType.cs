using System;

namespace AGInterfaces
{
    public static partial class ArrayOperations
    {
        /// <summary>
        /// By return type (the index of DevPrmInfo.returnTypes): puts a value into an array of the type at an index
        /// (the value taken as the array's element type).
        /// </summary>
        public static readonly Action<Array, object, int>[] set = CreateByReturnType<Action<Array, object, int>>(
            type => (array, value, index) => array.SetValue(value == null || type == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type), index));

        /// <summary>
        /// By return type: the value at the time between the array's records from and to (their times in udt), along the
        /// straight line between them for numbers and times; the later record's value for other types.
        /// </summary>
        public static readonly Func<Array, int, int, DateTime[], DateTime, object>[] smootherInProp = CreateByReturnType<Func<Array, int, int, DateTime[], DateTime, object>>(
            type => (array, from, to, udt, time) => Smooth(array.GetValue(from), array.GetValue(to), udt[from], udt[to], time));

        private static T[] CreateByReturnType<T>(Func<Type, T> create)
        {
            var result = new T[DevPrmInfo.returnTypes.Length];
            for (int i = 0; i < result.Length; i++)
                result[i] = create(DevPrmInfo.returnTypes[i]);
            return result;
        }

        private static object Smooth(object first, object second, DateTime firstTime, DateTime secondTime, DateTime time)
        {
            double span = (secondTime - firstTime).TotalMilliseconds;
            double part = span <= 0 ? 1 : Math.Max(0, Math.Min(1, (time - firstTime).TotalMilliseconds / span));
            switch (first)
            {
                case double d: return d + (Convert.ToDouble(second) - d) * part;
                case float f: return (float)(f + (Convert.ToSingle(second) - f) * part);
                case int i: return (int)Math.Round(i + (Convert.ToInt32(second) - i) * part);
                case long l: return (long)Math.Round(l + (Convert.ToInt64(second) - l) * part);
                case TimeSpan t: return TimeSpan.FromTicks(t.Ticks + (long)((((TimeSpan)second).Ticks - t.Ticks) * part));
                case DateTime d: return new DateTime(d.Ticks + (long)((((DateTime)second).Ticks - d.Ticks) * part), d.Kind);
                default: return second;
            }
        }
    }
}
