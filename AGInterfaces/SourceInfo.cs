using System;

namespace AGInterfaces
{
    /// <summary>
    /// A source of data of a device: where it is kept (data base module, file) and its kind and
    /// format.
    /// </summary>
    [Serializable]
    public class SourceInfo
    {
        public Guid GUID;
        public Guid dataBaseGuid;
        public SourceType sourceType;
        public BinFormatType binFormatType;
        public DateTime dateTime;
        public string fileName;
        public string fullFileName;
        public string path;
        public DateTime fileWriteDateTime;
        public long fileLength;
        /// <summary>The source's length under the name the trips selector checks for data.</summary>
        public long length => fileLength;
        public int filesCount;
        public Guid[] areaGuidsArray;
        /// <summary>The final values (last position, ...) of each device of the source as the map last took them, by device; null when none were taken.</summary>
        public System.Collections.Generic.Dictionary<Guid, OnlineInfo> mapStatistics;

        /// <summary>
        /// A position found in the previous source still means the same place in the new one: both
        /// are known and name the same device, data base, kind, start and file (the file may have
        /// grown since).
        /// </summary>
        public static bool CanRestorePosition(SourceInfo previous, SourceInfo current)
        {
            return previous != null && current != null
                && previous.GUID == current.GUID
                && previous.dataBaseGuid == current.dataBaseGuid
                && previous.sourceType == current.sourceType
                && previous.dateTime == current.dateTime
                && string.Equals(previous.fileName, current.fileName, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Same source: same device, data base, kind, format, file and start, and the file not
        /// changed since (length and write time). Null is never the same source.
        /// </summary>
        /// <summary>The source's identity (its GUID).</summary>
        public Guid ID => GUID;

        /// <summary>Whether this is the source of that time, kind and format.</summary>
        public bool Equals(DateTime dateTime, SourceType sourceType, BinFormatType binFormatType)
        {
            return this.dateTime == dateTime && this.sourceType == sourceType && this.binFormatType == binFormatType;
        }

        public bool SourceEquals(SourceInfo other)
        {
            return other != null
                && GUID == other.GUID
                && dataBaseGuid == other.dataBaseGuid
                && sourceType == other.sourceType
                && binFormatType == other.binFormatType
                && dateTime == other.dateTime
                && string.Equals(fileName, other.fileName, StringComparison.OrdinalIgnoreCase)
                && fileLength == other.fileLength
                && fileWriteDateTime == other.fileWriteDateTime;
        }
    }
}
