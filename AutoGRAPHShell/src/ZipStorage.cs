/*
 * Implements storage on top of one zip archive that is opened in the constructor and shared by
 * every member. Settings and KML loads extract an entry into memory and parse it. Saves whose name
 * starts with a known folder prefix are redirected into an archive entry, and the archive is
 * written back at once; other saves go straight to disk. Device queries list per-serial entries by
 * extension through a caller's delegate, and they read records from a matching entry. Stream-based
 * saves and loads, and Move, throw NotSupportedException.
 */
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.Classes.Storage;
using BINParser;
using Ionic.Zip;
using KML;
using Polenter.Serialization;
using System;
using System.Collections.Generic;
using System.IO;
using AGInterfaces;
using System.Linq;

internal class ZipStorage: IStorage {
    private readonly NLog.ILogger logger;
    private readonly StorageHelper storageHelper;
    private readonly SharpSerializerXmlSettings serializerSettings;
    private readonly int uid;
    /// <summary>
    /// Every archive load and save goes through this instance, so entry updates stay visible to
    /// later loads on the same object.
    /// </summary>
    private readonly ZipFile zipFile;
    T IStorage.Load<T>(string filePath, Stream stream, bool rootGroup) {
        return default(T);
    }
    /// <summary>
    /// A rooted path is deserialized straight from disk, and any other path is treated as an entry
    /// name inside the archive. A missing entry returns default(T) instead of throwing.
    /// </summary>
    T IStorage.Load<T>(string name, string path, bool rootGroup) {
        object importedSettings = null;
        if(Path.IsPathRooted(path)) {
            importedSettings = new SharpSerializer(serializerSettings).Deserialize(path);
        }
        else {
            ZipEntry entry = zipFile[path];
            if(entry == null) {
                return default(T);
            }
            using(MemoryStream ms = new MemoryStream()) {
                entry.Extract(ms);
                // Extract leaves the stream positioned at its end, so it is rewound before
                // deserializing reads from the start.
                ms.Position = 0L;
                importedSettings = new SharpSerializer(serializerSettings).Deserialize(ms);
            }
        }
        // If the deserialized object is not a T, this returns default(T) rather than throwing a
        // cast exception.
        if(importedSettings is T t) {
            return t;
        }
        else {
            return default(T);
        }
    }
    T IStorage.AGDLoad<T>(string path, Stream stream, IProgressStatus status,ref bool complited, List<string> checkedElements) {
         // The helper's result is boxed and then cast to T, so a T that does not match its actual
         // type throws InvalidCastException.
         return (T)(object)storageHelper.ToElementsStore(stream, status, ref complited, checkedElements);
    }

    /// <summary>
    /// Only the final file name of the path is used as the entry name. When the path contains "..",
    /// the name gets a "..\\" prefix, so "x\\..\\f.kml" looks up "..\\f.kml". A missing entry
    /// returns null.
    /// </summary>
    KMLFile IStorage.KMLLoad(string name, string path) {
        string actualPath=Path.GetFileName(path);
        if(path.Contains("..")) {
            actualPath="..\\"+actualPath;
        }

        ZipEntry entry = zipFile[actualPath];
        if (entry == null)
        {
            return null;
        }

        using (MemoryStream ms = new MemoryStream())
        {
            entry.Extract(ms);
            // Rewinds after extraction so KMLFile parses the stream from its first byte.
            ms.Position = 0;
            return new KMLFile(ms, uid, false, false);
        }
    }

