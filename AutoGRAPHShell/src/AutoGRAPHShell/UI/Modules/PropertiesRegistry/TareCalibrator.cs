/*
 * Finds tare steps, which are time spans where one input's recorded reading stays nearly flat, in
 * the stored data of one device number. UpdateDataItems reads the records for a chosen input and
 * time window, turns each into a TareGraphItem, sorts them by time and links each item to the one
 * before it; DataItems exposes that array read-only. Taring then scans the items for runs whose
 * DeltaAdc, or DeltaAdcVoltageRatio, stays within a threshold for at least a minimum length, and
 * gives each run one value. DependsOnSupply selects which of the two scans and value rules Taring
 * uses.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using AGInterfaces;
using BINParser;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    public partial class TareCalibrator
    {
        /// <summary>
        /// Used only in ReadRecords, where it is cast to AGInterfaces.UI.IAutoGRAPHShell to get the
        /// data folder; a provider that does not implement that interface makes the cast throw
        /// InvalidCastException.
        /// </summary>
        private readonly IAutoGRAPHShell shellProvider;
        private readonly int deviceNumber;
        /// <summary>
        /// Null until UpdateDataItems runs and again after Clear; Taring treats null and empty
        /// alike and returns no steps.
        /// </summary>
        private TareGraphItem[] dataItems;
        /// <summary>
        /// Rebuilt as a new wrapper after every change to dataItems, so a collection read earlier
        /// keeps showing the array it was built over.
        /// </summary>
        private ReadOnlyCollection<TareGraphItem> visibleDataItems;

        public ReadOnlyCollection<TareGraphItem> DataItems
        { 
            get { return visibleDataItems; }
            private set { visibleDataItems = value; }
        }
        /// <summary>
        /// When true, Taring compares ADC change relative to supply voltage and averages each step;
        /// when false, it compares raw ADC change and uses GetMinAveragedValue.
        /// </summary>
        public bool DependsOnSupply { get; set; }

        public TareCalibrator(IAutoGRAPHShell shellProvider, int deviceNumber)
        {
            this.shellProvider = shellProvider;
            this.deviceNumber = deviceNumber;

            // Makes DataItems an empty collection from the start instead of null.
            UpdateVisibleDataItems();
        }

        public TareStep[] Taring(double maxDeltaThreshold, TimeSpan minStepLength)
        {
            if (dataItems == null || !dataItems.Any())
                return new TareStep[0];

            // Both scans are lazy iterators over the same item array; ToArray below runs them to
            // the end.
            var tareStepList =
                DependsOnSupply
                    ? ComputeVoltageRatioTareSteps(dataItems, maxDeltaThreshold, minStepLength, GetMinVoltageAveragedValue)
                    : ComputeTareSteps(dataItems, maxDeltaThreshold, minStepLength, GetMinAveragedValue);

            return tareStepList.ToArray();
        }

        public void UpdateDataItems(DeviceInput deviceInput, DateTime dateTimeFrom, DateTime dateTimeTo)
        {
            // Nulls dataItems first, so if ReadRecords throws, the calibrator is left empty
            // instead of holding the previous input's items.
            Clear();

            var records = ReadRecords(deviceInput, dateTimeFrom, dateTimeTo);
            // Drops null results from GetMainItem and orders by the item's DateTime, so the
            // PrevItem links below follow time order.
            dataItems = records
                .Select(x => GetMainItem(x, deviceInput))
                .Where(x => x != null)
                .OrderBy(x => x.DateTime)
                .ToArray();

            // Links are set only from the second item on, so the first item's PrevItem is never
            // assigned here.
            if (dataItems.Any())
            {
                var prevItem = dataItems.First();
                foreach (var item in dataItems.Skip(1))
                {
                    item.PrevItem = prevItem;
                    prevItem = item;
                }
            }

            UpdateVisibleDataItems();
        }

        public void Clear()
        {
            dataItems = null;
            UpdateVisibleDataItems();
        }

        private void UpdateVisibleDataItems()
        {
            var items = dataItems ?? new TareGraphItem[0];
            DataItems = new ReadOnlyCollection<TareGraphItem>(items);
        }
        
        private static TareGraphItem GetMainItem(DeviceLLSRecord record, DeviceInput dataSource)
        {
            // Keeps only the low two bits of the input value, so the index is always 0 to 3; for
            // an input value of 6 it is 2.
            var index = (int)dataSource & 3;
            var result = new TareGraphItem
            {
                Value =
                {
                    AdcValue = record.Values[index].Value
                }
            };
            return result;
        }
        
        private static TareGraphItem GetMainItem(DeviceCounterRecord record, DeviceInput dataSource)
        {
            // Subtracts 8 and keeps the lowest bit, so the index is 0 or 1; the counter value is
            // divided by 100, so a stored 1234 becomes 12.34.
            var index = ((int) dataSource - 8) & 1;
            var result = new TareGraphItem
            {
                Value =
                {
                    AdcValue = record.Values[index].Value / 100d
                }
            };
            return result;
        }
        
        private static TareGraphItem GetMainItem(DeviceAnalogRecord record, DeviceInput dataSource)
        {
            // Subtracts 16 from the input value; unlike the other overloads, this one also fills
            // Voltage, from the record's raw internal voltage, which the supply-dependent scan
            // relies on.
            var index = (int)dataSource - 16;
            var result = new TareGraphItem
            {
                Value =
                {
                    AdcValue = record.Values[index].Raw,
                    Voltage = record.InternalVoltageRaw,
                }
            };
            return result;
        }
        
        private static TareGraphItem GetMainItem(DeviceCAN2Record record, DeviceInput dataSource)
        {
            // Subtracts 18 from the input value to index the record's values; no range mask is
            // applied.
            var index = (int)dataSource - 18;
            var result = new TareGraphItem
            {
                Value =
                {
                    AdcValue = record.Values[index].Value
                }
            };
            return result;
        }
        
        private IEnumerable<DeviceRecord> ReadRecords(DeviceInput deviceInput, DateTime dateTimeFrom, DateTime dateTimeTo)
        {
            var requiredRecordTypes = GetRequiredRecordTypeId(deviceInput);
            // Loads every record type for this device and window, then keeps only the types that
            // the input needs, ordered by record time.
            return AbstractLoader.ReadFiles(
                    new[] { ((AGInterfaces.UI.IAutoGRAPHShell)shellProvider).GetDataFolder() },
                    deviceNumber,
                    RecordType.All,
                    dateTimeFrom,
                    dateTimeTo)
                .Where(x => requiredRecordTypes.Contains(x.TypeId))
                .OrderBy(x => x.DT);
        }

        private static IEnumerable<RecordType> GetRequiredRecordTypeId(DeviceInput deviceInput)
        {
            switch (deviceInput)
            {
                case DeviceInput.LLS_1_1:
                case DeviceInput.LLS_1_2:
                case DeviceInput.LLS_2_1:
                case DeviceInput.LLS_2_2:
                    return new[] {RecordType.WithLLS_v18_Div300, RecordType.SpecializedForAnalogsLogs};
                case DeviceInput.LLS300_1_1:
                case DeviceInput.LLS300_1_2:
                case DeviceInput.LLS300_2_1:
                case DeviceInput.LLS300_2_2:
                    return new[] {RecordType.WithLLS_v18_Div300_AdcOnly, RecordType.SpecializedForAnalogsLogs};
                case DeviceInput.Sensor2_1:
                case DeviceInput.Sensor2_2:
                    return new RecordType[] {RecordType.WithSensors_v16};
                case DeviceInput.Disc4_1:
                case DeviceInput.Disc4_2:
                    return new RecordType[] {RecordType.WithDisc4_v16};
                case DeviceInput.Temp_1_1:
                case DeviceInput.Temp_1_2:
                    return new RecordType[] {RecordType.WithTemp_v16};
                case DeviceInput.Bell_1:
                case DeviceInput.Bell_2:
                    return new RecordType[] {RecordType.WithBell_v16};
                case DeviceInput.Analog0:
                case DeviceInput.Analog1:
                    return new RecordType[] {RecordType.SpecializedForAnalogsLog_v17};
                case DeviceInput.CAN1:
                case DeviceInput.CAN2:
                case DeviceInput.CAN3:
                case DeviceInput.CAN4:
                case DeviceInput.CAN5:
                case DeviceInput.CAN6:
                    return new[] {RecordType.CanSync};
                default:
                    // Inputs without a mapping are rejected here, so UpdateDataItems throws before
                    // any items are built.
                    throw new ArgumentOutOfRangeException(nameof(deviceInput), deviceInput, null);
            }
        }

        /// <summary>
        /// Takes the arithmetic mean of AdcValue and of Voltage, each rounded to two decimals; for
        /// ADC values 10, 11 and 13 the mean 11.333 becomes 11.33. Items with no voltage add
        /// nothing to the voltage sum but still count in the divisor.
        /// </summary>
        private static TareGraphValue GetMinVoltageAveragedValue(IList<TareGraphItem> items)
        {
            var result = new TareGraphValue
            {
                AdcValue = 0,
                Voltage = 0
            };
            var count = 0;
            foreach (var item in items)
            {
                result.AdcValue += item.Value.AdcValue;
                count++;

                if (item.Value.Voltage != null)
                    result.Voltage += item.Value.Voltage;
            }

            result.AdcValue = Math.Round(result.AdcValue/count, 2);
            result.Voltage = Math.Round((double) result.Voltage/count, 2);
            return result;
        }

        /// <summary>
        /// Returns the most frequent ADC value when it dominates, otherwise the smallest. For
        /// 5,5,5,7 the count 3 exceeds half of 4 and gives 5; 5,5,7,9 ties at half with three
        /// distinct values and gives 5; 5,5,7,7 ties with only two distinct values and falls back
        /// to the minimum 5; 8,9,10 gives the minimum 8.
        /// </summary>
        private static TareGraphValue GetMinAveragedValue(IList<TareGraphItem> items)
        {
            var groups = items
                .GroupBy(x => x.Value.AdcValue)
                .OrderByDescending(x => x.Count());
            // OrderByDescending is stable, so among equally frequent values the one seen first
            // wins; an empty list would make First throw.
            var mostFrequentGroup = groups.First();
            var mostFrequentCount = mostFrequentGroup.Count();
            var halfCount = items.Count / 2d;

            if (mostFrequentCount > halfCount || (mostFrequentCount == halfCount && groups.Count() > 2))
                return mostFrequentGroup.First().Value;

            TareGraphValue result = null;
            foreach (var item in items)
            {
                // Strict less-than keeps the first item among equal minimums.
                if (result == null || item.Value.AdcValue < result.AdcValue)
                    result = item.Value;
            }

            return result;
        }

        private static TareGraphValue GetStepValue(
            IList<TareGraphItem> items,
            int startIndex,
            int endIndex,
            TimeSpan minStepLength,
            Func<IList<TareGraphItem>, TareGraphValue> getValueFunc)
        {
            // Walks back from the end to the latest item at least minStepLength before the last
            // one and values only that trailing window. For times 0, 10, 20, 30 and 40 s with a 15
            // s minimum, it stops at 20 s and uses the last three items. If no item is far enough
            // back, the whole range is used.
            var endDateTime = items[endIndex].DateTime;
            for (var index = endIndex; index >= startIndex; index--)
            {
                if (endDateTime - items[index].DateTime >= minStepLength)
                {
                    startIndex = index;
                    break;
                }
            }

            return getValueFunc(items.Skip(startIndex).Take(endIndex - startIndex + 1).ToArray());
        }

        private static IEnumerable<TareStep> ComputeTareSteps(
            IList<TareGraphItem> items,
            double maxDeltaThreshold,
            TimeSpan minStepLength,
            Func<IList<TareGraphItem>, TareGraphValue> getStepValueF)
        {
            // Starts at 1 because a step also takes in the item before its first in-threshold
            // delta.
            for (var startIndex = 1; startIndex < items.Count; startIndex++)
            {
                if (Math.Abs(items[startIndex].DeltaAdc) > maxDeltaThreshold)
                    continue;

                var stepEndIndex = startIndex + 1;
                while (stepEndIndex < items.Count &&
                       Math.Abs(items[stepEndIndex].DeltaAdc) <= maxDeltaThreshold)
                {
                    stepEndIndex++;
                }

                // For deltas at indices 1 to 5 of 0.1, 0.2, 5, 0.1 and 0.1 with threshold 1, the
                // first step covers items 0 to 2 and the second covers items 3 to 5.
                var stepStartIndex = startIndex - 1;
                var minDateTime = items[stepStartIndex].DateTime;
                var maxDateTime = items[stepEndIndex - 1].DateTime;
                // Runs shorter than minStepLength are dropped, so GetStepValue always gets a range
                // with at least one item far enough back.
                if (maxDateTime - minDateTime >= minStepLength)
                {
                    var tareStep = new TareStep(minDateTime, maxDateTime, GetStepValue(items, stepStartIndex, stepEndIndex - 1, minStepLength, getStepValueF));
                    yield return tareStep;
                }

                // With the loop's increment, the next search starts one past the item that broke
                // the run; that item can only begin a new step as its preceding item.
                startIndex = stepEndIndex;
            }
        }

        private static IEnumerable<TareStep> ComputeVoltageRatioTareSteps(
            IList<TareGraphItem> items, 
            double maxVoltageRatioThreshold, 
            TimeSpan minStepLength, 
            Func<IList<TareGraphItem>, TareGraphValue> getValueFunc)
        {
            var hasDifferentialAdcValue = true;
            var sumOfVoltage = 0.0d;
            // Requires a ratio on every item, index 0 included, and sums the voltages to get their
            // mean.
            foreach (var v in items)
            {
                if (v.DeltaAdcVoltageRatio == null)
                {
                    hasDifferentialAdcValue = false;
                    break;
                }

                sumOfVoltage += v.Value.Voltage.Value;
            }

            if (!hasDifferentialAdcValue)
            {
                // Without a full set of ratios, falls back to the raw DeltaAdc scan, but with the
                // unscaled threshold and the averaging value rule passed in.
                foreach (var step in ComputeTareSteps(items, maxVoltageRatioThreshold, minStepLength, getValueFunc))
                {
                    yield return step;
                }
                yield break;
            }

            // Scales the threshold by the mean supply voltage; a threshold of 2 with a mean
            // voltage of 12.5 becomes 0.16.
            maxVoltageRatioThreshold = (maxVoltageRatioThreshold / (sumOfVoltage / items.Count));

            // Same run search as ComputeTareSteps, comparing DeltaAdcVoltageRatio against the
            // scaled threshold instead of DeltaAdc.
            for (var startIndex = 1; startIndex < items.Count; startIndex++)
            {
                var ratio = items[startIndex].DeltaAdcVoltageRatio;
                if (Math.Abs(ratio.Value) > maxVoltageRatioThreshold)
                    continue;

                var stepEndIndex = startIndex + 1;
                while (stepEndIndex < items.Count)
                {
                    ratio = items[stepEndIndex].DeltaAdcVoltageRatio;
                    if (Math.Abs(ratio.Value) > maxVoltageRatioThreshold)
                    {
                        break;
                    }
                    stepEndIndex++;
                }

                var stepStartIndex = startIndex - 1;
                var minDateTime = items[stepStartIndex].DateTime;
                var maxDateTime = items[stepEndIndex - 1].DateTime;
                if (maxDateTime - minDateTime >= minStepLength)
                {
                    var tareStep = new TareStep(minDateTime, maxDateTime, GetStepValue(items, stepStartIndex, stepEndIndex - 1, minStepLength, getValueFunc));
                    yield return tareStep;
                }

                // As in the raw scan, the item that ended the run is skipped as a start point.
                startIndex = stepEndIndex;
            }
        }
    }
}
