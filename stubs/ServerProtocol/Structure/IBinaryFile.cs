// Plain stand-in for the maker's ServerProtocol: a device's data file of one day, by device, date and kind.
using System;

namespace ServerProtocol.Structure
{
    public interface IBinaryFile
    {
        int DeviceSerialNumber { get; set; }

        DateTime Date { get; set; }

        FileType Type { get; set; }
    }
}
