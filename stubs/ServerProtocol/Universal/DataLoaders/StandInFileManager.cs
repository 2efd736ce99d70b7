// Plain stand-in for the maker's ServerProtocol: the device files of the program's server, which is not rebuilt.
// The stand-in server (StandInServer) serves no device files: every file request fails as a refused connection.
using System.Collections.Generic;
using ServerProtocol.Structure;

namespace ServerProtocol.Universal.DataLoaders
{
    internal class StandInFileManager : IFileManager
    {
        private readonly NetServerAddress _address;

        public StandInFileManager(NetServerAddress address)
        {
            _address = address;
        }

        private DataLoaderException Refused()
        {
            return new DataLoaderException(ServerErrorCode.NetworkError, "The server " + _address + " refused the connection.");
        }

        public IEnumerable<ICommonFile> GetDeviceFiles(int serial, CommonFileType type, IEnumerable<string> names)
        {
            throw Refused();
        }

        public void AddDeviceFiles(int serial, CommonFileType type, IEnumerable<CommonFile> files)
        {
            throw Refused();
        }
    }
}
