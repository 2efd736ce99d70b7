/*
 * Holds the report period, a start point and the file pieces loaded for a notification, as plain
 * settable properties.
 */
using System;

namespace AutoGRAPHMonitor {
    public class NotifyInfoRaw {
        private DateTime  _SD, _ED, _StartPoint;
        private NotifyInfoRawFile[] _Files;

        public DateTime ReportStartDate {
            get => _SD;
            set => _SD = value;
        }
        public DateTime ReportEndDate {
            get => _ED;
            set => _ED = value;
        }
        public DateTime StartPoint {
            get => _StartPoint;
            set => _StartPoint = value;
        }
        public NotifyInfoRawFile[] Files {
            get => _Files;
            set => _Files = value;
        }

        public NotifyInfoRaw() {}
        /// <summary>
        /// Copies the period bounds from the ReportTimeSpan. Files defaults to null, not an empty
        /// array, so readers must check for null.
        /// </summary>
        public NotifyInfoRaw(AGInterfaces.ReportTimeSpan rts, DateTime startPoint, NotifyInfoRawFile[] files = null) {
            ReportStartDate = rts.startDateTime;
            ReportEndDate = rts.endDateTime;
            StartPoint = startPoint;
            Files = files;
        }
    }
}
