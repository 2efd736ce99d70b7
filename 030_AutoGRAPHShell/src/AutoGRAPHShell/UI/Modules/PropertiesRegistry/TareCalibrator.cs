/*
 * Finds flat stretches in the recorded readings of one device input. UpdateDataItems loads the
 * device's records for a time range from the shell's data folder and keeps only the record types
 * mapped to that input. It turns each record into a TareGraphItem, sorts the items by time and
 * links each to its predecessor; DataItems shows them read-only and is empty when nothing is
 * loaded. Taring then looks for runs whose change between neighbours stays within a threshold for
 * at least a minimum time, raw or scaled by supply voltage when DependsOnSupply is set, and
 * reduces the tail of each run to one value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BINParser;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    public partial class TareCalibrator
    {
        private readonly AGInterfaces.IAutoGRAPHShell shell;
        private readonly int deviceNumber;

        /// <summary>
        /// Holds the time-ordered items after UpdateDataItems and is null before any load and after
        /// Clear; Taring scans this array and DataItems wraps it.
        /// </summary>
        private TareGraphItem[] items;
        private System.Collections.ObjectModel.ReadOnlyCollection<TareGraphItem> dataItems;
        /// <summary>
        /// Makes Taring choose between the voltage-relative scan with an averaged value and the
        /// plain scan with the prevailing value.
        /// </summary>
        private bool dependsOnSupply;

        public System.Collections.ObjectModel.ReadOnlyCollection<TareGraphItem> DataItems
        { 
            get{ return dataItems; }
            private set{ dataItems=value; }
        }
        public bool DependsOnSupply
        { 
            get{ return dependsOnSupply; }
            set{ dependsOnSupply=value; }
        }

        /// <summary>
        /// Refreshing here means DataItems starts as an empty collection instead of null.
        /// </summary>
        public TareCalibrator(AGInterfaces.IAutoGRAPHShell shellProvider, int deviceNumber) { shell = shellProvider; this.deviceNumber = deviceNumber; RefreshDataItems(); }

        /// <summary>
        /// Taring returns an empty array when nothing is loaded, without running either scan;
        /// otherwise it runs the lazy scan to the end into an array.
        /// </summary>
        public TareStep[] Taring(double maxDeltaThreshold, TimeSpan minStepLength)
        { TareGraphItem[] source = items; var hasItems = source != null && System.Linq.Enumerable.Any(source); return (!hasItems) ? new TareStep[0] : System.Linq.Enumerable.ToArray(DependsOnSupply ? FindSupplySteps(items, maxDeltaThreshold, minStepLength, GetAverageValue) : FindSteps(items, maxDeltaThreshold, minStepLength, GetPrevailingValue)); }

        public void UpdateDataItems(AGInterfaces.DeviceInput deviceInput, DateTime dateTimeFrom, DateTime dateTimeTo)
        {
            var records = LoadRecords(deviceInput, dateTimeFrom, dateTimeTo);
            // GetRecordTypes throws inside LoadRecords before this point, so an unmapped input
            // leaves the previous items in place.
            Clear();
            // Items whose CreateItem returns null, such as an extended sensor record for another
            // sensor ID, are dropped before sorting.
            items = records.Select(i => CreateItem(i, deviceInput)).Where(i => i != null).OrderBy(i => i.DateTime).ToArray();

            if(items.Any())
            {
                var previous = items.First();
                // Every item after the first gets the item before it in time order as PrevItem;
                // the first item is not given one.
                foreach(var item in items.Skip(1)){ item.PrevItem = previous; previous = item; }
            }
            RefreshDataItems();
        }

        public void Clear()
        {
            items = null;
            RefreshDataItems();
        }

        private void RefreshDataItems(){ TareGraphItem[] source = items; if(source == null) source = new TareGraphItem[0]; DataItems = new System.Collections.ObjectModel.ReadOnlyCollection<TareGraphItem>(source);}

        // === TareGraphItem related section ========================================

        static TareGraphItem CreateItem(DeviceLLSRecord record, AGInterfaces.DeviceInput input)
        {
            // The low two bits of the input value pick one of four slots; for example, input value
            // 6 reads slot 2.
            int index = ((int)input)&3; 
            return new TareGraphItem{ Value = {AdcValue = record.Values[index].Value} };
        }
        static TareGraphItem CreateItem(DeviceLLSExtRecord record, AGInterfaces.DeviceInput input)
        {
            var index = (int)input&1; 
            LLSExtItem value = record.Values[index];
            var sensorId = (int)input+1;
            // The slot must report the input value plus one as its sensor ID; for example, input 3
            // reads slot 1 and needs sensor 4, or the record yields null.
            if(value.SensorID != sensorId) return null;
            return new TareGraphItem{ Value = { AdcValue = value.Value } };
        }
        static TareGraphItem CreateItem(DeviceCounterRecord record, AGInterfaces.DeviceInput input)
        {
            // Input value 9 gives (9-8)&1 = 1; the stored value is divided by 100, so 2550 becomes
            // 25.5.
            var index = ((int)input-8)&1; 
            return new TareGraphItem{ Value = {AdcValue = record.Values[index].Value/100d} };
        }
        static TareGraphItem CreateItem(DeviceAnalogRecord record, AGInterfaces.DeviceInput input)
        {
            var index = (int)input-16; 
            // Only analog items get a Voltage, taken from the record's internal raw voltage, which
            // the supply-dependent scan relies on.
            return new TareGraphItem { Value = { AdcValue = record.Values[index].Raw, Voltage = record.InternalVoltageRaw}};
        }
        static TareGraphItem CreateItem(DeviceCAN2Record record, AGInterfaces.DeviceInput input)
        {
            var index = (int)input-18; 
            return new TareGraphItem { Value = { AdcValue = record.Values[index].Value} };
        }

        private System.Collections.Generic.IEnumerable<DeviceRecord> LoadRecords(AGInterfaces.DeviceInput input, DateTime from, DateTime to)
        {
            var allowedTypes = GetRecordTypes(input);
            // All record types are read for the range and then filtered to the allowed types; the
            // records are ordered by DT.
            return BINParser.AbstractLoader.ReadFiles(new[]{((AGInterfaces.UI.IAutoGRAPHShell)shell).GetDataFolder()}, deviceNumber, RecordType.All, from, to, null).Where(i => allowedTypes.Contains(i.TypeId)).OrderBy(i => i.DT);
        }

        static System.Collections.Generic.IEnumerable<RecordType> GetRecordTypes(AGInterfaces.DeviceInput input)
        {
            switch(input)
            {
                case AGInterfaces.DeviceInput.A1A: 
                case AGInterfaces.DeviceInput.A1B: 
                case AGInterfaces.DeviceInput.A1C: 
                case AGInterfaces.DeviceInput.A1D: return new[]{ RecordType.ADCData1, RecordType.SensorsOut };
                case AGInterfaces.DeviceInput.SI1: 
                case AGInterfaces.DeviceInput.SI2: 
                case AGInterfaces.DeviceInput.SI3: 
                case AGInterfaces.DeviceInput.SI4: return new[]{ RecordType.ADCData2, RecordType.SensorsOut };
                case AGInterfaces.DeviceInput.CI1: 
                case AGInterfaces.DeviceInput.CI2: return new[]{ RecordType.DINStates };
                case AGInterfaces.DeviceInput.DI1: 
                case AGInterfaces.DeviceInput.DI2: return new[]{ RecordType.OverLoads };
                case AGInterfaces.DeviceInput.FI1: 
                case AGInterfaces.DeviceInput.FI2: return new[]{ RecordType.CounterData };
                case AGInterfaces.DeviceInput.EI1: 
                case AGInterfaces.DeviceInput.EI2: return new[]{ RecordType.CAN1Data };
                case AGInterfaces.DeviceInput.AI1: 
                case AGInterfaces.DeviceInput.AI2: return new[]{ RecordType.ADCData };
                case AGInterfaces.DeviceInput.AI3: 
                case AGInterfaces.DeviceInput.AI4: 
                case AGInterfaces.DeviceInput.AI5: 
                case AGInterfaces.DeviceInput.AI6: 
                case AGInterfaces.DeviceInput.AI7:
                case AGInterfaces.DeviceInput.AI8: return new[]{ RecordType.CAN2Data }; 
                default: throw new ArgumentOutOfRangeException(nameof(input), input, null);
            }
        }

        // === Taring related section ========================================
        static System.Collections.Generic.IEnumerable<TareStep> FindSteps(System.Collections.Generic.IList<TareGraphItem> source, double maxDelta, TimeSpan minLength, Func<IList<TareGraphItem>, TareGraphValue> selector)
        {
            // Each run starts at the first item whose |DeltaAdc| is within maxDelta and grows
            // while later items stay within it. For example, with deltas 0.1, 0.2, 5, 0.1, 0.1 at
            // indexes 1 to 5 and maxDelta 1, the runs cover items 0 to 2 and 3 to 5.
            for(var index = 1; index < source.Count; index++)
                if(Math.Abs(source[index].DeltaAdc) <= maxDelta) 
                {
                    var end = index + 1;
                    while(end < source.Count){ if(Math.Abs(source[end].DeltaAdc) > maxDelta) break; var current = end; end = current+1; }
                    // The run begins one item earlier because a delta compares an item with the
                    // one before it, so that earlier item is part of the flat stretch.
                    var start = index-1;
                    var from = source[start].DateTime;
                    var to = source[end-1].DateTime;
                    if(to - from >= minLength) yield return new TareStep(from, to, GetStepValue(source, start, end-1, minLength, selector));
                    // Setting index to end, followed by the loop's increment, skips the item that
                    // broke the run.
                    index = end;
                }
        }

        static System.Collections.Generic.IEnumerable<TareStep> FindSupplySteps(IList<TareGraphItem> source, double maxDelta, TimeSpan minLength, Func<IList<TareGraphItem>, TareGraphValue> selector)
        {
            var allHaveRatio = true; double voltageSum = 0;
            foreach(var item in source){ if(item.DeltaAdcVoltageRatio == null){ allHaveRatio = false; break; } voltageSum += item.Value.Voltage.Value; }
            // If any item lacks a delta-to-voltage ratio, the plain ADC-delta scan is used for the
            // whole source instead.
            if(!allHaveRatio){ using(var steps = FindSteps(source, maxDelta, minLength, selector).GetEnumerator()) while(steps.MoveNext()) yield return steps.Current; yield break; }
            // The threshold is divided by the mean supply voltage so it can be compared with
            // ratios; for example, maxDelta 10 and mean voltage 20 give 0.5.
            maxDelta /= voltageSum / source.Count;
            for(var index = 1; index < source.Count; index++)
                if(Math.Abs(source[index].DeltaAdcVoltageRatio.Value) <= maxDelta) 
                {
                    var end = index + 1;
                    while(end < source.Count)
                    {
                        var ratio = source[end].DeltaAdcVoltageRatio; 
                        if(Math.Abs(ratio.Value) > maxDelta) break; 
                        var current = end; 
                        end = current+1;
                    }

                    var start = index-1;
                    var from = source[start].DateTime;
                    var to = source[end-1].DateTime;
                    if(to - from >= minLength) yield return new TareStep(from, to, GetStepValue(source, start, end-1, minLength, selector));
                    index = end;
                }
        }

        static TareGraphValue GetStepValue(IList<TareGraphItem> source, int first, int last, TimeSpan minLength, Func<IList<TareGraphItem>, TareGraphValue>selector)
        {
            var lastTime = source[last].DateTime;
            int index;
            // This walks back from the last item to the latest item at least minLength before it,
            // so only the trailing window is used. With times 0, 10, 20, 30 and 40 s and minLength
            // 15, the window starts at 20 s. If no item is far enough back, first stays as passed.
            for(index = last; index >= first; index--){ var span = lastTime - source[index].DateTime; if(span >= minLength){ first = index; break; } }
            // The slice from first to last, both included, is copied and handed to the selector.
            return selector(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Take(System.Linq.Enumerable.Skip(source, first), last-first+1)));
        }

        static TareGraphValue GetPrevailingValue(IList<TareGraphItem> source)
        {
            var groups = System.Linq.Enumerable.OrderByDescending(System.Linq.Enumerable.GroupBy(source, i => i.Value.AdcValue), i => System.Linq.Enumerable.Count(i));

            // A value counts as prevailing only if there are more than two distinct ADC values and
            // the most common one covers over half the items. For example, 7, 7, 7, 3, 9 gives 7.
            if(System.Linq.Enumerable.Count(groups) > 2)
            {            
                var largest = System.Linq.Enumerable.First(groups); 
                if(System.Linq.Enumerable.Count(largest) > source.Count/2d) return System.Linq.Enumerable.First(largest).Value; 
            }

            TareGraphValue minimum = null;
            // Otherwise the lowest ADC value wins, and the first such item wins a tie; for
            // example, 7, 7, 3 has only two groups and gives 3.
            foreach(var item in source) if(minimum == null || item.Value.AdcValue < minimum.AdcValue) minimum = item.Value;
            return minimum;
        }

        static TareGraphValue GetAverageValue(IList<TareGraphItem> source)
        {
            var result = new TareGraphValue(){ AdcValue = 0, Voltage = 0}; var count = 0;
            // Every ADC value is summed, but count goes up only for items that have a voltage, and
            // both sums are divided by that count.
            foreach(var item in source){ result.AdcValue += item.Value.AdcValue; if(!item.Value.Voltage.HasValue) continue; count++; result.Voltage += item.Value.Voltage;  }
            // Both results are rounded to two decimals; for example, ADC 10 and 20 with voltages
            // 12 and 14 give 15 and 13.
            result.AdcValue = Math.Round(result.AdcValue/count, 2); result.Voltage = Math.Round(result.Voltage.Value / count, 2);
            return result;
        }
    }
}