    /// <summary>
    /// The prefixes are tested in this order and the first match wins. The matched prefix is
    /// swapped for an archive folder, and the rest of the name is kept. For example, schemesFolder
    /// + "a.xml" becomes that folder combined with "a.xml".
    /// </summary>
    void IStorage.Save(string name, object data, bool rootGroup, bool upgradeRState) {
        string path="";
        if(name.StartsWith(GlobalSettings.schemesFolder)) {
            path=Path.Combine(StringDecoder.DecodeString("", 59248), name.Substring(GlobalSettings.schemesFolder.Length));
        }
        else if(name.StartsWith(GlobalSettings.olddevicesFolder)) {
            path=Path.Combine(StringDecoder.DecodeString("", 62807), name.Substring(GlobalSettings.olddevicesFolder.Length));
        }
        else if(name.StartsWith(GlobalSettings.oldgeoFencesFolder)) {
            path=Path.Combine(StringDecoder.DecodeString("", 63411), name.Substring(GlobalSettings.oldgeoFencesFolder.Length));
        }
        else if(name.StartsWith(GlobalSettings.olddriversFolder)) {
            path=Path.Combine(StringDecoder.DecodeString("", 61481), name.Substring(GlobalSettings.olddriversFolder.Length));
        }
        else if(name.StartsWith(GlobalSettings.oldimplementsFolder)) {
            path=Path.Combine(StringDecoder.DecodeString("", 62711), name.Substring(GlobalSettings.oldimplementsFolder.Length));
        }
        else if(name.StartsWith(GlobalSettings.oldtasksFolder)) {
            path=Path.Combine(StringDecoder.DecodeString("", 58800), name.Substring(GlobalSettings.oldtasksFolder.Length));
        }
        // No prefix matched, so the data is written to a file on disk named by name, and the
        // archive is left unchanged.
        if(string.IsNullOrEmpty(path)) {
            new SharpSerializer(serializerSettings).Serialize(data, name);
            return;
        }
        else {
            using(MemoryStream ms = new MemoryStream()) {
                new SharpSerializer(serializerSettings).Serialize(data, ms);
                // UpdateEntry adds the entry or replaces an existing one. Save then writes the
                // whole archive back, so every redirected save rewrites the archive file.
                zipFile.UpdateEntry(path, ms.ToArray());
                zipFile.Save();
            }
        }
    }
    void IStorage.Move(string name, string newPath, bool rootGroup) {
        throw new NotSupportedException();
    }

    void IStorage.Delete(string name, bool rootGroup) {
    }

    void IStorage.Save(Stream stream, object data) {
        throw new NotSupportedException();
    }

    void IStorage.AGDSave(GroupOrElementInfo[] data, Stream stream, IProgressStatus status) {
        throw new NotSupportedException();
    }

    /// <summary>
    /// Only paths under the geofence prefix are stored in the archive. Any other path is written as
    /// XML directly to disk.
    /// </summary>
    void IStorage.KMLSave(string name, string path, KMLFile data,bool rootGroup,bool addGeoId) {
        string actualPath="";
        if(path.StartsWith(GlobalSettings.oldgeoFencesFolder)) {
            actualPath=Path.Combine(StringDecoder.DecodeString("", 57983), path.Substring(GlobalSettings.oldgeoFencesFolder.Length));
        }
        if(string.IsNullOrEmpty(actualPath)) {
            data.ToXDocument().Save(path);
            return;
        }
        else {
            using(MemoryStream ms = new MemoryStream()) {
                data.ToXDocument().Save(ms);
                ms.Position = 0;
                zipFile.UpdateEntry(actualPath, ms.ToArray());
                zipFile.Save();
            }
        }
    }

    void IStorage.KMLSave(Stream stream, KMLFile data, bool rootGroup) {
        throw new NotSupportedException();
    }

    KMLFile IStorage.KMLLoad(Stream stream) {
        throw new NotSupportedException();
    }

    IEnumerable<string> IStorage.EnumSchemes() {
        // Returns full entry names, folder included, for entries whose name begins with "Schemes";
        // the prefix match is case-sensitive.
        return (from e in zipFile where e.FileName.StartsWith("Schemes") select e.FileName);
    }

