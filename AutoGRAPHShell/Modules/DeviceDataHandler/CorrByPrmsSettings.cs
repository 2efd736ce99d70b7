using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Common settings of a device group for correcting its work by parameters: the condition under
    /// which the track is aligned and the one under which movement is registered.
    /// </summary>
    [Serializable]
    public class CorrByPrmsSettings : IAutoGRAPHSettings
    {
        public ConditionProps alineTrack { get; set; }

        public ConditionProps registerMovement { get; set; }

        public string[] Descriptions => null;
    }
}
