using System;

namespace AGInterfaces
{
    /// <summary>
    /// Point of a track: universal time, position and speed.
    /// </summary>
    [Serializable]
    public class TrackPoint
    {
        public DateTime udt;
        public Coordinates coordinates;
        public double speed;
        public int implements;
        public TrackPointAttrs attrs;
    }
}
