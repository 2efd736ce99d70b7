using System;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell.Extenders
{
    public static partial class OtherExtenders
    {
        /// <summary>Index of the track point that stands for dateTime, as getIndexByDateTime finds it among their times.</summary>
        public static int getIndexByDateTime(this TrackPoint[] trackPoints, DateTime dateTime, PositionType positionType = PositionType.None)
        {
            return trackPoints?.Select(point => point.udt).ToArray().getIndexByDateTime(dateTime, positionType) ?? -1;
        }

        /// <summary>
        /// Index of the record of the growing distances that stands for distance: the last at or before it (0 when it is
        /// before all); with Right/Next the first at or after it (the last when it is after all). -1 for no distances.
        /// </summary>
        public static int getIndexByDist(this double[] runs, double distance, PositionType positionType = PositionType.None)
        {
            if (runs == null || runs.Length == 0)
                return -1;
            int lower = Array.FindIndex(runs, run => run >= distance);
            if (lower < 0)
                lower = runs.Length;
            if (positionType == PositionType.Right || positionType == PositionType.Next)
                return Math.Min(lower, runs.Length - 1);
            int upper = Array.FindIndex(runs, run => run > distance);
            if (upper < 0)
                upper = runs.Length;
            return Math.Max(upper - 1, 0);
        }

        /// <summary>
        /// The element whose settings of the kind the element uses: itself when it holds its own, else the nearest group
        /// above it that does (its own guid when none does).
        /// </summary>
        public static Guid GetSettingsOwner(this AGInterfaces.IAutoGRAPHShell shell, SettingsType type, ElementType element, Guid guid)
        {
            GroupOrElementInfo[] nodes = shell.GetElementNodes(element, default(Guid), true);
            GroupOrElementInfo node = nodes?.FirstOrDefault(n => n.GUID == guid);
            for (GroupOrElementInfo owner = node; owner != null; owner = owner.Parent)
            {
                if (shell.GetMySettings(type, element, owner.GUID, InheritType.NoInheritance) != null)
                    return owner.GUID;
            }
            return guid;
        }
    }
}
