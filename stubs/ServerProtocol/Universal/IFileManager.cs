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
    }
}
