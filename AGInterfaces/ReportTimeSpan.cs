using System;

namespace AGInterfaces
{
    /// <summary>
    /// Period of time from startDateTime to endDateTime.
    /// </summary>
    [Serializable]
    public class ReportTimeSpan
    {
        /// <summary>
        /// The whole time axis, from DateTime.MinValue to DateTime.MaxValue. A new object each
        /// time, so callers may change it.
        /// </summary>
        public static ReportTimeSpan Empty => new ReportTimeSpan(DateTime.MinValue, DateTime.MaxValue);

        public DateTime startDateTime;
        public DateTime endDateTime;

        public ReportTimeSpan()
        {
        }

        public ReportTimeSpan(DateTime startDateTime, DateTime endDateTime)
        {
            this.startDateTime = startDateTime;
            this.endDateTime = endDateTime;
        }
    }
}
