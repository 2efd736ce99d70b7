// Plain stand-in for the maker's BINParser: reads the records of a device data file. The devices'
// file formats are not rebuilt here, so a loader recognises no record and its Items stay empty;
// a missing file still fails as a missing file.
using System;
using System.Collections.Generic;
using System.IO;

namespace BINParser
{
    public abstract class AbstractLoader
    {
        protected AbstractLoader(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; }

        public List<DeviceRecord> Items { get; } = new List<DeviceRecord>();

        private sealed class UnknownFormatLoader : AbstractLoader
        {
            public UnknownFormatLoader(string fileName) : base(fileName)
            {
            }
        }

        public static AbstractLoader LoaderByFileName(string fileName, bool sort)
        {
            return LoaderByFileName(fileName, 0, int.MaxValue);
        }

        public static AbstractLoader LoaderByFileName(string fileName, int entriesOffset, int entriesToRead)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException("Device data file not found.", fileName);
            return new UnknownFormatLoader(fileName);
        }

        public static AbstractLoader LoaderByFileName(string fileName, Stream stream, bool sort, IDataSortHandler sortHandler)
        {
            return LoaderByFileName(fileName, stream, 0, int.MaxValue, sort, sortHandler);
        }

        public static AbstractLoader LoaderByFileName(string fileName, Stream stream, int entriesOffset, int entriesToRead, bool sort, IDataSortHandler sortHandler)
        {
            if (stream == null)
                throw new ArgumentNullException(nameof(stream));
            return new UnknownFormatLoader(fileName);
        }

        public static DraftItems GetDraftItems(string fileName)
        {
            if (!File.Exists(fileName))
                throw new FileNotFoundException("Device data file not found.", fileName);
            return new DraftItems();
        }

        /// <summary>
        /// The records of the device's data files (files named after the device number) in the folders, of the
        /// type (all for RecordType.All), taken between the two times.
        /// </summary>
        public static IEnumerable<DeviceRecord> ReadFiles(string[] folders, int deviceNumber, RecordType type, DateTime from, DateTime to)
        {
            foreach (string folder in folders)
            {
                if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                    continue;
                foreach (string file in Directory.GetFiles(folder, deviceNumber + "*"))
                    foreach (DeviceRecord record in LoaderByFileName(file, 0, int.MaxValue).Items)
                        if ((type == RecordType.All || record.TypeId == type) && record.DT >= from && record.DT <= to)
                            yield return record;
            }
        }
    }
}
