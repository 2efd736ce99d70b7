using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler.Tasks
{
    /// <summary>
    /// How a task begins: the time it begins at and the conditions that start it.
    /// </summary>
    [Serializable]
    public class TasksBeginningSettings : AGInterfaces.IAutoGRAPHSettings
    {
        public string[] Descriptions => null;

        public TimeSpan? BeginningTime { get; set; }

        public TaskContainerSettings BeginSettings { get; set; }
    }
}
