/*
 * Implements the storage interface on the local file system. It serializes and deserializes
 * objects with SharpSerializer in XML or binary form, reads and writes KML documents (optionally
 * zipped), and lists device data files kept in per-serial-number folders under a data folder. A
 * KML save to a path first reads that file's NTFS alternate data streams, then hands a callback to
 * the asynchronous write that puts them back, so the two private stream helpers work as a pair.
 * Delete and move can fall back to an elevated operation when access is denied. Record and draft
 * reads find their file inside a device folder through one shared path helper.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.UI.Classes.Storage;
using BINParser;
using Ionic.Zip;
using Ionic.Zlib;
using KML;
using NLog;
using Polenter.Serialization;
using Trinet.Core.IO.Ntfs;

namespace AutoGRAPHShell.UI.Storage
{
    public class LocalDiskStorage : IStorage
    {
        private readonly ILogger _logger;
        private readonly StorageHelper _storageHelper;
        private readonly SharpSerializerXmlSettings _xmlSettings;
        private readonly SharpSerializerBinarySettings _binarySettings;
        /// <summary>
        /// Passed to every KMLFile this class builds, whether it is loaded from a path or from a
        /// stream.
        /// </summary>
        private readonly int _kmlDefaultPointRadius;
        /// <summary>
        /// Root folder searched by EnumSchemes; it is never created here, only checked for
        /// existence.
        /// </summary>
        private readonly string _schemaDirectory;

        public LocalDiskStorage(ILogger logger, StorageHelper storageHelper, SharpSerializerXmlSettings xmlSettings, SharpSerializerBinarySettings binarySettings, int kmlDefaultPointRadius, string schemaDirectory)
        {
            _logger = logger;
            _storageHelper = storageHelper;
            _xmlSettings = xmlSettings;
            _binarySettings = binarySettings;
            _kmlDefaultPointRadius = kmlDefaultPointRadius;
            _schemaDirectory = schemaDirectory;
        }

        /// <summary>
        /// A new serializer is built on each call from the XML or binary settings. If the
        /// deserialized object is not a T, including when it is null, the caller gets default(T)
        /// instead of an exception.
        /// </summary>
        T IStorage.Load<T>(string uri, Stream stream, bool isXmlFormat)
        {
            _logger.Debug("Loading from: " + uri);
            SharpSerializer serializer = isXmlFormat ? new SharpSerializer(_xmlSettings) : new SharpSerializer(_binarySettings);
            object obj = serializer.Deserialize(stream);
            return obj is T result ? result : default;
        }

        /// <summary>
        /// Same as the stream overload, but SharpSerializer reads the file at path itself. The uri
        /// is used only in the log message.
        /// </summary>
        T IStorage.Load<T>(string uri, string path, bool isXmlFormat)
        {
            _logger.Debug("Loading from: " + uri + " (" + path);
            SharpSerializer serializer = isXmlFormat ? new SharpSerializer(_xmlSettings) : new SharpSerializer(_binarySettings);
            object obj = serializer.Deserialize(path);
            return obj is T result ? result : default;
        }

        /// <summary>
        /// The helper's result is cast through object, so a T that does not match the helper's
        /// return type throws InvalidCastException here instead of returning default.
        /// </summary>
        T IStorage.AGDLoad<T>(string uri, Stream stream, IProgressStatus progressStatus, ref bool usedLogHashes, List<string> serialNumbers)
        {
            return (T)(object)_storageHelper.ToElementsStore(stream, progressStatus, ref usedLogHashes, serialNumbers);
        }

        KMLFile IStorage.KMLLoad(string uri, string path)
        {
            return new KMLFile(path, _kmlDefaultPointRadius);
        }

        KMLFile IStorage.KMLLoad(Stream stream)
        {
            return new KMLFile(stream, _kmlDefaultPointRadius, false, false);
        }

        /// <summary>
        /// Reads every alternate data stream of the file into memory, keyed by stream name. It
        /// returns an empty dictionary when the file does not exist or when listing or reading
        /// fails; the failure is only logged at debug level. The result is meant to be handed to
        /// SetADS after the file is rewritten.
        /// </summary>
        private Dictionary<string, byte[]> GetADS(string path)
        {
            if (File.Exists(path))
            {
                try
                {
                    var ads = FileSystem.ListAlternateDataStreams(new FileInfo(path));
                    return ads.ToDictionary(x => x.Name, x =>
                    {
                        var data = new byte[x.Size];
                        using (var fs = x.OpenRead())
                        {
                            fs.Read(data, 0, data.Length);
                            fs.Close();
                        }
                        return data;
                    });
                }
                catch (Exception ex)
                {
                    _logger.Debug("Error reading ADS: " + ex.Message);
                }
            }
            return new Dictionary<string, byte[]>();
        }

        /// <summary>
        /// Replaces the file's alternate data streams with the given set. Every existing stream is
        /// deleted first, then each entry with a non-null value is written as a new stream. A null
        /// or empty dictionary leaves the file untouched, existing streams included, and errors are
        /// logged rather than thrown.
        /// </summary>
        private void SetADS(string path, Dictionary<string, byte[]> dict)
        {
            if (dict != null && dict.Any())
            {
                try
                {
                    FileInfo fileInfo = new FileInfo(path);
                    // ToArray takes a snapshot before deleting, so the loop does not enumerate
                    // streams while removing them.
                    var adsArray = FileSystem.ListAlternateDataStreams(fileInfo).ToArray();
                    for (int i = 0; i < adsArray.Length; i++)
                    {
                        adsArray[i].Delete();
                    }
                    foreach (var k in dict.Where(x => x.Value != null))
                    {
                        var ads = FileSystem.GetAlternateDataStream(fileInfo, k.Key, FileMode.Create);

                        using (var stream = ads.OpenWrite())
                        {
                            stream.Write(k.Value, 0, k.Value.Length);
                            stream.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    _logger.Debug("Error writing ADS: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Serialization finishes in memory before anything is written, so if Serialize throws,
        /// FileExtenders.Write is never called and the target file is left as it was.
        /// </summary>
        void IStorage.Save(string uri, object content, bool isXML, bool allowPerformanceCompromize)
        {
            _logger.Debug("Saving to: " + uri);

            using (MemoryStream memoryStream = new MemoryStream())
            {
                SharpSerializer serializer = isXML ? new SharpSerializer(_xmlSettings) : new SharpSerializer(_binarySettings);
                serializer.Serialize(content, memoryStream);
                byte[] buffer = memoryStream.ToArray();
                memoryStream.SetLength(0);
                memoryStream.Close();
                FileExtenders.Write(buffer, uri, allowPerformanceCompromize);
            }
        }

        /// <summary>
        /// Always writes XML, whatever binary settings this instance holds, and leaves the stream
        /// open and positioned after the written data.
        /// </summary>
        void IStorage.Save(Stream stream, object content)
        {
            new SharpSerializer(_xmlSettings).Serialize(content, stream);
        }

        void IStorage.AGDSave(GroupOrElementInfo[] selected, Stream stream, IProgressStatus progressStatus)
        {
            _storageHelper.ToStream(selected, stream, progressStatus);
        }

        /// <summary>
        /// The alternate data streams are captured before the new content is written, because
        /// rewriting the file can drop them. The callback restores them on the written file's full
        /// name. The uri is not used.
        /// </summary>
        void IStorage.KMLSave(string uri, string path, KMLFile kmlFile, bool allowCompression, bool allowPerformanceCompromize)
        {
            Dictionary<string, byte[]> ads = GetADS(path);
            MemoryStream memoryStream = new MemoryStream();
            ((IStorage)this).KMLSave(memoryStream, kmlFile, allowCompression);
            byte[] buffer = memoryStream.ToArray();
            memoryStream.SetLength(0);
            memoryStream.Close();
            FileExtenders.WriteAsync(buffer, path, fileInfo => SetADS(fileInfo.FullName, ads), allowPerformanceCompromize);
        }

        /// <summary>
        /// With compression on, the KML XML is placed as a single zip entry with a fixed name at
        /// the highest compression level. Otherwise the plain XML document is written straight to
        /// the destination.
        /// </summary>
        void IStorage.KMLSave(Stream destinationStream, KMLFile kmlFile, bool allowCompression)
        {
            if (allowCompression)
            {
                // Code page 866 is used as the encoding for entry names in the zip archive.
                using (ZipFile zipFile = new ZipFile(Encoding.GetEncoding(866)))
                {
                    using (MemoryStream memoryStream = new MemoryStream())
                    {
                        zipFile.CompressionLevel = CompressionLevel.Level9;
                        kmlFile.ToXDocument().Save(memoryStream);
                        // The position is rewound after the XML is written, so the zip entry reads
                        // the document from its start rather than from the end.
                        memoryStream.Position = 0;
                        zipFile.AddEntry("Maler.kml", memoryStream);
                        // Saving happens inside both using blocks because the entry takes its data
                        // from memoryStream when the archive is written, so that stream must still
                        // be open.
                        zipFile.Save(destinationStream);
                    }
                }
            }
            else
            {
                kmlFile.ToXDocument().Save(destinationStream);
            }
        }

        /// <summary>
        /// With elevateUAC set, a plain delete is tried first and only an
        /// UnauthorizedAccessException leads to the elevated delete; any other exception still
        /// propagates. Without it, every failure propagates.
        /// </summary>
        void IStorage.Delete(string path, bool elevateUAC)
        {
            if (elevateUAC)
            {
                try
                {
                    File.Delete(path);
                }
                catch (UnauthorizedAccessException)
                {
                    AutoGRAPHShell.Classes.UACOperations.Delete(new string[] { path });
                }
            }
            else
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Follows the same fallback rule as Delete: the elevated move is used only after an
        /// UnauthorizedAccessException from the plain File.Move.
        /// </summary>
        void IStorage.Move(string pathOrigin, string pathTarget, bool elevateUAC)
        {
            if (elevateUAC)
            {
                try
                {
                    File.Move(pathOrigin, pathTarget);
                }
                catch (UnauthorizedAccessException)
                {
                    AutoGRAPHShell.Classes.UACOperations.Move(pathOrigin, pathTarget);
                }
            }
            else
            {
                File.Move(pathOrigin, pathTarget);
            }
        }

        /// <summary>
        /// Returns full paths of .geojson files in the schema folder and in its direct subfolders,
        /// excluding any whose name ends in .smap.geojson (compared case-insensitively). For
        /// example, a.geojson and City\b.geojson are kept, while c.SMAP.geojson is dropped.
        /// </summary>
        IEnumerable<string> IStorage.EnumSchemes()
        {
            if (!Directory.Exists(_schemaDirectory))
            {
                _logger.Warn("The schema folder does not exist: {0}", _schemaDirectory);
                return new string[0];
            }
            List<string> result = new List<string>();
            DirectoryInfo directory = new DirectoryInfo(_schemaDirectory);
            result.AddRange(from f in directory.GetFiles("*.geojson", SearchOption.TopDirectoryOnly)
                            where !f.Name.EndsWith(".smap.geojson", true, CultureInfo.InvariantCulture)
                            select f.FullName);
            foreach (DirectoryInfo subdirectory in directory.GetDirectories("*", SearchOption.TopDirectoryOnly))
            {
                // Files in subfolders must also pass a case-sensitive check that "SMap" does not
                // appear anywhere in the full path, so SMapTiles\d.geojson is skipped. Top-level
                // files are not checked this way.
                result.AddRange((from f in subdirectory.GetFiles("*.geojson", SearchOption.TopDirectoryOnly)
                                 where !f.Name.EndsWith(".smap.geojson", true, CultureInfo.InvariantCulture)
                                 select f.FullName).Where(x => !x.Contains("SMap")));
            }
            return result;
        }

        Dictionary<int, SourceInfo[]> IStorage.GetSourcesInfo(IAutoGRAPHShell autoGraphShell, int[] serialNumbers, string dataFolder, AddSourceInfoDelegate addSourceInfo)
        {
            Dictionary<int, SourceInfo[]> dictionary = new Dictionary<int, SourceInfo[]>();
            try
            {
                foreach (int serialNo in serialNumbers)
                {
                    // Each device has a folder named by its serial number padded to five digits,
                    // so serial 42 maps to dataFolder\00042. Serials with no folder get no entry
                    // in the result.
                    DirectoryInfo directoryInfo = new DirectoryInfo(Path.Combine(dataFolder, serialNo.ToString("00000")));
                    if (directoryInfo.Exists)
                    {
                        List<SourceInfo> sources = new List<SourceInfo>();
                        FileInfo[] files = null;
                        FileInfo file;
                        // Each extension is searched in its own try block, so a failure listing
                        // .bin files still lets .gdat and .jpf files be collected for the same
                        // device.
                        try
                        {
                            files = directoryInfo.GetFiles("*.bin");
                            for (int fileIndex = 0; fileIndex < files.Length; fileIndex++)
                            {
                                file = files[fileIndex];
                                addSourceInfo((ICollection<SourceInfo>)sources, file.FullName, file.Length, file.LastWriteTimeUtc, serialNo, BinFormatType.Raw, SourceType.LocalFile, autoGraphShell);
                            }
                        }
                        catch (Exception binEx)
                        {
                            autoGraphShell.Logger.LogError("Error finding raw bins", binEx);
                        }
                        try
                        {
                            files = directoryInfo.GetFiles("*.gdat");
                            for (int fileIndex = 0; fileIndex < files.Length; fileIndex++)
                            {
                                file = files[fileIndex];
                                addSourceInfo(sources, file.FullName, file.Length, file.LastWriteTimeUtc, serialNo, BinFormatType.Processed, SourceType.LocalFile, autoGraphShell);
                            }
                        }
                        catch (Exception gdatEx)
                        {
                            autoGraphShell.Logger.LogError("Error finding gdat bins", gdatEx);
                        }
                        try
                        {
                            files = directoryInfo.GetFiles("*.jpf");
                            for (int fileIndex = 0; fileIndex < files.Length; fileIndex++)
                            {
                                file = files[fileIndex];
                                // .jpf files are the only ones flagged as both processed and
                                // compressed and given the compressed local-file source type. .bin
                                // files are raw and .gdat files are processed.
                                addSourceInfo(sources, file.FullName, file.Length, file.LastWriteTimeUtc, serialNo, BinFormatType.Processed | BinFormatType.Compressed, SourceType.LocalCompressedFile, autoGraphShell);
                            }
                        }
                        catch (Exception jpfEx)
                        {
                            autoGraphShell.Logger.LogError("Error finding jpf bins", jpfEx);
                        }
                        // The entry is added even when no files were found, giving an empty array.
                        // A serial number that appears twice makes Add throw; the outer catch then
                        // ends the whole loop, and the partial dictionary is returned.
                        dictionary.Add(serialNo, sources.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                autoGraphShell.Logger.LogError("Error enumerating sources: ", ex);
            }
            return dictionary;
        }

        /// <summary>
        /// Works like GetSourcesInfo for .routebin files only, marked raw with the route source
        /// type. It uses a single try, so a listing failure in any folder stops enumeration for all
        /// the serial numbers that follow.
        /// </summary>
        Dictionary<int, SourceInfo[]> IStorage.GetRoutesInfo(IAutoGRAPHShell autoGraphShell, int[] serialNumbers, string dataFolder, AddSourceInfoDelegate addSourceInfo)
        {
            Dictionary<int, SourceInfo[]> dictionary = new Dictionary<int, SourceInfo[]>();
            try
            {
                foreach (int serialNo in serialNumbers)
                {
                    DirectoryInfo directoryInfo = new DirectoryInfo(Path.Combine(dataFolder, serialNo.ToString("00000")));
                    if (directoryInfo.Exists)
                    {
                        List<SourceInfo> sources = new List<SourceInfo>();
                        FileInfo[] files = directoryInfo.GetFiles("*.routebin");
                        for (int i = 0; i < files.Length; i++)
                        {
                            FileInfo file = files[i];
                            addSourceInfo(sources, file.FullName, file.Length, file.LastWriteTimeUtc, serialNo, BinFormatType.Raw, SourceType.Route, autoGraphShell);
                        }
                        dictionary.Add(serialNo, sources.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                autoGraphShell.Logger.LogError("Error enumerating routes: ", ex);
            }
            return dictionary;
        }

        /// <summary>
        /// Results are keyed by the request object itself. A request whose file is missing, or
        /// whose read returns no records, is left out of the result, and a repeated request makes
        /// Add throw an exception that is not caught here.
        /// </summary>
        Dictionary<ReadRecordRequest, List<DeviceRecord>> IStorage.ReadRecords(IAutoGRAPHShell autoGraphShell, ReadRecordRequest[] requests, string dataFolder)
        {
            Dictionary<ReadRecordRequest, List<DeviceRecord>> dictionary = new Dictionary<ReadRecordRequest, List<DeviceRecord>>(requests.Length);
            for (int i = 0; i < requests.Length; i++)
            {
                ReadRecordRequest request = requests[i];
                string text = GetJpfFilename(dataFolder, request.serialNo, request.fileName);
                if (File.Exists(text))
                {
                    // entriesOffset and entriesToRead pass straight through to the loader, which
                    // picks its format from the file name.
                    List<DeviceRecord> items = AbstractLoader.LoaderByFileName(text, request.entriesOffset, request.entriesToRead).Items;
                    if (items.Any())
                    {
                        dictionary.Add(request, items);
                    }
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Returns null rather than throwing when the file is absent.
        /// </summary>
        public DraftItems GetDraftItems(string dataFolder, int serialNo, string fileName)
        {
            string text = GetJpfFilename(dataFolder, serialNo, fileName);
            if (!File.Exists(text))
            {
                return null;
            }
            return AbstractLoader.GetDraftItems(text);
        }

        /// <summary>
        /// Builds dataFolder\NNNNN\fileName, where the serial number is zero-padded to five digits
        /// (serial 7 gives 00007). Because Path.Combine is used, a rooted fileName replaces the
        /// folder part entirely.
        /// </summary>
        private string GetJpfFilename(string dataFolder, int serialNo, string fileName)
        {
            return Path.Combine(dataFolder, serialNo.ToString("00000"), fileName);
        }

    }
}
