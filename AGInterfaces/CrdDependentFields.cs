using System;

namespace AGInterfaces
{
    /// <summary>
    /// Values of a device summed over its coordinates, read by expressions.
    /// </summary>
    [Serializable]
    public class CrdDependentFields
    {
    }
}
