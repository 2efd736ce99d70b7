// Plain stand-in for the maker's BINParser: a record of the CAN values (six to a record).
namespace BINParser
{
    public class DeviceCAN2Record : DeviceRecord
    {
        public DeviceRecordValue[] Values { get; set; } = new DeviceRecordValue[0];
    }
}
