using System;

namespace AGInterfaces
{
    /// <summary>
    /// Time span of a trip together with the time zone of its device. initDateTime is the start
    /// a player counts its offset from.
    /// </summary>
    [Serializable]
    public class ReportTimeSpanAndZone
    {
        public ReportTimeSpan span;
        public TimeZoneInfo zone;
        public DateTime initDateTime;

        /// <summary>
        /// The spans without a trip, without data and of parking within span, each sorted by start
        /// (null where not known); the player looks up the moment it plays in them.
        /// </summary>
        public ReportTimeSpan[] noTripSpans;
        public ReportTimeSpan[] blindSpans;
        public ReportTimeSpan[] parkSpans;

        /// <summary>
        /// The zone is taken from the calculated arrays; without them it stays null.
        /// </summary>
        public ReportTimeSpanAndZone(DateTime startDateTime, DateTime endDateTime, DataArrays arrays)
        {
            span = new ReportTimeSpan(startDateTime, endDateTime);
            initDateTime = startDateTime;
            zone = arrays?.computeInfo?.initInfo?.timeZoneInfo;
        }
    }
}
