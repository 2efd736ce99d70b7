// Plain stand-in for the maker's ServerProtocol: a request for a device's photos of a period.
using System;

namespace ServerProtocol.Universal.Requests
{
    public class PhotoRequest
    {
        public PhotoRequest(int serialNumber, PhotoSource source, DateTime from, DateTime to)
        {
            SerialNumber = serialNumber;
            Source = source;
            From = from;
            To = to;
        }

        public int SerialNumber { get; }

        public PhotoSource Source { get; }

        public DateTime From { get; }

        public DateTime To { get; }
    }
}
