using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// The steps of a task: the geofences the device passes, whether they must be passed in order,
    /// and the time the body of the task may take.
    /// </summary>
    [Serializable]
    public class TasksStepsSettings : AGInterfaces.IAutoGRAPHSettings
    {
        public string[] Descriptions => null;

        public TimeSpan? BodyTime { get; set; }

        public bool StrictOrder { get; set; }

        public List<GeoFenceForTask> geoFencesList = new List<GeoFenceForTask>();
    }
}
