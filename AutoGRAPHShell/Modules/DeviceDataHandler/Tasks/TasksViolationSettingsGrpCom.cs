using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.Modules.DeviceDataHandler.Tasks
{
    /// <summary>
    /// The violations a task watches for (group common settings of a task switch).
    /// </summary>
    [Serializable]
    public class TasksViolationSettingsGrpCom : AGInterfaces.IAutoGRAPHSettings
    {
        public string[] Descriptions => null;

        public List<TaskViolationSettings> ViolationSettings { get; set; } = new List<TaskViolationSettings>();
    }
}
