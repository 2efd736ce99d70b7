using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Settings of the working time control part of the common group: whether tasks are controlled, whether driving
    /// longer than the maximum (with the minimum park that ends a drive) is caught, and whether a rest longer than the
    /// maximum is.
    /// </summary>
    [Serializable]
    public class WorkingTimeControlSettings : BasicSettings
    {
        public bool TaskControlEnabled { get; set; }

        public bool OvertimeControlEnabled { get; set; }

        public decimal MaximumDrivingTime { get; set; }

        public decimal MinimumParkTime { get; set; }

        public bool IdletimeControlEnabled { get; set; }

        public decimal MaximumRestTime { get; set; }
    }
}
