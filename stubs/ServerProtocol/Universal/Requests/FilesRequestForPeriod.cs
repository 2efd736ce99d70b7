// Plain stand-in for the maker's ServerProtocol: a request for one device's files of the days of a period.
using System;

namespace ServerProtocol.Universal.Requests
{
    [Serializable]
    public class FilesRequestForPeriod : IDeviceRequest
    {
        public FilesRequestForPeriod(int deviceSerialNumber, string devicePassword, DateTime dateFrom, DateTime dateTo)
        {
            DeviceSerialNumber = deviceSerialNumber;
            DevicePassword = devicePassword;
            DateFrom = dateFrom;
            DateTo = dateTo;
        }

        public int DeviceSerialNumber { get; set; }

        public string DevicePassword { get; set; }

        public DateTime DateFrom { get; set; }

        public DateTime DateTo { get; set; }
    }
}
