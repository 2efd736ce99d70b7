// Plain stand-in for the maker's BINParser: the time and kind of a device record, which the record sorting reads.
using System;

namespace BINParser
{
    public class DeviceRecordLite
    {
        /// <summary>Time of the record.</summary>
        public DateTime DT { get; set; }

        /// <summary>Kind of the record.</summary>
        public RecordType TypeId { get; set; }
    }
}
