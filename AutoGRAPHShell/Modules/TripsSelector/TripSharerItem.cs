using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.TripsSelector
{
    /// <summary>One setting of a trip sharer (a row of its settings grid): whose data it is checked on.</summary>
    [Serializable]
    public abstract class TripSharerItem
    {
        public TripJoinTo joinTo { get; set; }
    }

    /// <summary>Splits at a date and time (the end of the day when includeEnd).</summary>
    [Serializable]
    public class TripSharerByDateTime : TripSharerItem
    {
        public DateTime dateTime { get; set; } = DateTime.Today;
        public bool includeEnd { get; set; }
    }

    /// <summary>Splits at the start of a day of the year (month 1 to 12, day of the month).</summary>
    [Serializable]
    public class TripSharerByDayOfYear : TripSharerItem
    {
        public int month { get; set; } = 1;
        public int day { get; set; } = 1;
    }

    /// <summary>Splits at the start of a day of the month.</summary>
    [Serializable]
    public class TripSharerByDayOfMonth : TripSharerItem
    {
        public int day { get; set; } = 1;
    }

    /// <summary>Splits at the start of a day of the week.</summary>
    [Serializable]
    public class TripSharerByDayOfWeek : TripSharerItem
    {
        public DayOfWeek dayOfWeek { get; set; } = DayOfWeek.Monday;
    }

    /// <summary>Splits at a time of day (the record at the time goes to the ending trip when includeEnd).</summary>
    [Serializable]
    public class TripSharerByTimeOfDay : TripSharerItem
    {
        public DateTime time { get; set; } = DateTime.Today;
        public bool includeEnd { get; set; }
    }

    /// <summary>Splits where a parameter's value meets the condition (a sensor, counter, event or status).</summary>
    [Serializable]
    public class TripSharerByCondition : TripSharerItem
    {
        public string paramName { get; set; }
        public Operator condition { get; set; }
        public double value { get; set; }
    }

    /// <summary>Splits where the device passes the geofence as the condition says.</summary>
    [Serializable]
    public class TripSharerByGeoFence : TripSharerItem
    {
        public Guid gfNode { get; set; }
        public GFShareCondition condition { get; set; }
    }

    /// <summary>Splits by the processed areas the device works (trips with no implement left out when emptyImplFiltr).</summary>
    [Serializable]
    public class TripSharerByAreas : TripSharerItem
    {
        public bool emptyImplFiltr { get; set; }
    }
}
