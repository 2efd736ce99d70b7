namespace AGInterfaces
{
    /// <summary>A request to read some records of one data file of a device.</summary>
    public class ReadRecordRequest
    {
        /// <summary>Serial number of the device.</summary>
        public int serialNo;

        /// <summary>Name of the data file in the device's folder.</summary>
        public string fileName;

        /// <summary>Index of the first record to read.</summary>
        public int entriesOffset;

        /// <summary>How many records to read.</summary>
        public int entriesToRead;
    }
}
