// Plain stand-in for the maker's ServerProtocol: the devices' files the program's server keeps.
using System.Collections.Generic;

namespace ServerProtocol.Universal
{
    public interface IFileManager
    {
        /// <summary>The device's files of the kind with the names given (all of them when names is null).</summary>
        IEnumerable<ICommonFile> GetDeviceFiles(int serial, CommonFileType type, IEnumerable<string> names);

        /// <summary>Keeps the files for the device.</summary>
        void AddDeviceFiles(int serial, CommonFileType type, IEnumerable<CommonFile> files);

        /// <summary>The device's files of the kind (names, dates, sizes; content too).</summary>
        IEnumerable<CommonFile> GetDeviceFileList(int serial, CommonFileType type);

        /// <summary>The session the files are reached through.</summary>
        IDataLoader DataLoader { get; }
    }
}
