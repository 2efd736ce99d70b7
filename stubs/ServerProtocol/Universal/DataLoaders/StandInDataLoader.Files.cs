// Plain stand-in for the maker's ServerProtocol: a session's devices and device files on the stand-in server
// (StandInServer): the devices of the device files folder (StandInDeviceFiles), one batch; none when it is unset.
using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Structure;

namespace ServerProtocol.Universal.DataLoaders
{
    internal partial class StandInDataLoader
    {
        public IEnumerable<Device[]> GetDevices(string userName)
        {
            if (!Reachable)
                throw new DataLoaderException(ServerErrorCode.NetworkError, "The server " + _address + " is not reachable.");
            var serials = StandInDeviceFiles.Serials();
            if (serials.Length > 0)
                yield return serials.Select(serial => new Device { SerialNumber = serial }).ToArray();
        }

        public IFileManager GetFileManager()
        {
            return new StandInFileManager(_address, this);
        }
    }
}
