using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Extenders;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    // Written for the module class's getters of the current trip's values, statuses and graphs, which neither copy holds:
    // what the linked viewers (values, charts, stages) read from the computed arrays.
    public partial class TripsSelector
    {
        /// <summary>
        /// The parameter's value at the time between the records start and end: along the line between them for a value,
        /// the later record's for a duration, the earlier's for a total; isStatus and statuses tell the statuses it is
        /// shown by, when it has them.
        /// </summary>
        private object getCurrentParamValue(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AddressDisplayPriority addressDisplayPriority, bool addDistanceToAddress, IDisposable aga2Obj,
            DevPrmInfo devPrmInfo, DeviceParameterKind kind, Array[] tabular, SortedDictionary<string, AGInterfaces.DevSwitchPrmStatusInfo[]> valArrays,
            AGInterfaces.DevSwitchPrmStatusInfo[] gfArray, AGInterfaces.DevSwitchPrmStatusInfo[] dvArray, int start, int end, DateTime[] udt, DateTime timestamp,
            ref bool isStatus, ref DevSwitchPrmStatusInfo[] statuses)
        {
            Array values = devPrmInfo.creationIndex >= 0 && devPrmInfo.creationIndex < tabular.Length ? tabular[devPrmInfo.creationIndex] : null;
            if (values == null || start < 0 || end < 0 || end >= values.Length)
                return null;
            if (devPrmInfo.hasStatuses && valArrays != null && valArrays.TryGetValue(devPrmInfo.name, out AGInterfaces.DevSwitchPrmStatusInfo[] prmStatuses))
            {
                isStatus = true;
                statuses = prmStatuses?.OfType<DevSwitchPrmStatusInfo>().ToArray();
            }
            switch (kind)
            {
                case DeviceParameterKind.Physical:
                case DeviceParameterKind.Value:
                case DeviceParameterKind.Computed:
                    if (isStatus || start == end)
                        return values.GetValue(end);
                    return ArrayOperations.smootherInProp[(int)devPrmInfo.returnType % ArrayOperations.smootherInProp.Length](values, start, end, udt, timestamp);
                case DeviceParameterKind.StatusThresholdStageDuration:
                case DeviceParameterKind.SwitchParameterDuration:
                    return values.GetValue(end);
                case DeviceParameterKind.StatusThresholdStageTotal:
                case DeviceParameterKind.SwitchParameterTotal:
                    return values.GetValue(start);
                default:
                    return values.GetValue(end);
            }
        }

        /// <summary>The status each parameter with statuses is in at the time (keyed as the current parameters are).</summary>
        private SortedDictionary<string, DevSwitchPrmStatusInfo> getCurrentStatuses(AGInterfaces.UI.IAutoGRAPHShell shellProvider, DateTime timestamp, bool backColorSwitchOn, IDisposable aga2Obj)
        {
            DataArrays arrays = this.currArrays;
            if (arrays?.tabularPrmsGroupInfoArray == null || arrays.udt == null || arrays.udt.Length == 0 || arrays.tabular == null)
                return null;
            int start = arrays.udt.getIndexByDateTime(timestamp);
            int end = start < arrays.udt.Length - 1 && arrays.udt[start] < timestamp ? start + 1 : start;
            var result = new SortedDictionary<string, DevSwitchPrmStatusInfo>();
            foreach (DevPrmInfo devPrmInfo in arrays.tabularPrmsGroupInfoArray.SelectMany(group => group is DevPrmInfo single ? new[] { single } : group.devPrmInfoArray ?? new DevPrmInfo[0]))
            {
                bool isStatus = false;
                DevSwitchPrmStatusInfo[] statuses = null;
                object value = this.getCurrentParamValue(shellProvider, AddressDisplayPriority.First, false, aga2Obj, devPrmInfo, devPrmInfo.kind, arrays.tabular, arrays.valArrays,
                    arrays.computeInfo?.initInfo?.gfArray, arrays.computeInfo?.initInfo?.dvArray, start, end, arrays.udt, timestamp, ref isStatus, ref statuses);
                if (!isStatus || statuses == null || value == null)
                    continue;
                int index = Convert.ToInt32(ArrayOperations.convertValueToDouble(value));
                if (index >= 0 && index < statuses.Length)
                    result[$"{devPrmInfo.name}.{devPrmInfo.addValueType}"] = statuses[index];
            }
            return result;
        }

        /// <summary>The parameters' values and statuses at the end of the span.</summary>
        private Tuple<SortedDictionary<string, object>, SortedDictionary<string, DevSwitchPrmStatusInfo>> getCurrentParamsAndStatuses(AGInterfaces.UI.IAutoGRAPHShell shellProvider,
            DateTime startTimestamp, DateTime endTimestamp, bool backColorSwitchOn, IDisposable aga2Obj)
        {
            return new Tuple<SortedDictionary<string, object>, SortedDictionary<string, DevSwitchPrmStatusInfo>>(
                this.getCurrentParams(shellProvider, endTimestamp, backColorSwitchOn, aga2Obj), this.getCurrentStatuses(shellProvider, endTimestamp, backColorSwitchOn, aga2Obj));
        }

        /// <summary>The stages of the trip of the parameter named ordinateName.</summary>
        private StatusStage[] getStagesByOrdinateName(SharedTripInfo trip, string ordinateName)
        {
            if (trip?.rangeStages == null || !trip.rangeStages.TryGetValue(ordinateName, out StageArrays stages))
                return null;
            return stages?.stagesInfoArray;
        }

        /// <summary>The graph of the values y over x from record start to record end of the trip (times, updates and statuses with them).</summary>
        private GraphArrays getCurrentTripGraph(int start, int end, TimeZoneInfo timeZoneInfo, DateTime[] udt, ValueUpdateType[] updates, int[] statuses, string[] captions,
            StatusStage[] stages, Array y, ReturnType yType, Array x, ReturnType xType, TimeSpan maxLineDur)
        {
            if (y == null || x == null || udt == null)
                return null;
            start = Math.Max(0, start);
            end = Math.Min(Math.Min(end, udt.Length - 1), Math.Min(y.Length, x.Length) - 1);
            if (end < start)
                return null;
            int count = end - start + 1;
            Array Slice(Array source)
            {
                if (source == null)
                    return null;
                Array slice = Array.CreateInstance(source.GetType().GetElementType(), count);
                Array.Copy(source, start, slice, 0, Math.Min(count, source.Length - start));
                return slice;
            }
            return new GraphArrays
            {
                absciss = Slice(x),
                ordinate = Slice(y),
                udt = (DateTime[])Slice(udt),
                timeZoneInfo = timeZoneInfo,
                updates = (ValueUpdateType[])Slice(updates),
                statuses = (int[])Slice(statuses),
                captions = (string[])Slice(captions)
            };
        }
    }
}
