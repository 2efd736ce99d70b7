// Plain stand-in for the maker's ServerProtocol: a request for chosen files of one device.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerProtocol.Universal.Requests
{
    [Serializable]
    public class DeviceFilesRequest : IDeviceRequest
    {
        public DeviceFilesRequest(int serialNumber, string devicePassword, IEnumerable<FileRequest> fileRequests)
        {
            SerialNumber = serialNumber;
            DevicePassword = devicePassword;
            FileRequests = fileRequests.ToList();
        }

        public int SerialNumber { get; set; }

        public int DeviceSerialNumber => SerialNumber;

        public string DevicePassword { get; set; }

        public List<FileRequest> FileRequests { get; set; }
    }
}
