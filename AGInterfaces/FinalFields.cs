using System;

namespace AGInterfaces
{
    /// <summary>
    /// Last known values of a device: its position and the times of its last data.
    /// </summary>
    [Serializable]
    public class FinalFields
    {
        public Coordinates Coords = Coordinates.Empty;
        public DateTime LastUDT;
        public DateTime LastDT;
    }
}
