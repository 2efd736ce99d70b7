// Plain stand-in for the maker's BINParser: a record of the level sensors' values (four to a record).
namespace BINParser
{
    public class DeviceLLSRecord : DeviceRecord
    {
        public DeviceRecordValue[] Values { get; set; } = new DeviceRecordValue[0];
    }
}
