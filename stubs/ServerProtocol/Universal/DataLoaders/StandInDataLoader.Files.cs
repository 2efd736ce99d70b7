// Plain stand-in for the maker's ServerProtocol: a session's devices and device files on the stand-in server
// (StandInServer), which keeps no devices and serves no files (StandInFileManager).
using System.Collections.Generic;
using ServerProtocol.Structure;

namespace ServerProtocol.Universal.DataLoaders
{
    internal partial class StandInDataLoader
    {
        public IEnumerable<Device[]> GetDevices(string userName)
        {
            if (!Reachable)
                throw new DataLoaderException(ServerErrorCode.NetworkError, "The server " + _address + " is not reachable.");
            yield break;
        }

        public IFileManager GetFileManager()
        {
            return new StandInFileManager(_address);
        }
    }
}
