/*
 * Orders read device records into the sequence in which they should be saved: by timestamp, then
 * by a type key, then by data length, then by record index. The type key swaps the raw GPS and GPS
 * position values, so at the same timestamp a raw GPS record comes first.
 */
using BINParser;
using System.Linq;

internal static class DeviceRecordSorting
{
    /// <summary>
    /// Each record is cast to DeviceRecordLite to read its timestamp and type.
    /// </summary>
    public static System.Linq.IOrderedEnumerable<BINParser.DeviceRecord> OrderRecords(this System.Collections.Generic.IEnumerable<DeviceRecord> query)
    {
        // В порядке, в котором следует сохранять считанные записи
        return query.OrderBy(r => ((DeviceRecordLite)r).DT)
                    .ThenBy(r => GetSortKeyForRecordType(((DeviceRecordLite)r).TypeId))
                    .ThenBy(r => r.Data.Length)
                    .ThenBy(r => (int)r.Index);
    }

    public static int GetSortKeyForRecordType(RecordType recType)
    {
        switch (recType)
        {
            // GpsPosition    = 39,
            // RawGPS         = 41,
            //
            // порядок следующих записей:
            //      RawGPS
            //      GpsPosition
            case RecordType.GpsPosition: return (int)RecordType.RawGPS;
            case RecordType.RawGPS: return (int)RecordType.GpsPosition;

            // All other types sort by their own enum value.
            default: return (int)recType;
        }
    }
}
