using System;

namespace AGInterfaces
{
    /// <summary>
    /// A time span together with the kind of span and the time zone it was taken in.
    /// </summary>
    [Serializable]
    public class ReportTimeSpanAndType
    {
        public ReportTimeSpanType type;
        public ReportTimeSpan span;
        public TimeZoneInfo zone;

        public ReportTimeSpanAndType(ReportTimeSpanType type, ReportTimeSpan span, TimeZoneInfo zone)
        {
            this.type = type;
            this.span = span;
            this.zone = zone;
        }
    }
}
