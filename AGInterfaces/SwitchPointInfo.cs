using System;

namespace AGInterfaces
{
    /// <summary>
    /// A point where a watched value crossed a rule's condition: when, the value before and after, where, and the
    /// device's parameters around it.
    /// </summary>
    public class SwitchPointInfo
    {
        public SwitchPointInfo(int index, DateTime dtEvent, object valuePrev, object value, Coordinates point, string address,
            ParametersSnapshotResult snapshotCurrent, ParametersSnapshotResult snapshotPrevious, ParametersSnapshotResult snapshotFinal,
            ParametersSnapshotResult snapshotTabular, SwitchPointType pointType, TimeSpan? duration)
        {
            Index = index;
            DTEvent = dtEvent;
            DTCheck = DateTime.UtcNow;
            ValuePrev = valuePrev;
            Value = value;
            Point = point;
            Address = address;
            SnapshotCurrent = snapshotCurrent;
            SnapshotPrevious = snapshotPrevious;
            SnapshotFinal = snapshotFinal;
            SnapshotTabular = snapshotTabular;
            PointType = pointType;
            Duration = duration;
        }

        /// <summary>Index of the point in the data checked.</summary>
        public int Index { get; set; }

        /// <summary>When the value crossed the condition.</summary>
        public DateTime DTEvent { get; }

        /// <summary>When the crossing was found.</summary>
        public DateTime DTCheck { get; }

        public object ValuePrev { get; }

        public object Value { get; }

        public Coordinates Point { get; }

        public string Address { get; }

        /// <summary>The parameters at the point.</summary>
        public ParametersSnapshotResult SnapshotCurrent { get; }

        /// <summary>The parameters just before the point.</summary>
        public ParametersSnapshotResult SnapshotPrevious { get; }

        /// <summary>The latest (final) parameters.</summary>
        public ParametersSnapshotResult SnapshotFinal { get; }

        /// <summary>The parameters of the latest record of the tabular data.</summary>
        public ParametersSnapshotResult SnapshotTabular { get; }

        public SwitchPointType PointType { get; }

        /// <summary>How long the value stayed in (Up) or out of (Down) the condition; null while unknown.</summary>
        public TimeSpan? Duration { get; set; }
    }
}
