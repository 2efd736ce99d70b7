using System;
using System.Collections.Generic;

namespace AGInterfaces
{
    /// <summary>
    /// What the notifications module tells other modules of a rule that fired: the parameter, when and for how long,
    /// where, the device's parameters around it, its properties, and the message made for it.
    /// </summary>
    public class MonitorMessageInfo
    {
        public MonitorMessageInfo(string parameter, DateTime dtEvent, TimeSpan? duration, Coordinates point, string address,
            ParametersSnapshotResult snapshotCurrent, ParametersSnapshotResult snapshotPrevious, ParametersSnapshotResult snapshotTabular,
            Dictionary<string, object> props, string subject, string message)
        {
            Parameter = parameter;
            DTEvent = dtEvent;
            Duration = duration;
            Point = point;
            Address = address;
            SnapshotCurrent = snapshotCurrent;
            SnapshotPrevious = snapshotPrevious;
            SnapshotTabular = snapshotTabular;
            Props = props;
            Subject = subject;
            Message = message;
        }

        public string Parameter { get; }
        public DateTime DTEvent { get; }
        public TimeSpan? Duration { get; }
        public Coordinates Point { get; }
        public string Address { get; }
        public ParametersSnapshotResult SnapshotCurrent { get; }
        public ParametersSnapshotResult SnapshotPrevious { get; }
        public ParametersSnapshotResult SnapshotTabular { get; }
        public Dictionary<string, object> Props { get; }
        public string Subject { get; }
        public string Message { get; }
    }
}
