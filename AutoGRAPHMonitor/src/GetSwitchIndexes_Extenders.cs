/*
 * Detects switch points, where a rule's "in" or "out" comparer fires, either on the single current
 * online value or across a tabular series of rows. Both methods return an empty result when either
 * comparer delegate is null, and null when there is nothing to examine. The tabular path keeps the
 * previous value per rule ID in parms.accumulator: it reads it before scanning and writes back
 * every accepted row, so successive calls for one rule continue where the last stopped. Each point
 * carries parameter snapshots taken at the row, the row before, the final values, and the last
 * data-array row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHMonitor {
    public static partial class GetSwitchIndexes_Extenders {

        /// <summary>
        /// Only comparerIn is tried, with a null previous value, so this yields at most one Up
        /// point, with index 0 and a null duration.
        /// </summary>
        public static GetSwitchIndexesResult GetSwitchIndexesFinal(this RuleSetting s, AGInterfaces.OnlineInfo oi, AGInterfaces.DataArrays arr, ComparerParams comparerParams, AGInterfaces.DevPrmsGroupInfo[] parms) {
            if (s.comparerIn == null || s.comparerOut == null) return new GetSwitchIndexesResult(Array.Empty<SwitchPointInfo>(), comparerParams, null);
            // The rule's parameter value sits in row 0 of oi.final at creationIndex, and its
            // update state is in the next slot.
            var val = oi.final[comparerParams.Parm.creationIndex].GetValue(0);
            var update = (ValueUpdateType)oi.final[comparerParams.Parm.creationIndex + 1].GetValue(0);
            // A null value gives null, not an empty result.
            if (val == null) return null;
            if (s.comparerIn(val, null, comparerParams)) {
                var prms = new SwitchInfoParams(new[] { oi.finalFields.LastUDT }, new[] { oi.finalFields.Coords }, parms, oi.final).flatParams.
                    GetSnapshot(oi.final, comparerParams.Helpers, 0);
                var tabularParms = ParametersSnapshotResult.Empty;
                // The tabular snapshot needs both udt and crds non-empty and reads their last row.
                // For example, with 5 udt entries it snapshots row 4; otherwise it stays Empty.
                if ((arr.udt != null) && (arr.udt.Length > 0) && (arr.crds != null) && (arr.crds.Length > 0)) {
                    SwitchInfoParams newSwitchInfoParams = new SwitchInfoParams(new[] {
                        arr.udt[arr.udt.Length - 1]
                    }, new[] {
                        arr.crds[arr.crds.Length - 1],
                    }, arr.tabularPrmsGroupInfoArray, arr.tabular);
                    tabularParms = newSwitchInfoParams.flatParams.
                        GetSnapshot(arr.tabular, comparerParams.Helpers, (arr.udt.Length - 1));
                }
                return new GetSwitchIndexesResult(new[] { new SwitchPointInfo(0, oi.finalFields.LastUDT, null, val, oi.finalFields.Coords, comparerParams.Helpers.GetAddress(oi.finalFields.Coords), prms, prms, prms, tabularParms, SwitchPointType.Up, null) }, comparerParams, null);
            }
            return null;
        }

        /// <summary>
        /// Scans values from startFromIndex, testing each accepted row against the previous value,
        /// and returns the points with the last point as current so the caller can pass it back
        /// next time.
        /// </summary>
        public static GetSwitchIndexesResult GetSwitchIndexesTabular(this RuleSetting s, SwitchIndexesParams parms, Array values, Array updateStates, int startFromIndex, ComparerParams comparerParams, ValidatorDelegate[] validators, bool isFinal, SwitchPointInfo current) {
            if (!((values != null) && (values.Length > 0) && (parms.Tabular.timestamps.Length > 0))) return null;
            if (s.comparerIn == null || s.comparerOut == null) return new GetSwitchIndexesResult(Array.Empty<SwitchPointInfo>(), comparerParams, current);
            object prevValue;
            // An index inside (0, Length) seeds prevValue from the accumulator, with
            // values[start-1] as fallback. Any other index, such as 7 with 5 values, restarts at 0
            // if the accumulator's GetValue returns true, else at 1, with values[0] as fallback.
            if ((startFromIndex > 0) && (startFromIndex < values.Length)) parms.accumulator.GetValue(comparerParams.Rule.ID, values.GetValue(startFromIndex - 1), out prevValue);
            else startFromIndex = parms.accumulator.GetValue(comparerParams.Rule.ID, values.GetValue(0), out prevValue) ? 0 : 1;
            // updateStates must be a byte[] or the cast throws.
            var updStates = (byte[])updateStates;

            // In non-final mode it skips ahead to the first Setted row. For example, states [0,
            // Setted] starting at 0 begin at 1.
            if (!isFinal) {
                for (; startFromIndex < values.Length; startFromIndex++) {
                    if (((ValueUpdateType)updStates[startFromIndex]).HasFlag(ValueUpdateType.Setted)) break;
                }
            }
            if (startFromIndex >= values.Length) return null;
            prevValue = CloneArg(prevValue);
            // Lazy so the row-0 snapshot of final arrays is built only once a point is found, then
            // shared by all points.
            var fallbackTabularParms = new Lazy<ParametersSnapshotResult>(() => parms.Final.flatParams.GetSnapshot(parms.Final.valueArrays, comparerParams.Helpers, 0));
            // In final mode the starting row must itself be Setted, and it must exist in
            // updStates.
            if ((isFinal && (startFromIndex >= updStates.Length)) || !((ValueUpdateType)updStates[startFromIndex]).HasFlag(ValueUpdateType.Setted)) return null;
            var result = new List<SwitchPointInfo>();
            var lastCoords = (parms.dataArrays.crds == null) || (parms.dataArrays.crds.Length == 0) ? Coordinates.Empty : parms.dataArrays.crds[parms.dataArrays.crds.Length - 1];
            var newSwitchInfoParams = new Lazy<SwitchInfoParams>(() => new SwitchInfoParams(new[] { parms.dataArrays.udt[parms.dataArrays.udt.Length - 1] }, new[] { lastCoords }, parms.dataArrays.tabularPrmsGroupInfoArray, parms.dataArrays.tabular));
            for (; startFromIndex < values.Length; startFromIndex++) {
                if (!isFinal) {
                    if (!((ValueUpdateType)updStates[startFromIndex]).HasFlag(ValueUpdateType.Setted)) continue;
                }
                // A row any validator rejects is skipped entirely, so prevValue and the
                // accumulator are not advanced by it.
                if (validators.Any(v => !v(parms.dataArrays, startFromIndex))) continue;
                var dt = parms.Tabular.timestamps[startFromIndex];
                var tmp = CloneArg(values.GetValue(startFromIndex));
                // comparerIn is tested first. If both comparers would match, only an Up point is
                // recorded.
                if (s.comparerIn(tmp, prevValue, comparerParams)) {
                    // Snapshot at this row (row 0 in final mode). The next line takes the
                    // preceding row when not final and index > 0, else reuses this one.
                    var tabularParmsPrev = parms.Tabular.flatParams.GetSnapshot(parms.Tabular.valueArrays, comparerParams.Helpers, isFinal ? 0 : startFromIndex);
                    var tabularParms = ((startFromIndex > 0) && (!isFinal) ? parms.Tabular.flatParams.GetSnapshot(parms.Tabular.valueArrays, comparerParams.Helpers, startFromIndex - 1) : tabularParmsPrev);
                    var newSwitchPointTabularParms = !isFinal || (parms.dataArrays.udt is null) || (parms.dataArrays.udt.Length == 0) || (parms.dataArrays.crds is null) || (parms.dataArrays.crds.Length == 0) ? ParametersSnapshotResult.Empty : newSwitchInfoParams.Value.flatParams.GetSnapshot(parms.dataArrays.tabular, comparerParams.Helpers, parms.dataArrays.udt.Length - 1);
                    // Time since the last point's event, including one carried in from the
                    // previous call. It is null when there is none.
                    var dur = current is null ? (TimeSpan?)null : dt.Subtract(current.DTEvent);
                    current = new SwitchPointInfo(startFromIndex, dt, prevValue, tmp, parms.Tabular.coordinates[startFromIndex], comparerParams.Helpers.GetAddress(parms.Tabular.coordinates[startFromIndex]), tabularParmsPrev, tabularParms, fallbackTabularParms.Value, newSwitchPointTabularParms, SwitchPointType.Up, dur);
                    result.Add(current);
                } else if (s.comparerOut(tmp, prevValue, comparerParams)) {
                    // A Down closes a preceding Up by setting its duration to this row's time
                    // minus the Up's event time.
                    if (current != null) if (current.PointType == SwitchPointType.Up) current.Duration = dt.Subtract(current.DTEvent);

                    var tabularParmsPrev = parms.Tabular.flatParams.GetSnapshot(parms.Tabular.valueArrays, comparerParams.Helpers, isFinal ? 0 : startFromIndex);
                    var tabularParms = ((startFromIndex > 0) && (!isFinal) ? parms.Tabular.flatParams.GetSnapshot(parms.Tabular.valueArrays, comparerParams.Helpers, startFromIndex - 1) : tabularParmsPrev);
                    var newSwitchPointTabularParms = !isFinal || (parms.dataArrays.udt is null) || (parms.dataArrays.udt.Length == 0) || (parms.dataArrays.crds is null) || (parms.dataArrays.crds.Length == 0) ? ParametersSnapshotResult.Empty : newSwitchInfoParams.Value.flatParams.GetSnapshot(parms.dataArrays.tabular, comparerParams.Helpers, parms.dataArrays.udt.Length - 1);
                    var dur = current is null ? (TimeSpan?)null : dt.Subtract(current.DTEvent);
                    current = new SwitchPointInfo(startFromIndex, dt, prevValue, tmp, parms.Tabular.coordinates[startFromIndex], comparerParams.Helpers.GetAddress(parms.Tabular.coordinates[startFromIndex]), tabularParmsPrev, tabularParms, fallbackTabularParms.Value, newSwitchPointTabularParms, SwitchPointType.Down, dur);
                    result.Add(current);
                }

                // Every accepted row, matched or not, becomes the previous value and is stored
                // with its timestamp for the next call.
                prevValue = tmp;
                parms.accumulator.SetValue(comparerParams.Rule.ID, prevValue, dt);
            }
            // In final mode the first point is re-indexed to 0, and its duration is measured from
            // DTEvent to DTCheck.
            if (isFinal) if (result.Any()) {
                result[0].Index = 0;
                result[0].Duration = result[0].DTCheck.Subtract(result[0].DTEvent);
            }
            return new GetSwitchIndexesResult(result, comparerParams, current);
        }
    }
}
