using System;

namespace AGInterfaces
{
    /// <summary>
    /// Values of a device computed per trip, read by expressions.
    /// </summary>
    [Serializable]
    public class TripFields
    {
    }
}
