using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// A condition of a task: the parameter it watches and, depending on the parameter's kind, the
    /// geofence (by name or by type) and how long it is entered or left, the sensor's state and how
    /// long it lasts, or the comparison of a numeric value.
    /// </summary>
    [Serializable]
    public class TaskConditionsSettings : TaskContainerSettings
    {
        public TaskConditionsSettings()
        {
            childList = null;
        }

        public string ParamName { get; set; }

        public bool GFByName { get; set; }

        public Guid GFGuid { get; set; }

        public int GFType { get; set; }

        public bool GFArrival { get; set; }

        public bool GFIsSwitch { get; set; }

        public int GFDuration { get; set; }

        public bool SensorIsOn { get; set; }

        public bool SensorIsSwitch { get; set; }

        public int SensorDuration { get; set; }

        public Operator NumericOperator { get; set; }

        public double NumericValue { get; set; }
    }
}
