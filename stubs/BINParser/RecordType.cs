// Plain stand-in for the maker's BINParser: the kinds of record a device data file holds.
namespace BINParser
{
    public enum RecordType
    {
        All,
        WithLLS_v18_Div300,
        WithLLS_v18_Div300_AdcOnly,
        SpecializedForAnalogsLogs,
        SpecializedForAnalogsLog_v17,
        WithSensors_v16,
        WithDisc4_v16,
        WithTemp_v16,
        WithBell_v16,
        CanSync,
        GpsPosition = 39,
        RawGPS = 41
    }
}
