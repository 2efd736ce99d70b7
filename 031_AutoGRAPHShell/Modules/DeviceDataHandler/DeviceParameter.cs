using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// A parameter computed from a device's data: the group it lies in (null at the top), the list it
    /// belongs to and the type of its values.
    /// </summary>
    [Serializable]
    public class DeviceParameter : DeviceParametersGroup
    {
        public string groupName { get; set; }

        public DevPrmsType list { get; set; }

        public ReturnType returnType { get; set; }
    }
}
