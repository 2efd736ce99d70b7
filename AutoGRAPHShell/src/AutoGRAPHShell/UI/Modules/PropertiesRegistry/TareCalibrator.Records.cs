using System;
using System.Linq;
using AGInterfaces;
using BINParser;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    public partial class TareCalibrator
    {
        /// <summary>The chart item of a record read for the input: made by the record's kind; null for a record of another kind.</summary>
        private static TareGraphItem GetMainItem(DeviceRecord record, DeviceInput dataSource)
        {
            TareGraphItem item;
            if (record is DeviceLLSRecord llsRecord)
                item = GetMainItem(llsRecord, dataSource);
            else if (record is DeviceCounterRecord counterRecord)
                item = GetMainItem(counterRecord, dataSource);
            else if (record is DeviceAnalogRecord analogRecord)
                item = GetMainItem(analogRecord, dataSource);
            else if (record is DeviceCAN2Record canRecord)
                item = GetMainItem(canRecord, dataSource);
            else
                return null;
            item.DateTime = record.DT;
            return item;
        }

        /// <summary>The average value (and supply voltage) of the read items from one time to the other; null when none falls between.</summary>
        public TareGraphValue GetStepValueAvg(DateTime start, DateTime end)
        {
            TareGraphItem[] items = DataItems.Where(item => item.DateTime >= start && item.DateTime <= end).ToArray();
            return items.Length == 0 ? null : GetMinVoltageAveragedValue(items);
        }
    }
}
