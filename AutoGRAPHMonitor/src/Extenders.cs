/*
 * Extension helpers that turn device parameter definitions and their raw values into display
 * results. GetSnapshot walks a parameter array against a parallel value table and records both a
 * caption and the raw value for each name. The private ToValueResult picks a status entry through
 * one of two lookups: GetStatusInfo compares the value with each status's operator, while
 * GetStatusInfoSnapshot treats the value as a position in the status list. GetByName and
 * GetByAlias search nested parameter groups depth-first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHMonitor
{
    public static partial class Extenders
    {
        /// <summary>
        /// Any status without a listed case, including undefined enum values, maps to
        /// ElementType.None.
        /// </summary>
        public static ElementType ToElementType(this StatusesDefinedType from)
        {
            switch (from)
            {
                case StatusesDefinedType.Acceptable:
                    return ElementType.Acceptable;

                case StatusesDefinedType.Cautious:
                    return ElementType.Cautious;

                case StatusesDefinedType.Warning:
                    return ElementType.Warning;

                case StatusesDefinedType.Critical:
                    return ElementType.Critical;

                case StatusesDefinedType.Information:
                    return ElementType.Information;

                default:
                    return ElementType.None;
            }
        }

        /// <summary>
        /// If a status matches, the result uses its description and its first image name, or null
        /// when it has no images. With no match, snapshot mode still yields the formatted number,
        /// plus a space and the unit when one is set, while live mode yields GetValueResult.Empty.
        /// </summary>
        private static GetValueResult ToValueResult(this DevPrmInfo s, long value, bool snapshot, IDataViewerFormatters formatters)
        {
            var st = snapshot ? s.GetStatusInfoSnapshot((int)value) : s.GetStatusInfo((int)value);
            if (st != null)
                return new GetValueResult(st.description, s.onStatusesDefined, st.imageNames?.Length > 0 ? st.imageNames[0] : null, null);

            return snapshot ?
                new GetValueResult(formatters.ToCustomString(value, s.format) + (string.IsNullOrEmpty(s.unit) ? "" : $" {s.unit}"), default(StatusesDefinedType), null, null) :
                    GetValueResult.Empty;
        }

        /// <summary>
        /// The "on" statuses are tested in array order and the first one whose comparison holds
        /// wins. Only after none match is the first "off" entry tried, and only if its own
        /// comparison also holds.
        /// </summary>
        private static DevSwitchPrmStatusInfo GetStatusInfo(this DevPrmInfo s, int value)
        {
            if (s.onStatusesInfo != null)
                foreach (var st in s.onStatusesInfo)
                    if (AGInterfaces.CompareOperations.compare[(int)st.oper](value, st.value))
                        return st;

            if (s.offStatusInfo != null && s.offStatusInfo.Length > 0 && CompareOperations.compare[(int)s.offStatusInfo[0].oper](value, s.offStatusInfo[0].value))
                return s.offStatusInfo[0];

            return null;

        }

        /// <summary>
        /// A positive value is a 1-based position in the "on" list, so 2 selects onStatusesInfo[1]
        /// and a value past the end gives null. Zero or a negative value selects the first "off"
        /// entry without comparing.
        /// </summary>
        private static DevSwitchPrmStatusInfo GetStatusInfoSnapshot(this DevPrmInfo s, int value)
        {
            if (value > 0)
            {
                if (s.onStatusesInfo == null)
                    return null;

                value--;
                return value < s.onStatusesInfo.Length ? s.onStatusesInfo[value] : null;
            }

            if (s.offStatusInfo == null || s.offStatusInfo.Length == 0)
                return null;

            return s.offStatusInfo[0];
        }

        /// <summary>
        /// Each parameter's values sit at values[creationIndex], and its update-type flags sit in
        /// the next slot as a byte array. When a name repeats, only its first occurrence is kept.
        /// </summary>
        public static ParametersSnapshotResult GetSnapshot(this DevPrmInfo[] parms, Array[] values, GetValueHelpers helpers, int? switchIndex = null)
        {
            if (values == null)
                return ParametersSnapshotResult.Empty;

            var r1 = new Dictionary<string, string>();
            var r2 = new Dictionary<string, MonitorParameterRawValue>();
            for(int i = 0; i < parms.Length; i++)
            {
                var g = parms[i];
                // Checking r1 first keeps both dictionaries free of duplicate keys, so the Add
                // calls below cannot throw.
                if (r1.ContainsKey(g.name) || g.creationIndex >= values.Length)
                    continue;
                
                var v = values[g.creationIndex];

                // With no switchIndex, the first stored value is read.
                var index = switchIndex ?? 0;
                if (index >= v.Length)
                    continue;

                var updateTypes = (byte[])values[g.creationIndex + 1];
                // This steps back to the nearest earlier slot flagged Monitor. For example, flags
                // at 0..3 of Monitor, none, Monitor, none with index 3 stop at 2. Slot 0 is used
                // as a last resort, even if it is not flagged.
                while (index > 0 && !((AGInterfaces.ValueUpdateType)updateTypes[index]).HasFlag(AGInterfaces.ValueUpdateType.Monitor))
                    index--;

                var value = v.GetValue(index);
                var r = g.GetValue(value, helpers, false);
                r2.Add(g.name, new MonitorParameterRawValue(g.name, g.returnType, value));
                // An empty result is stored as an empty caption, so every kept name appears in
                // both dictionaries.
                r1.Add(g.name, r.IsEmpty ? "" : r.Caption);
            }

            return new ParametersSnapshotResult(r1, r2);
        }


        /// <summary>
        /// Each element is compared by name ignoring case before its child array is searched, so a
        /// match higher up or earlier in the array wins over a deeper one.
        /// </summary>
        public static DevPrmInfo GetByName(this DevPrmsGroupInfo[] parms, string name)
        {
            if (parms == null)
                return null;

            for (int i = 0; i < parms.Length; i++)
            {
                var p = parms[i] as DevPrmInfo;
                if (p != null && string.Compare(p.name, name, StringComparison.InvariantCultureIgnoreCase) == 0)
                    return p;

                var r = parms[i].devPrmInfoArray?.GetByName(name);
                if (r != null)
                    return r;
            }

            return null;
        }

        /// <summary>
        /// This walks the groups the same way as GetByName but compares the alias instead.
        /// </summary>
        public static DevPrmInfo GetByAlias(this DevPrmsGroupInfo[] parms, string alias)
        {
            if (parms == null)
                return null;

            for (int i = 0; i < parms.Length; i++)
            {
                var p = parms[i] as DevPrmInfo;
                if (p != null && string.Compare(p.alias, alias, StringComparison.InvariantCultureIgnoreCase) == 0)
                    return p;

                var r = parms[i].devPrmInfoArray?.GetByAlias(alias);
                if (r != null)
                    return r;
            }

            return null;
        }
    }
}
