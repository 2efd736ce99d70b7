using System;

namespace AGInterfaces
{
    /// <summary>
    /// The arrays the device data handler builds for one device while it computes its data
    /// (handed from one computing stage to the next along with the device's DataArrays).
    /// </summary>
    [Serializable]
    public class HandlerArrays
    {
    }
}
