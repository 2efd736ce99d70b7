using System.Collections.Generic;
using System.IO;
using KML;

namespace AGInterfaces
{
    /// <summary>
    /// Where the shell keeps its files: schemes, desktops, element stores, geofence maps and device
    /// data. LocalDiskStorage works on the disk; ZipStorage reads a scheme archive given on the command line.
    /// </summary>
    public interface IStorage
    {
        /// <summary>Reads an object serialized to the stream; isXML tells the XML form from the binary one.</summary>
        T Load<T>(string fileName, Stream stream, bool isXML);

        /// <summary>Reads an object serialized to the file.</summary>
        T Load<T>(string fileName, string filePath, bool isXML);

        /// <summary>Reads an element store (.agd).</summary>
        T AGDLoad<T>(string fileName, Stream stream, IProgressStatus progressStatus, ref bool isCancel, List<string> warnings);

        KMLFile KMLLoad(string fileName, string filePath);

        KMLFile KMLLoad(Stream stream);

        /// <summary>Serializes the object to the file (XML or binary), at once or in the background.</summary>
        void Save(string filePath, object objectToSerialize, bool isXML, bool isAsync);

        /// <summary>Serializes the object to the stream as XML.</summary>
        void Save(Stream stream, object objectToSerialize);

        /// <summary>Writes an element store (.agd).</summary>
        void AGDSave(GroupOrElementInfo[] groupOrElementInfos, Stream stream, IProgressStatus progressStatus);

        void KMLSave(string fileDirectory, string filePath, KMLFile kmlFile, bool isCompress, bool isAsync);

        void KMLSave(Stream stream, KMLFile kmlFile, bool isCompress);

        /// <summary>Deletes a file; in a folder with controlled access through the elevated instance if needed.</summary>
        void Delete(string filePath, bool isControlledAccessFolder);

        void Move(string sourceFilePath, string destFilePath, bool isControlledAccessFolder);

        /// <summary>Files of the schemes there are.</summary>
        IEnumerable<string> EnumSchemes();

        /// <summary>Data files of each device.</summary>
        Dictionary<int, SourceInfo[]> GetSourcesInfo(IAutoGRAPHShell shell, int[] serialNumbers, string dataFolder, AddSourceInfoDelegate addSourceInfoDelegate);

        /// <summary>Route files of each device.</summary>
        Dictionary<int, SourceInfo[]> GetRoutesInfo(IAutoGRAPHShell shell, int[] serialNumbers, string dataFolder, AddSourceInfoDelegate addSourceInfoDelegate);

        /// <summary>Records read for each request.</summary>
        Dictionary<ReadRecordRequest, List<BINParser.DeviceRecord>> ReadRecords(IAutoGRAPHShell shell, ReadRecordRequest[] requests, string dataFolder);
    }
}
