// Plain stand-in for the maker's BINParser: a record of the frequency counters' values (two to a record, in hundredths).
namespace BINParser
{
    public class DeviceCounterRecord : DeviceRecord
    {
        public DeviceRecordValue[] Values { get; set; } = new DeviceRecordValue[0];
    }
}
