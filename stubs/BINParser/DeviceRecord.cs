// Plain stand-in for the maker's BINParser: one record of a device's data file.
using System;

namespace BINParser
{
    public class DeviceRecord
    {
        /// <summary>Time of the record.</summary>
        public DateTime DT { get; set; }

        /// <summary>Kind of the record.</summary>
        public RecordType TypeId { get; set; }
    }
}
