// Plain stand-in for the maker's BINParser: one sensor value of a record, as converted and as read (raw).
namespace BINParser
{
    public class DeviceRecordValue
    {
        public double Value { get; set; }

        public double Raw { get; set; }
    }
}
