using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler.Tasks
{
    /// <summary>
    /// How a task ends: the time it ends at and the conditions that end it.
    /// </summary>
    [Serializable]
    public class TasksEndingSettings : AGInterfaces.IAutoGRAPHSettings
    {
        public string[] Descriptions => null;

        public TimeSpan? EndingTime { get; set; }

        public TaskContainerSettings EndSettings { get; set; }
    }
}
