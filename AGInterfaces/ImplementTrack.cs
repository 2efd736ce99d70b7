using System;

namespace AGInterfaces
{
    /// <summary>
    /// The track of an implement (a slave source) joined to a device, handed to the device's trip
    /// computing so that trips can take the implement into account.
    /// </summary>
    [Serializable]
    public class ImplementTrack
    {
    }
}
