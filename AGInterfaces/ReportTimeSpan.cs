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

        /// <summary>
        /// Two periods are equal when both ends are; the callers compare with Empty and with the
        /// previous period this way.
        /// </summary>
        public static bool operator ==(ReportTimeSpan left, ReportTimeSpan right)
        {
            if (ReferenceEquals(left, right))
                return true;
            if (left is null || right is null)
                return false;
            return left.startDateTime == right.startDateTime && left.endDateTime == right.endDateTime;
        }

        public static bool operator !=(ReportTimeSpan left, ReportTimeSpan right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return this == obj as ReportTimeSpan;
        }

        public override int GetHashCode()
        {
            return startDateTime.GetHashCode() ^ endDateTime.GetHashCode();
        }
    }
}
