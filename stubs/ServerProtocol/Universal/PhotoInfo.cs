// Plain stand-in for the maker's ServerProtocol: a device's photo on the server: the device, when it was taken, its name and (once fetched)
// its bytes.
using System;
using System.IO;

namespace ServerProtocol.Universal
{
    public class PhotoInfo
    {
        public PhotoInfo(int serialNumber, DateTime date, string name)
        {
            SerialNumber = serialNumber;
            Date = date;
            Name = name;
        }

        public int SerialNumber { get; }

        public DateTime Date { get; }

        public string Name { get; }

        public byte[] Data { get; set; }

        /// <summary>The folder of the device's photos (its serial number).</summary>
        public string GetDirectory()
        {
            return SerialNumber.ToString();
        }

        public string GetFilename()
        {
            return Path.GetFileName(Name);
        }
    }
}
