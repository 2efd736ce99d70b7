/*
 * Sorts parsed device records into per-serial, per-week binary files. ResortBinaries parses one
 * uploaded buffer and ResortBinariesAll parses every .bin file in a folder. Both split records by
 * ValidRecord, group valid ones by FnDate's Monday key and write invalid ones to one ".invalid"
 * file per serial. Which MergeMonth overload writes a group depends on the argument's static type:
 * a sequence is merged with the existing file, an array replaces the file, and an IList is
 * appended.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using BINParser;
using AGInterfaces;
using RennoNo.UI.Module;

internal class BinaryResorter : IDataSortHandler
{
    /// <summary>
    /// Pads the serial to at least six digits, e.g. 42 becomes "000042".
    /// </summary>
    private const string SerialNumberFormat = "000000";
    private static readonly DateTime ValidFrom = new DateTime(2005, 1, 1);
    private const string InvalidSuffix = ".invalid";
    /// <summary>
    /// Offsets that move any date back to its week's Monday, e.g. Thursday gets -3. FnDate indexes
    /// this by DayOfWeek, so all seven days must stay present.
    /// </summary>
    private static readonly Dictionary<DayOfWeek, int> DatasifterWeekConstants = 
        new Dictionary<DayOfWeek, int>
        {
            { DayOfWeek.Monday, 0 },
            { DayOfWeek.Tuesday, -1 },
            { DayOfWeek.Wednesday, -2 },
            { DayOfWeek.Thursday, -3 },
            { DayOfWeek.Friday, -4 },
            { DayOfWeek.Saturday, -5 },
            { DayOfWeek.Sunday, -6 },
        };

    public event DSHDeleteFileDelegate OnDeleteFileDelegate;
    public event DSHReadWriteFileDelegate OnReadWriteFileDelegate;
    public IAutoGRAPHShell Shell { get; set; }

    /// <summary>
    /// Read on every rewrite by the array overload of MergeMonth. Because the field is volatile, a
    /// change made on another thread reaches a sort that is already running.
    /// </summary>
    public bool SkipCompression
    {
        get { return m_SkipCompression; }
        set { m_SkipCompression = value; }
    }

    private volatile bool m_SkipCompression;
    private readonly string m_LiteSubfolder;
    private readonly IFileCompressor m_FileCompressor;

    public BinaryResorter(string liteSubfolder, IFileCompressor fileCompressor)
    {
        if (fileCompressor == null)
            throw new ArgumentNullException(nameof(fileCompressor));

        m_LiteSubfolder = liteSubfolder;
        m_FileCompressor = fileCompressor;
    }

    /// <summary>
    /// Keeps the file name but moves it into the lite subfolder beside it, creating that folder if
    /// needed.
    /// </summary>
    public string FixFilePath(string serverDataFolder)
    {
        var fileDir = Path.Combine(Path.GetDirectoryName(serverDataFolder), m_LiteSubfolder);
        var file = Path.GetFileName(serverDataFolder);
        if (!Directory.Exists(fileDir))
            Directory.CreateDirectory(fileDir);
        return Path.Combine(fileDir, file);
    }

    public string FixDirectoryPath(string serverDataFolder)
    {
        var dir = Path.Combine(serverDataFolder, m_LiteSubfolder);
        if (!Directory.Exists(dir))
            Directory.CreateDirectory(dir);
        return dir;
    }

    public void ResortBinaries(int deviceSerialNumber, string serverDataFolder, string loadedFile, byte[] loadedData)
    {
        if (loadedData == null)
            return;
        // The loader is chosen from loadedFile's name, so that name must carry the right extension
        // even though the bytes come from loadedData.
        var newRecords = AbstractLoader.LoaderByFileName(loadedFile, new MemoryStream(loadedData), false, null).Items;
        if (!newRecords.Any())
            return;

        OnReadWriteFileDelegate?.Invoke(deviceSerialNumber, DSHFileOperation.Sort, loadedFile, newRecords.Count, loadedData.Length);
        
        // A ".bin" extension in any letter case keeps ".bin" output and assumes 16-byte records;
        // anything else writes ".lite" with 12. recordLength only sizes the buffer and converts
        // bytes written into a reported record count.
        bool monthly = Path.GetExtension(loadedFile).ToLower() == ".bin";
        var recordLength = monthly ? 16 : 12;

        foreach(var valid in newRecords.GroupBy(x => ValidRecord(x)))
        {
            if (valid.Key == true)
            {
                foreach (var month in valid.GroupBy(x => FnDate(x.DT)))
                {
                    string tempfile = Path.Combine(serverDataFolder, deviceSerialNumber.ToString(SerialNumberFormat) +
                        '-' + month.Key + (monthly ? ".bin" : ".lite"));

                    // An IGrouping binds to the IEnumerable overload, which merges with records
                    // already on disk, so the reported count includes them.
                    var fileWriteSize = MergeMonth(tempfile, month, recordLength);
                    OnReadWriteFileDelegate?.Invoke(deviceSerialNumber, DSHFileOperation.FileSave, tempfile,
                        fileWriteSize / recordLength, fileWriteSize);
                }
            }
            else
            {
                // Yields names like "000042-.bin.invalid" with no week key, so every invalid
                // record of a serial shares one file.
                string tempfile = Path.Combine(serverDataFolder, deviceSerialNumber.ToString(SerialNumberFormat) +
                    '-' + (monthly ? ".bin" : ".lite") + BinaryResorter.InvalidSuffix);

                // The cast selects the IList overload, which appends without reading or sorting
                // the file.
                var fileWriteSize = MergeMonth(tempfile, (IList<DeviceRecord>)valid.ToArray(), recordLength);
                OnReadWriteFileDelegate?.Invoke(deviceSerialNumber, DSHFileOperation.FileSave, tempfile,
                    fileWriteSize / recordLength, fileWriteSize);
            }
        }
    }

    public void ResortBinariesAll(int serial, string serverDataFolder, string oldBinDataFolder, string loaderFile)
    {
        // Records from all files are ordered once. GroupBy keeps that order, so each week's array
        // is already sorted.
        var dt = DeviceRecordSorting.OrderRecords(Directory.EnumerateFiles(oldBinDataFolder, "*.bin")
            .SelectMany(x =>
            {
                var items = AbstractLoader.LoaderByFileName(x, false).Items;
                OnReadWriteFileDelegate?.Invoke(serial, DSHFileOperation.Sort, x, items.Count, 0);
                return items;
            })).ToArray();
        
        if (!dt.Any())
            return;

        bool monthly = Path.GetExtension(loaderFile).ToLower() == ".bin";
        var recordLength = monthly ? 16 : 12;

        foreach (var valid in dt.GroupBy(x => ValidRecord(x)))
        {
            if (valid.Key == true)
            {
                foreach (var month in valid.GroupBy(x => FnDate(x.DT)))
                {
                    string tempfile = Path.Combine(serverDataFolder, serial.ToString(SerialNumberFormat) +
                        '-' + month.Key + (monthly ? ".bin" : ".lite"));

                    // An array binds to the overload that recreates the file, so an existing week
                    // file is replaced, not merged.
                    var fileWriteSize = MergeMonth(tempfile, month.ToArray(), recordLength);
                    OnReadWriteFileDelegate?.Invoke(serial, DSHFileOperation.FileSave, tempfile,
                        month.Count(), fileWriteSize);
                }
            }
            else
            {
                string tempfile = Path.Combine(serverDataFolder, serial.ToString(SerialNumberFormat) +
                    '-' + (monthly ? ".bin" : ".lite") + BinaryResorter.InvalidSuffix);

                // Unlike ResortBinaries, this array overwrites the invalid file, and the file may
                // be compressed.
                var fileWriteSize = MergeMonth(tempfile, valid.ToArray(), recordLength);
                OnReadWriteFileDelegate?.Invoke(serial, DSHFileOperation.FileSave, tempfile,
                    valid.Count(), fileWriteSize);
            }
        }
    }

    private int MergeMonth(string fullMonthPath, IEnumerable<DeviceRecord> newRecords, int recordLength)
    {
        // Existing records come first in the sequence, and OrderRecords then settles the final
        // order of old and new records.
        var existingData = File.Exists(fullMonthPath) ?
            AbstractLoader.LoaderByFileName(fullMonthPath, false).Items.Concat(newRecords) :
            newRecords;

        var sortedRecords = DeviceRecordSorting.OrderRecords(existingData).ToArray();

        return MergeMonth(fullMonthPath, sortedRecords, recordLength);
    }

    private int MergeMonth(string fullMonthPath, DeviceRecord[] sortedRecords, int recordLength)
    { 
        using (var s = new MemoryStream(sortedRecords.Length * recordLength))
        {
            for (var i = 0; i < sortedRecords.Length; i++)
            {
                sortedRecords[i].WriteEntireRecord(s);
            }
            Trace.WriteLine("File: " + fullMonthPath + " has DataLength of: " + s.Length, GetType().Name);

            // FileMode.Create truncates any previous content. The returned value is the byte count
            // of the new content.
            using (var fs = new FileStream(fullMonthPath, FileMode.Create))

            {
                // Compression is requested on the still-empty stream. Failures are only logged, so
                // the write still happens.
                if (!SkipCompression) 
                    this.CompressFile(fs);

                using (var bw = new BinaryWriter(fs))
                {
                    bw.Write(s.ToArray());
                }
            }

            return (int)s.Length;
        }
    }

    /// <summary>
    /// Appends after any earlier contents, creating the file if it is absent. Old data is neither
    /// re-read nor re-sorted, and no compression is applied.
    /// </summary>
    private int MergeMonth(string fullMonthPath, IList<DeviceRecord> sortedRecords, int recordLength)
    {
        using (MemoryStream s = new MemoryStream(sortedRecords.Count * recordLength))
        {
            int i = sortedRecords.Count;
            if (i > 0)
            {
                foreach (var record in sortedRecords)
                {
                    record.WriteEntireRecord(s);
                }
            }
            Trace.WriteLine("File: " + fullMonthPath + " has DataLength of: " + s.Length, GetType().Name);

            using (var fs = new FileStream(fullMonthPath, FileMode.Append, FileAccess.Write))

            {
                using (var bw = new BinaryWriter(fs))
                {
                    bw.Write(s.ToArray());
                }
            }
            return (int)s.Length;
        }
    }

    private void CompressFile(FileStream fs)
    {
        try
        {
            var res = m_FileCompressor.Compress(fs, FileCompressionType.Lznt1);

            // A non-zero code and any exception are logged and swallowed. With no Shell set,
            // nothing is logged.
            if (res != 0)
                this.Shell?.Logger.LogError($"Error in Compression: {res.ToString()}");
        }
        catch (Exception e)
        {
            this.Shell?.Logger.LogError("Compression error: " + e.Message, e);
        }
    }

    /// <summary>
    /// A bad CRC always rejects a record. A record whose time is flagged invalid is still accepted,
    /// so only times flagged valid are range-checked.
    /// </summary>
    private static bool ValidRecord(DeviceRecord dt) 
        => dt.CRCValid && (!dt.TimeValid || ValidDate(dt.DT));

    /// <summary>
    /// Both bounds are exclusive. The upper bound is one year after today's local date, evaluated
    /// at each call.
    /// </summary>
    private static bool ValidDate(DateTime dt)
        => (DateTime.Compare(dt, BinaryResorter.ValidFrom) > 0) &&
            (DateTime.Compare(dt, DateTime.Now.Date.AddYears(1)) < 0);

    /// <summary>
    /// Example: a Thursday timestamp moves back 3 days and is formatted as that Monday in yyyyMMdd,
    /// which drops the time of day.
    /// </summary>
    private static string FnDate(DateTime dt) 
        => dt.AddDays(BinaryResorter.DatasifterWeekConstants[dt.DayOfWeek]).ToString("yyyyMMdd");
}
