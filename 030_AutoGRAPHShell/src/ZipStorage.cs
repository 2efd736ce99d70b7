/*
 * Stores and loads application data as entries of one zip archive that the constructor opens,
 * falling back to plain files on disk when a path is rooted or matches no known folder. Save and
 * KMLSave turn known folder prefixes from GlobalSettings into archive folders such as Schemes or
 * Geofences, replace the entry and rewrite the archive at once. Loading extracts an entry into a
 * memory stream and deserializes it with SharpSerializer using the shared settings.
 * GetSourcesInfo, GetRoutesInfo and ReadRecords treat top-level folders named by a unit's serial
 * number as that unit's data and pick files by extension or name. Every method reads the zipFile
 * field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using AGInterfaces;
using AutoGRAPHShell.Classes;
using Ionic.Zip;
using KML;
using Polenter.Serialization;

internal class ZipStorage : IStorage
{
    private readonly NLog.ILogger logger;
    private readonly AutoGRAPHShell.UI.Classes.Storage.StorageHelper helper;
    private readonly SharpSerializerXmlSettings settings;
    /// <summary>
    /// Record limit handed to each KMLFile built by KMLLoad.
    /// </summary>
    private readonly int maxRecords;
    /// <summary>
    /// Opened once in the constructor and kept for the object's lifetime; every save rewrites this
    /// archive in place.
    /// </summary>
    private readonly ZipFile zipFile;

    public T Load<T>(string businessUnitName, Stream file, bool makeCopy)
    {
        return default;
    }

    /// <summary>
    /// A rooted path is deserialized straight from disk, and any other value is taken as an exact
    /// entry name in the archive. A missing entry, or an object that is not a T, yields default(T)
    /// instead of an exception.
    /// </summary>
    public T Load<T>(string businessUnitName, string file, bool makeCopy)
    {
        object recordObject = null;

        if (Path.IsPathRooted(file))
            recordObject = new Polenter.Serialization.SharpSerializer(settings).Deserialize(file);
        else
        {
            ZipEntry entry = zipFile[file];
            if (entry == null)
                return default;

            MemoryStream ms = new MemoryStream();
            entry.Extract(ms);
            // Extract leaves the stream at its end, so it is rewound before the deserializer reads
            // it.
            ms.Position = 0;

            recordObject = new Polenter.Serialization.SharpSerializer(settings).Deserialize(ms);
        }
        if (!(recordObject is T))
            return default;
        return (T)recordObject;
    }

    public T AGDLoad<T>(string businessUnitName, System.IO.Stream file, IProgressStatus status,
        ref bool success, List<string> errors)
    {
        // Casting through object lets the helper's result be returned as any T; a mismatched T
        // throws InvalidCastException here.
        return (T)(object)helper.ToElementsStore(file, status, ref success, errors);
    }

    public KML.KMLFile KMLLoad(string businessUnitName, string file)
    {
        // The input's directory is dropped, so the entry is looked up at the archive root unless
        // the path contains Maps\GCGP. For example, C:\x\Maps\GCGP\a.kml becomes Geofences\a.kml,
        // while C:\x\b.kml becomes b.kml.
        string fileName = Path.GetFileName(file);
        if (file.Contains(@"Maps\GCGP"))
            fileName = @"Geofences\" + fileName;
        var entry = zipFile[fileName];
        if (entry == null)
            return null;
        MemoryStream ms = new MemoryStream();
        entry.Extract(ms);
        ms.Position = 0;
        return new KML.KMLFile(ms, maxRecords, false, false);
    }

    public void Save(string file, object data, bool updatePointsHashed, bool needCreate)
    {
        string fileName = "";

        // The first matching prefix wins. Its text is stripped and the rest is placed under the
        // matching archive folder. With a schemes folder of D:\Data\Schemes\ and file
        // D:\Data\Schemes\s1.xml, the remainder s1.xml becomes Schemes\s1.xml.
        if (file.StartsWith(GlobalSettings.schemesFolder))
            fileName = System.IO.Path.Combine(@"Schemes", file.Substring(GlobalSettings.schemesFolder.Length));
        else if (file.StartsWith(GlobalSettings.olddevicesFolder))
            fileName = System.IO.Path.Combine(@"Devices", file.Substring(GlobalSettings.olddevicesFolder.Length));
        else if (file.StartsWith(GlobalSettings.oldgeoFencesFolder))
            fileName = System.IO.Path.Combine(@"Geofences", file.Substring(GlobalSettings.oldgeoFencesFolder.Length));
        else if (file.StartsWith(GlobalSettings.olddriversFolder))
            fileName = System.IO.Path.Combine(@"Drivers", file.Substring(GlobalSettings.olddriversFolder.Length));
        else if (file.StartsWith(GlobalSettings.oldimplementsFolder))
            fileName = System.IO.Path.Combine(@"Implements", file.Substring(GlobalSettings.oldimplementsFolder.Length));
        else if (file.StartsWith(GlobalSettings.oldtasksFolder))
            fileName = System.IO.Path.Combine(@"Tasks", file.Substring(GlobalSettings.oldtasksFolder.Length));
        // No prefix matched, so fileName is still empty and the object is written to the given
        // path on disk instead of the archive.
        if (string.IsNullOrEmpty(fileName))
            new Polenter.Serialization.SharpSerializer(settings).Serialize(data, file);
        else
        {
            MemoryStream ms = new MemoryStream();
            new Polenter.Serialization.SharpSerializer(settings).Serialize(data, ms);

            // UpdateEntry adds the entry or replaces one with the same name, and Save writes the
            // whole archive, so each call is persisted before returning.
            zipFile.UpdateEntry(fileName, ms.ToArray());
            zipFile.Save();
        }
    }

    public void Move(string oldFile, string newFile, bool needCreate)
    {
        //NotImplementedException
        throw new NotImplementedException();
    }

    public void Delete(string file, bool isDir)
    {
    }

    public void Save(Stream s, object file)
    {
        //NotImplementedException
        throw new NotImplementedException();
    }

    public void AGDSave(GroupOrElementInfo[] data, System.IO.Stream file, IProgressStatus status)
    {
        //NotImplementedException
        throw new NotImplementedException();
    }

    public void KMLSave(string businessUnitName, string file, KML.KMLFile kml, bool rebuildExtensions, bool needRebuild)
    {
        string fileName = "";

        // Only the geofences prefix is mapped here, so every other path is saved as a plain XML
        // file on disk.
        if (file.StartsWith(GlobalSettings.oldgeoFencesFolder))
            fileName = System.IO.Path.Combine(@"Geofences", file.Substring(GlobalSettings.oldgeoFencesFolder.Length));
        if (string.IsNullOrEmpty(fileName))
            kml.ToXDocument().Save(file);
        else
        {
            MemoryStream ms = new MemoryStream();
            kml.ToXDocument().Save(ms);
            ms.Position = 0;
            // Same add-or-replace and immediate archive rewrite as in Save.
            zipFile.UpdateEntry(fileName, ms.ToArray());
            zipFile.Save();
        }
    }

    public void KMLSave(Stream s, KML.KMLFile kml, bool needRebuild)
    {
        //NotImplementedException
        throw new NotImplementedException();
    }

    public KML.KMLFile KMLLoad(Stream s)
    {
        //NotImplementedException
        throw new NotImplementedException();
    }

    public IEnumerable<string> EnumSchemes()
    {
        // Matching is case-sensitive and relies on entry names using backslashes. The query is
        // lazy and reads the archive only when enumerated.
        return zipFile.Where(e => e.FileName.StartsWith(@"Schemes\")).Select(e => e.FileName);
    }

    internal ZipStorage(NLog.ILogger logger, AutoGRAPHShell.UI.Classes.Storage.StorageHelper helper, SharpSerializerXmlSettings settings, int maxRecords, string zipFile)
    {
        this.logger = logger;
        this.helper = helper;
        this.settings = settings;
        // Entry names in the archive are decoded with code page 866.
        this.zipFile = ZipFile.Read(zipFile, new ReadOptions
        {
            Encoding = Encoding.GetEncoding(866)
        });

        this.maxRecords = maxRecords;
    }

    /// <summary>
    /// For each serial number, entries under that unit's folder are sorted by extension, ignoring
    /// case, into three kinds of record. Each match goes to add with its uncompressed size, UTC
    /// modification time and format and source type. Each kind has its own try, so a failure in one
    /// kind still lets the others be collected. The outer catch stops at the first unit that fails
    /// in any other way, for example a serial number that repeats in units, which makes result.Add
    /// throw. The dictionary gathered so far is then returned.
    /// </summary>
    public Dictionary<int, SourceInfo[]> GetSourcesInfo(AGInterfaces.IAutoGRAPHShell appShell, int[] units, string businessUnitName, AddSourceInfoDelegate add)
    {
        Dictionary<int, SourceInfo[]> result = new Dictionary<int, SourceInfo[]>();
        try
        {
            foreach (var serialNo in units)
            {
                // The trailing backslash keeps unit 12 from matching entries of unit 123, because
                // 12\ is not a prefix of 123\x.
                var prefix = serialNo.ToString() + @"\";
                var files = zipFile.Where(e => e.FileName.StartsWith(prefix)).ToArray();
                List<SourceInfo> unitInfo = new List<SourceInfo>();

                try
                {
                    foreach (var ef in files.Where(e => String.Compare(Path.GetExtension(e.FileName), GlobalSettings.xmlRebuildRecordsEx, true) == 0))
                        add(unitInfo, ef.FileName, ef.UncompressedSize, ef.LastModified.ToUniversalTime(), serialNo, BinFormatType.GUR, SourceType.BIN, appShell);
                }
                catch (Exception x)
                {
                    appShell.Logger.LogError("Extended record", x);
                }
                try
                {
                    foreach (var ef in files.Where(e => String.Compare(Path.GetExtension(e.FileName), GlobalSettings.ggfRecordsExt, true) == 0))
                        add(unitInfo, ef.FileName, ef.UncompressedSize, ef.LastModified.ToUniversalTime(), serialNo, BinFormatType.GGF, SourceType.BIN, appShell);
                }
                catch (Exception x)
                {
                    appShell.Logger.LogError("Calibrated record", x);
                }
                try
                {
                    foreach (var ef in files.Where(e => String.Compare(Path.GetExtension(e.FileName), GlobalSettings.dataProcessingMatchingResultsExt, true) == 0))
                        add(unitInfo, ef.FileName, ef.UncompressedSize, ef.LastModified.ToUniversalTime(), serialNo, BinFormatType.MatchingResults, SourceType.MATCHINGRESULTS, appShell);
                }
                catch (Exception x)
                {
                    appShell.Logger.LogError("Matching results", x);
                }
                // A unit with no matching entries still gets an empty array.
                result.Add(serialNo, unitInfo.ToArray());
            }
        }
        catch (Exception x)
        {
            appShell.Logger.LogError("GetSourcesInfo()", x);
        }

        return result;
    }

    /// <summary>
    /// Works like GetSourcesInfo but collects only route files. There is no per-kind catch, so any
    /// failure ends the loop and returns the units finished so far.
    /// </summary>
    public Dictionary<int, SourceInfo[]> GetRoutesInfo(AGInterfaces.IAutoGRAPHShell appShell, int[] units, string businessUnitName, AddSourceInfoDelegate add)
    {
        Dictionary<int, SourceInfo[]> result = new Dictionary<int, SourceInfo[]>();
        try
        {
            foreach (var serialNo in units)
            {
                var prefix = serialNo.ToString() + @"\";
                var files = zipFile.Where(e => e.FileName.StartsWith(prefix)).ToArray();
                List<SourceInfo> unitInfo = new List<SourceInfo>();

                foreach (var ex in files.Where(e => String.Compare(Path.GetExtension(e.FileName), GlobalSettings.routesV2FileExtension, true) == 0))
                    add(unitInfo, ex.FileName, ex.UncompressedSize, ex.LastModified.ToUniversalTime(), serialNo, BinFormatType.GUR, SourceType.HEADERROUTES, appShell);
                result.Add(serialNo, unitInfo.ToArray());
            }
        }
        catch (Exception x)
        {
            appShell.Logger.LogError("GetRoutesInfo()", x);
        }
        return result;
    }

    public Dictionary<AGInterfaces.ReadRecordRequest, List<BINParser.DeviceRecord>> ReadRecords(AGInterfaces.IAutoGRAPHShell appShell, ReadRecordRequest[] requests, string businessUnitName)
    {
        Dictionary<AGInterfaces.ReadRecordRequest, List<BINParser.DeviceRecord>> result = new Dictionary<AGInterfaces.ReadRecordRequest, List<BINParser.DeviceRecord>>(requests.Length);
        for (int i = 0; i < requests.Length; i++)
        {
            ReadRecordRequest req = requests[i];
            string unitFolder = req.serialNo.ToString() + @"\";
            // The entry may sit at any depth under the unit folder. Only its file name is compared
            // with the request, ignoring case, and the first match in archive order is used.
            var entry = zipFile.FirstOrDefault(e => e.FileName.StartsWith(unitFolder) && String.Compare(Path.GetFileName(e.FileName), req.fileName, StringComparison.InvariantCultureIgnoreCase) == 0);
            if (entry != null)
                using (var ms = new MemoryStream())
                {
                    entry.Extract(ms);
                    ms.Position = 0;

                    // The loader is chosen from the requested file name and reads entriesToRead
                    // records starting at entriesOffset. A request with no entry or no records is
                    // left out of the result. A later request equal to one already added makes Add
                    // throw.
                    var recs = BINParser.AbstractLoader.LoaderByFileName(req.fileName, ms, req.entriesOffset, req.entriesToRead, false, null).Items;
                    if (recs.Any())
                        result.Add(req, recs);
                }
        }
        return result;
    }
}
