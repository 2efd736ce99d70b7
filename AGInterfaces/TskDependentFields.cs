using System;

namespace AGInterfaces
{
    /// <summary>
    /// Values of a device that depend on its tasks, read by expressions.
    /// </summary>
    [Serializable]
    public class TskDependentFields
    {
    }
}