    internal ZipStorage(NLog.ILogger logger, StorageHelper storageHelper, SharpSerializerXmlSettings settings, int uid, string filePath) {
        this.logger = logger;
        this.storageHelper = storageHelper;
        serializerSettings = settings;
        this.uid = uid;
        // Entry names in the archive are decoded with code page 866.
        zipFile = ZipFile.Read(filePath, new ReadOptions { Encoding = System.Text.Encoding.GetEncoding(866)});
    }
    /// <summary>
    /// Each serial number gets its own SourceInfo list, which DelegateHandler fills with one call
    /// per matching entry. Packet, RDZ and RDS passes each have their own try, so a failure in one
    /// pass is logged and the other passes still run.
    /// </summary>
    Dictionary<int, SourceInfo[]> IStorage.GetSourcesInfo(IAutoGRAPHShell gsp, int[] serialNumbers, string filePath, AddSourceInfoDelegate DelegateHandler) {
        var retDict = new Dictionary<int, SourceInfo[]>();

        try
        {
            foreach (var serialNo in serialNumbers)
            {
                var result = new List<SourceInfo>();
                // Pads to eight digits, so 1234 becomes "00001234", and the prefix searched is
                // then "PKTS//00001234/".
                var target = serialNo.ToString("D8");

                var sources = zipFile.Where(e => e.FileName.StartsWith($@"PKTS//{target}/")).ToArray();

                // Пробег пакетов
                try
                {
                    // The extension check ignores case, so both ".pkt" and ".PKT" entries are
                    // reported.
                    foreach (var zeentry in sources.Where(e => string.Compare(Path.GetExtension(e.FileName), ".PKT", true) == 0))
                        DelegateHandler(result, zeentry.FileName, zeentry.UncompressedSize, zeentry.LastModified.ToUniversalTime(), serialNo, BinFormatType.PKT, SourceType.Packet, gsp);
                }
                catch (Exception e) { gsp.Logger.LogError("Ошибка получения инфомации Пакетов:", e); }

                // Пробег RDZ
                try
                {
                    foreach (var zeentry in sources.Where(e => string.Compare(Path.GetExtension(e.FileName), ".RDZ", true) == 0))
                        DelegateHandler(result, zeentry.FileName, zeentry.UncompressedSize, zeentry.LastModified.ToUniversalTime(), serialNo, BinFormatType.RDZ, SourceType.Packet, gsp);
                }
                catch (Exception e) { gsp.Logger.LogError("Ошибка получения инфомации RDZ:", e); }

                // Пробег RDS
                try
                {
                    foreach (var zeentry in sources.Where(e => string.Compare(Path.GetExtension(e.FileName), ".rds", true) == 0))
                        DelegateHandler(result, zeentry.FileName, zeentry.UncompressedSize, zeentry.LastModified.ToUniversalTime(), serialNo, BinFormatType.RDS, SourceType.Filesystem2, gsp);
                }
                catch (Exception e) { gsp.Logger.LogError("Ошибка получения инфомации RDS:", e); }

                // A repeated serial number makes Add throw. The outer catch logs it and stops the
                // loop, and the serials gathered before it are still returned.
                retDict.Add(serialNo, result.ToArray());
            }
        }
        catch (Exception ex)
        {
            gsp.Logger.LogError("Ошибка", ex);
        }

        return retDict;
    }

    /// <summary>
    /// For each request, this takes the first entry under the folder for its 8-digit serial whose
    /// file name equals request.fileName, ignoring case. The loader picked from that file name
    /// reads entriesToRead records starting at entriesOffset.
    /// </summary>
    Dictionary<ReadRecordRequest, List<DeviceRecord>> IStorage.ReadRecords(IAutoGRAPHShell gsp, ReadRecordRequest[] requests, string filePath) {
        var retDict = new Dictionary<ReadRecordRequest, List<DeviceRecord>>(requests.Length);

        for (var idx = 0; idx < requests.Length; idx++)
        {
            var request = requests[idx];
            var target = StringDecoder.DecodeString("", 63059) + (request.serialNo.ToString("D8")) + "//";

            ZipEntry zipEntry = zipFile.FirstOrDefault(e => e.FileName.StartsWith(target) && string.Compare(Path.GetFileName(e.FileName), request.fileName, StringComparison.InvariantCultureIgnoreCase) == 0);

            // Requests with no matching entry are skipped, so they are absent from the returned
            // dictionary.
            if (zipEntry == null)
                continue;

            using (var entityStream = new MemoryStream())
            {
                zipEntry.Extract(entityStream);
                // Rewinds the extracted data so the loader reads the entry from its start.
                entityStream.Position = 0;

                List<DeviceRecord> record = AbstractLoader.LoaderByFileName(request.fileName, entityStream, request.entriesOffset, request.entriesToRead, false, null).Items;

                // Requests that yield no records are left out too, so callers must treat a missing
                // key as "nothing read".
                if (record.Any())
                    retDict.Add(request, record);
            }
        }
        return retDict;
    }
}
