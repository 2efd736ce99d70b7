// Plain stand-in for the maker's ServerProtocol: the device files of the program's server, which is not rebuilt.
// The stand-in server (StandInServer) serves the files of its device files folder (StandInDeviceFiles), a kind's files in
// the device's subfolder of the kind's name; when no folder is set, every file request fails as a refused connection.
using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Structure;

namespace ServerProtocol.Universal.DataLoaders
{
    internal class StandInFileManager : IFileManager
    {
        private readonly NetServerAddress _address;

        public StandInFileManager(NetServerAddress address, IDataLoader dataLoader = null)
        {
            _address = address;
            DataLoader = dataLoader;
        }

        public IDataLoader DataLoader { get; }

        public IEnumerable<CommonFile> GetDeviceFileList(int serial, CommonFileType type)
        {
            return GetDeviceFiles(serial, type, null).Cast<CommonFile>();
        }

        private DataLoaderException Refused()
        {
            return new DataLoaderException(ServerErrorCode.NetworkError, "The server " + _address + " refused the connection.");
        }

        public IEnumerable<ICommonFile> GetDeviceFiles(int serial, CommonFileType type, IEnumerable<string> names)
        {
            if (!StandInDeviceFiles.Serves)
                throw Refused();
            var wanted = names == null ? null : new HashSet<string>(names, System.StringComparer.OrdinalIgnoreCase);
            return StandInDeviceFiles.Files(serial, type.ToString())
                .Where(f => wanted == null || wanted.Contains(f.Name))
                .Select(f => new CommonFile(f.Name, StandInDeviceFiles.Read(serial, type.ToString(), f.Name)) { ModificationDateTime = f.LastWriteTimeUtc })
                .ToList();
        }

        public void AddDeviceFiles(int serial, CommonFileType type, IEnumerable<CommonFile> files)
        {
            if (!StandInDeviceFiles.Serves)
                throw Refused();
            foreach (var file in files)
                StandInDeviceFiles.Write(serial, type.ToString(), file.Name, file.Content);
        }
    }
}
