/*
 * Implements IStorage on the local file system: objects are serialized and deserialized with
 * SharpSerializer in XML or binary form, AGD element stores go through the StorageHelper, and KML
 * is read and written, optionally zipped. It also lists scheme files and the data, route and
 * record files of each device. Device files live in a folder named by the serial number padded to
 * nine digits under a data folder, and every lookup here builds paths that way. All settings
 * arrive through the constructor and sit in readonly fields. Saving KML over a file first reads
 * that file's NTFS alternate data streams and hands them to a callback that restores them on the
 * written file.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;

using AGInterfaces;
using AGInterfaces.UI;

using AutoGRAPHShell.UI.Classes.Storage;
using BINParser;

using Ionic.Zip;
using KML;
using NLog;
using Polenter.Serialization;

namespace AutoGRAPHShell.UI.Storage
{
    /// <summary>
    /// Класс локального хранилища
    /// </summary>
    public class LocalDiskStorage : IStorage
    {
        #region Private fields
        /// <summary>
        /// Журнал
        /// </summary>
        private readonly ILogger _logger;

        /// <summary>
        /// Оболочка для сериализации данных хранилища
        /// </summary>
        private readonly StorageHelper _storageHelper;

        /// <summary>
        /// Параметры программы для XML сериализации
        /// </summary>
        private readonly SharpSerializerXmlSettings _xmlSettings;

        /// <summary>
        /// Параметры программы для бинарной сериализации
        /// </summary>
        private readonly SharpSerializerBinarySettings _binarySettings;

        /// <summary>
        /// Радиус отображения точки в KML формате по умолчанию
        /// </summary>
        private readonly int _kmlDefaultPointRadius;

        /// <summary>
        /// Папка схем
        /// </summary>
        private readonly string _schemeDirectory;
        #endregion

        #region Interface IStorage impemetation
        /// <summary>
        /// A new SharpSerializer is built on each call, from the XML or binary settings chosen by
        /// isXML. fileName is used only in the log message.
        /// </summary>
        T IStorage.Load<T>(string fileName, Stream stream, bool isXML)
        {
            _logger.Debug($"Загружаю файл - {fileName}");
            object deserializedObject = (isXML ? new SharpSerializer(_xmlSettings) : new SharpSerializer(_binarySettings)).Deserialize(stream);

            // A result that is not a T, null included, yields default(T) instead of an invalid
            // cast exception.
            return deserializedObject is T ? (T)deserializedObject : default(T);
        }

        /// <summary>
        /// Same as the stream overload, except that the serializer reads the file at filePath
        /// itself.
        /// </summary>
        T IStorage.Load<T>(string fileName, string filePath, bool isXML)
        {
            _logger.Debug($"Загружаю файл {fileName} из {filePath}");
            object deserializedObject = (isXML ? new SharpSerializer(_xmlSettings) : new SharpSerializer(_binarySettings)).Deserialize(filePath);

            return deserializedObject is T ? (T)deserializedObject : default(T);
        }

        /// <summary>
        /// The double cast through object compiles for any T, but it throws InvalidCastException at
        /// run time unless T matches what ToElementsStore returns. isCancel is passed by reference,
        /// so whatever value the helper leaves in it reaches the caller. fileName is not used.
        /// </summary>
        T IStorage.AGDLoad<T>(string fileName, Stream stream, IProgressStatus progressStatus, ref bool isCancel, List<string> warnings)
        {
            return (T)(object)_storageHelper.ToElementsStore(stream, progressStatus, ref isCancel, warnings);
        }

        /// <summary>
        /// fileName is ignored. Points in the file are given the configured default radius.
        /// </summary>
        KMLFile IStorage.KMLLoad(string fileName, string filePath)
        {
            return new KMLFile(filePath, _kmlDefaultPointRadius);
        }

        KMLFile IStorage.KMLLoad(Stream stream)
        {
            return new KMLFile(stream, _kmlDefaultPointRadius);
        }

        /// <summary>
        /// Получить Alternate Data Streams файла
        /// </summary>
        /// <param name="path">Полный путь к файлу</param>
        /// <returns>Список со скрытыми Alternate Data Streams</returns>
        private Dictionary<string, byte[]> GetAltDataStreams(string path)
        {
            // A missing file yields an empty dictionary, so a save to a new path has no streams to
            // restore.
            if (File.Exists(path))
            {
                try
                {
                    // Each stream is read whole into memory and keyed by its name. Any exception
                    // in listing or reading falls to the catch below, which discards everything
                    // collected so far.
                    return Trinet.Core.IO.Ntfs.FileSystem.ListAlternateDataStreams(new FileInfo(path)).ToDictionary(e => e.Name, e =>
                    {
                        var buffer = new byte[e.Size];
                        using (var stream = e.OpenRead())
                        {
                            stream.Read(buffer, 0, buffer.Length);
                            stream.Close();
                        }

                        return buffer;
                    });
                }
                catch (Exception ex)
                {
                    // Failures are logged only at debug level and end in the empty dictionary
                    // below, so the save goes on without stream restoration.
                    _logger.Debug($"В процессе чтения скрытых полей файла произошла ошибка\r\n{ex.Message}");
                }
            }
            return new Dictionary<string, byte[]>();
        }

        /// <summary>
        /// Установить Alternate Data Streams файла
        /// </summary>
        /// <param name="path">Полный путь к файлу</param>
        /// <param name="streams">Список со скрытыми Alternate Data Streams</param>
        private void SetAltDataStreams(string path, Dictionary<string, byte[]> streams)
        {
            // A null or empty set leaves the file's current streams untouched. Only a non-empty
            // set replaces them.
            if (streams != null && streams.Any())
            {
                try
                {
                    var file = new FileInfo(path);
                    // The list is copied to an array before deleting, so the deletions cannot
                    // disturb the enumeration. Every existing stream is removed, so the file ends
                    // up with exactly the saved set.
                    var existing = Trinet.Core.IO.Ntfs.FileSystem.ListAlternateDataStreams(file).ToArray();
                    for (var i = 0; i < existing.Length; i++)
                        existing[i].Delete();

                    // Entries with a null value are skipped, so those streams stay deleted and are
                    // not recreated.
                    foreach (var stream in streams.Where(e => e.Value != null))
                    {
                        using (var fileStream = Trinet.Core.IO.Ntfs.FileSystem.GetAlternateDataStream(file, stream.Key, FileMode.Create).OpenWrite())
                        {
                            fileStream.Write(stream.Value, 0, stream.Value.Length);
                            fileStream.Close();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The error is logged, not rethrown, so a failure here never fails the save
                    // that called it.
                    _logger.Debug($"В процессе записи скрытых полей файла произошла ошибка\r\n{ex.Message}");
                }
            }
        }

        /// <summary>
        /// Сохранить
        /// </summary>
        /// <param name="filePath">Путь к файлу</param>
        /// <param name="objectToSerialize">Сериализуемый объект</param>
        /// <param name="isXML">Признак сериализации в формате Xml</param>
        /// <param name="isAsync">Признак асинхронной операции</param>
        void IStorage.Save(string filePath, object objectToSerialize, bool isXML, bool isAsync)
        {
            _logger.Debug($"Сохраняю файл - {filePath}");

            // Serializing into memory first means the target file is touched only after
            // serialization has succeeded. If the serializer throws, the file at filePath is left
            // as it was.
            using (var stream = new MemoryStream())
            {
                (isXML ? new SharpSerializer(_xmlSettings) : new SharpSerializer(_binarySettings)).Serialize(objectToSerialize, stream);
                var arr = stream.ToArray();
                stream.SetLength(0);
                stream.Close();
                // The byte array is handed to a Write extension with the isAsync flag, and that
                // extension writes the file.
                arr.Write(filePath, isAsync);
            }
        }

        /// <summary>
        /// This overload always uses the XML settings. The caller's stream is neither rewound nor
        /// closed here.
        /// </summary>
        void IStorage.Save(Stream stream, object objectToSerialize)
        {
            new SharpSerializer(_xmlSettings).Serialize(objectToSerialize, stream);
        }

        /// <summary>
        /// The element infos are written to the caller's stream entirely by the StorageHelper,
        /// which gets the progress status as well.
        /// </summary>
        void IStorage.AGDSave(GroupOrElementInfo[] groupOrElementInfos, Stream stream, IProgressStatus progressStatus)
        {
            _storageHelper.ToStream(groupOrElementInfos, stream, progressStatus);
        }

        void IStorage.KMLSave(string fileDirectory, string filePath, KMLFile kmlFile, bool isCompress, bool isAsync)
        {
            // The streams are captured before the new bytes are written, so they come from the
            // file as it was. fileDirectory is not used.
            var altDataStreams = GetAltDataStreams(filePath);
            using (var stream = new MemoryStream())
            {
                ((IStorage)this).KMLSave(stream, kmlFile, isCompress);
                var arr = stream.ToArray();
                stream.SetLength(0);
                stream.Close();
                // The callback receives the info of the written file and restores the captured
                // streams on it.
                arr.WriteAsync(filePath, fi => SetAltDataStreams(fi.FullName, altDataStreams), isAsync);
            }
        }

        void IStorage.KMLSave(Stream stream, KMLFile kmlFile, bool isCompress)
        {
            if (isCompress)
            {
                // Code page 866 is the text encoding the archive uses for its entry names.
                using (var zip = new ZipFile(System.Text.Encoding.GetEncoding(866)))
                using (var stmMemory = new MemoryStream())
                {
                    // Level9 is the highest DotNetZip compression level.
                    zip.CompressionLevel = Ionic.Zlib.CompressionLevel.Level9;
                    kmlFile.ToXDocument().Save(stmMemory);
                    // The stream is rewound so that the entry's content is read from the start of
                    // the XML. Without this the entry would be empty.
                    stmMemory.Position = 0;
                    // The archive always holds one entry, with the fixed name "kml.xml". zip.Save
                    // has to run inside both using blocks, because DotNetZip reads the entry's
                    // content from stmMemory when the archive is written.
                    zip.AddEntry("kml.xml", stmMemory);
                    zip.Save(stream);
                }
            }
            else
            {
                // Without compression the XML goes straight into the caller's stream.
                kmlFile.ToXDocument().Save(stream);
            }
        }

        /// <summary>
        /// Outside a controlled-access folder, every exception from File.Delete reaches the caller.
        /// Inside one, only UnauthorizedAccessException is caught, and the delete is retried
        /// through UACOperations; other exceptions still propagate.
        /// </summary>
        void IStorage.Delete(string filePath, bool isControlledAccessFolder)
        {
            if (!isControlledAccessFolder)
                File.Delete(filePath);
            else try
                {
                    File.Delete(filePath);
                }
                catch (UnauthorizedAccessException)
                {
                    AutoGRAPHShell.Classes.UACOperations.Delete(new[] { filePath });
                }
        }

        /// <summary>
        /// Works like Delete: only an access denial in a controlled-access folder falls back to
        /// UACOperations.Move, and all other exceptions propagate.
        /// </summary>
        void IStorage.Move(string sourceFilePath, string destFilePath, bool isControlledAccessFolder)
        {
            if (!isControlledAccessFolder)
                File.Move(sourceFilePath, destFilePath);
            else try
                {
                    File.Move(sourceFilePath, destFilePath);
                }
                catch (UnauthorizedAccessException)
                {
                    AutoGRAPHShell.Classes.UACOperations.Move(sourceFilePath, destFilePath);
                }
        }

        /// <summary>
        /// Returns the .xml files at the top of the scheme folder and one level down in each
        /// subfolder, leaving out any name ending in ".minified.xml", in any case. If the folder is
        /// missing, a warning is logged and an empty array is returned. For example, Schemes/A.xml
        /// is kept and Schemes/A.minified.xml is dropped.
        /// </summary>
        IEnumerable<string> IStorage.EnumSchemes()
        {
            var hasFolder = Directory.Exists(_schemeDirectory);
            if (!hasFolder)
            {
                // This is an NLog message template, and the placeholder is filled with
                // _schemeDirectory.
                _logger.Warn("Отсутсвует каталог схем {driverFolder}", _schemeDirectory);
                return new string[] { };
            }

            var schemas = new List<string>();
            var driverFolder = new DirectoryInfo(_schemeDirectory);
            // The "No_driver" filter does not apply to these top-level files.
            schemas.AddRange(driverFolder.GetFiles("*.xml", SearchOption.TopDirectoryOnly).Where(e => !e.Name.EndsWith(".minified.xml", true, System.Globalization.CultureInfo.InvariantCulture)).Select(e => e.FullName));

            // 1. Все типы устройств
            var directories = driverFolder.GetDirectories("*", SearchOption.TopDirectoryOnly);
            // Only the first level of subfolders is scanned; files nested deeper are never
            // returned.
            for (var i = 0; i < directories.Length; i++)
            {
                // 2. Все версии прибора
                var typeDirectories = directories[i].GetFiles("*.xml", SearchOption.TopDirectoryOnly);
                // только нейтральное представление схемы, кроме схем без драйвера
                schemas.AddRange(typeDirectories.Where(e => !e.Name.EndsWith(".minified.xml", true, System.Globalization.CultureInfo.InvariantCulture)).Select(e => e.FullName).Where(e => !e.Contains("No_driver")));
            }

            return schemas;
        }
        #endregion

        #region Public methods
        /// <summary>
        /// The arguments are stored as given, without null checks.
        /// </summary>
        public LocalDiskStorage(ILogger logger, StorageHelper storageHelper, SharpSerializerXmlSettings xmlSettings, SharpSerializerBinarySettings binarySettings, int kmlDefaultPointRadius, string schemaDirectory)
        {
            _logger = logger;
            _storageHelper = storageHelper;
            _xmlSettings = xmlSettings;
            _binarySettings = binarySettings;
            _kmlDefaultPointRadius = kmlDefaultPointRadius;
            _schemeDirectory = schemaDirectory;
        }
        #endregion

        /// <summary>
        /// Each serial that has a data folder gets a key in the result, holding the sources the
        /// delegate added to its list. Serials without a folder get no key. Each file type is
        /// listed in its own try block, so a failure with one type keeps the others.
        /// </summary>
        Dictionary<int, SourceInfo[]> IStorage.GetSourcesInfo(AGInterfaces.IAutoGRAPHShell shell, int[] serialNumbers, string dataFolder, AddSourceInfoDelegate addSourceInfoDelegate)
        {
            var dictionary = new Dictionary<int, SourceInfo[]>();
            try
            {
                for (var i = 0; i < serialNumbers.Length; i++)
                {
                    var serialNumber = serialNumbers[i];
                    // D9 pads the serial to nine digits: 12345 becomes the folder "000012345".
                    var rootFolder = new DirectoryInfo(Path.Combine(dataFolder, serialNumber.ToString("D9")));
                    if (!rootFolder.Exists)
                        continue;
                    var serialSources = new List<SourceInfo>();
                    //Все IBin
                    try
                    {
                        var files = rootFolder.GetFiles("*.ibin");
                        for (var j = 0; j < files.Length; j++)
                        {
                            var fi = files[j];
                            // .ibin files are passed to the delegate as BinFormatType.Latest with
                            // SourceType.DataFile.
                            addSourceInfoDelegate(serialSources, fi.FullName, fi.Length, fi.LastWriteTimeUtc, serialNumber, BinFormatType.Latest, SourceType.DataFile, shell);
                        }
                    }
                    catch (Exception ex)
                    {
                        shell.Logger.LogError("Ошибка чтения iBin из локального хранилища", ex);
                    }
                    //Все CIS
                    try
                    {
                        var files = rootFolder.GetFiles("*.cis");
                        for (var j = 0; j < files.Length; j++)
                        {
                            var fi = files[j];
                            // .cis files are passed as BinFormatType.CBin with
                            // SourceType.DataFile.
                            addSourceInfoDelegate(serialSources, fi.FullName, fi.Length, fi.LastWriteTimeUtc, serialNumber, BinFormatType.CBin, SourceType.DataFile, shell);
                        }
                    }
                    catch (Exception ex)
                    {
                        shell.Logger.LogError("Ошибка чтения CIS из локального хранилища", ex);
                    }

                    //Все GR
                    try
                    {
                        var files = rootFolder.GetFiles("*.gr");
                        for (var j = 0; j < files.Length; j++)
                        {
                            var fi = files[j];
                            // .gr files are passed as BinFormatType.AGMonitor with
                            // SourceType.AGMonitor.
                            addSourceInfoDelegate(serialSources, fi.FullName, fi.Length, fi.LastWriteTimeUtc, serialNumber, BinFormatType.AGMonitor, SourceType.AGMonitor, shell);
                        }
                    }
                    catch (Exception ex)
                    {
                        shell.Logger.LogError("Ошибка чтения AGMonitor из локального хранилища", ex);
                    }
                    // A serial that appears twice in the input makes Add throw. The outer catch
                    // then logs the error and stops the loop, so later serials are skipped and
                    // only the partial dictionary is returned.
                    dictionary.Add(serialNumber, serialSources.ToArray());
                }
            }
            catch (Exception ex)
            {
                shell.Logger.LogError("Ошибка чтения AGMonitor из локального хранилища", ex);
            }
            return dictionary;
        }
        /// <summary>
        /// Only .rtr files are collected, marked as SourceType.Rtr. A single try block wraps the
        /// whole loop, so an error in any folder ends the scan and returns the results gathered up
        /// to then.
        /// </summary>
        Dictionary<int, SourceInfo[]> IStorage.GetRoutesInfo(AGInterfaces.IAutoGRAPHShell shell, int[] serialNumbers, string dataFolder, AddSourceInfoDelegate addSourceInfoDelegate)
        {
            var dictionary = new Dictionary<int, SourceInfo[]>();
            try
            {
                for (var i = 0; i < serialNumbers.Length; i++)
                {
                    var serialNumber = serialNumbers[i];
                    var rootFolder = new DirectoryInfo(Path.Combine(dataFolder, serialNumber.ToString("D9")));
                    if (!rootFolder.Exists)
                        continue;
                    var records = new List<SourceInfo>();

                    //Получить список Routers
                    var files = rootFolder.GetFiles("*.rtr");
                    for (var j = 0; j < files.Length; j++)
                    {
                        var fi = files[j];
                        addSourceInfoDelegate(records, fi.FullName, fi.Length, fi.LastWriteTimeUtc, serialNumber, BinFormatType.Latest, SourceType.Rtr, shell);
                    }
                    dictionary.Add(serialNumber, records.ToArray());
                }
            }
            catch (Exception ex)
            {
                shell.Logger.LogError("Ошибка чтения AGMonitor из локального хранилища", ex);
            }
            return dictionary;
        }

        /// <summary>
        /// For each request, the file is found under the request's serial folder, and the loader
        /// reads entriesToRead entries starting at entriesOffset. Missing files and empty results
        /// add no key. There is no catch here: loader errors, and a request equal to an earlier one
        /// making Add throw, reach the caller.
        /// </summary>
        Dictionary<ReadRecordRequest, List<DeviceRecord>> IStorage.ReadRecords(AGInterfaces.IAutoGRAPHShell shell, ReadRecordRequest[] countSeen, string dataFolder)
        {
            // The capacity is set to the number of requests, the most entries the dictionary can
            // get.
            var dictionary = new Dictionary<ReadRecordRequest, List<DeviceRecord>>(countSeen.Length);
            for (var i = 0; i < countSeen.Length; i++)
            {
                var request = countSeen[i];
                var fileName = GetRecordFilePath(dataFolder, request.serialNo, request.fileName);
                if (!File.Exists(fileName))
                {
                    continue;
                }
                var groups = AbstractLoader.LoaderByFileName(fileName, request.entriesOffset, request.entriesToRead).Items;
                if (groups.Any())
                    dictionary.Add(request, groups);
            }

            return dictionary;
        }

        /// <summary>
        /// Получить черновик маршрута с диска
        /// </summary>
        /// <param name="dataFolder">Папка с данными</param>
        /// <param name="serialNo">Серийный номер прибора</param>
        /// <param name="fileName">Имя файла</param>
        /// <returns>Черновик маршрута</returns>
        public DraftItems GetDraftItems(string dataFolder, int serialNo, string fileName)
        {
            // Returns null when the file is absent, instead of letting the loader fail.
            var filePath = GetRecordFilePath(dataFolder, serialNo, fileName);
            if (!File.Exists(filePath))
                return null;
            return AbstractLoader.GetDraftItems(filePath);
        }

        /// <summary>
        /// Builds paths with the same nine-digit folder layout the source scans use. If fileName is
        /// an absolute path, Path.Combine returns fileName alone.
        /// </summary>
        private string GetRecordFilePath(string dataFolder, int serialNo, string fileName)
        {
            return Path.Combine(dataFolder, serialNo.ToString("D9"), fileName);
        }
    }
}
