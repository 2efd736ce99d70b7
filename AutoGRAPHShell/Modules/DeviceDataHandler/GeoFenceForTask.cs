using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// One geofence step of a task: the geofence (chosen from the scheme's structures), whether the
    /// step is inverted (being outside the geofence), whether it finishes the task, and the idle time
    /// range the device must spend there.
    /// </summary>
    [Serializable]
    public class GeoFenceForTask
    {
        public Guid Title { get; set; }

        public bool Invert { get; set; }

        public bool IsFinish { get; set; }

        public TimeSpan? TimeFrom { get; set; }

        public TimeSpan? TimeTo { get; set; }
    }
}
