using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// A part of a task's condition tree: how it joins the parts before it and, for a group, its parts
    /// (a condition itself is a TaskConditionsSettings).
    /// </summary>
    [Serializable]
    public class TaskContainerSettings
    {
        public Operators Operator { get; set; }

        public List<TaskContainerSettings> childList { get; set; } = new List<TaskContainerSettings>();
    }
}
