using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>A violation of a task: its caption and message, whether it ends the task, and its conditions.</summary>
    [Serializable]
    public class TaskViolationSettings
    {
        public string ViolationCaption { get; set; }

        public string ViolationMessage { get; set; }

        public bool BreakTaskOnViolation { get; set; }

        public TaskContainerSettings ConditionsList { get; set; }
    }
}
