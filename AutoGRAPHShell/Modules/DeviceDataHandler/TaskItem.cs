using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// One task of a device: its caption, how it begins, its steps (geofences), how it ends and the
    /// violations it watches for.
    /// </summary>
    [Serializable]
    public class TaskItem
    {
        public Guid TaskGuid { get; set; } = Guid.NewGuid();

        public AGInterfaces.StoreMultiCaption description;

        public TimeSpan? BeginningTime { get; set; }

        public TaskContainerSettings BeginSettings { get; set; }

        public TimeSpan? EndingTime { get; set; }

        public TaskContainerSettings EndSettings { get; set; }

        public TimeSpan? BodyTime { get; set; }

        public bool StrictOrder { get; set; }

        public List<GeoFenceForTask> geoFencesList = new List<GeoFenceForTask>();

        public List<TaskViolationSettings> ViolationSettings { get; set; } = new List<TaskViolationSettings>();
    }
}
