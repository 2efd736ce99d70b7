using System;
using AGInterfaces;

namespace AutoGRAPHShell.Extenders
{
    public static partial class OtherExtenders
    {
        /// <summary>
        /// Index of the record of the time-ordered times that stands for dateTime:
        /// by default (and with Start/End) the last record at or before dateTime (the first/last of equal
        /// times), 0 when dateTime is before all; with Right/Next the first record at or after dateTime,
        /// the last when dateTime is after all; with Previous/TTO_Previous the last record before
        /// dateTime, -1 when none is; with Nearest the record nearest to dateTime. -1 for no times.
        /// </summary>
        public static int getIndexByDateTime(this DateTime[] dateTimes, DateTime dateTime, PositionType positionType = PositionType.None)
        {
            if (dateTimes == null || dateTimes.Length == 0)
                return -1;

            // first index whose time is after dateTime (upper bound) and first index at or after it (lower bound)
            int upper = bound(dateTimes, dateTime, true);
            int lower = bound(dateTimes, dateTime, false);

            switch (positionType)
            {
                case PositionType.Right:
                case PositionType.Next:
                    return Math.Min(lower, dateTimes.Length - 1);
                case PositionType.Previous:
                case PositionType.TTO_Previous:
                    return lower - 1;
                case PositionType.Nearest:
                    if (lower >= dateTimes.Length)
                        return dateTimes.Length - 1;
                    if (lower == 0)
                        return 0;
                    return dateTimes[lower] - dateTime < dateTime - dateTimes[lower - 1] ? lower : lower - 1;
                case PositionType.End:
                case PositionType.Last:
                case PositionType.HistoryEnd:
                    return Math.Max(upper - 1, 0);
                default:
                    if (lower < dateTimes.Length && dateTimes[lower] == dateTime)
                        return lower;
                    return Math.Max(upper - 1, 0);
            }
        }

        private static int bound(DateTime[] dateTimes, DateTime dateTime, bool upper)
        {
            int lo = 0, hi = dateTimes.Length;
            while (lo < hi)
            {
                int mid = lo + (hi - lo) / 2;
                if (upper ? dateTimes[mid] <= dateTime : dateTimes[mid] < dateTime)
                    lo = mid + 1;
                else
                    hi = mid;
            }
            return lo;
        }
    }
}
