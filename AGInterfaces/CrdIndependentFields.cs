using System;

namespace AGInterfaces
{
    /// <summary>
    /// Values of a device that depend on neither its coordinates nor its tasks, filled by the data handler (SetCrdsValues/SetTabularValues) and read by expressions.
    /// </summary>
    [Serializable]
    public class CrdIndependentFields
    {
    }
}
