using System;

namespace AGInterfaces
{
    /// <summary>
    /// The range of an additional value of a device parameter (its state or error value) in the
    /// latest data: a selector shows the value as a progress bar when min is below max.
    /// </summary>
    [Serializable]
    public class DevPrmAddStatusInfo
    {
        public double min;
        public double max;
    }
}
