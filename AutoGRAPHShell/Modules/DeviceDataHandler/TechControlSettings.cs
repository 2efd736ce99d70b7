using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>Settings of the tech control part: the device's inspected objects, each with its controlled parameters.</summary>
    [Serializable]
    public class TechControlSettings : BasicSettings
    {
        public InspectedObject[] InspectedObjects { get; set; }
    }
}
