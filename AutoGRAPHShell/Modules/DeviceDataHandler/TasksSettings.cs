using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// The tasks set for one device.
    /// </summary>
    [Serializable]
    public class TasksSettings : AGInterfaces.IAutoGRAPHSettings
    {
        public string[] Descriptions => null;

        public List<TaskItem> TasksList { get; set; } = new List<TaskItem>();
    }
}
