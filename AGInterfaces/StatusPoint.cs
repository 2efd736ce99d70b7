using System;

namespace AGInterfaces
{
    /// <summary>
    /// Piece of a track during which a status held: from UTC time start to end, shown at the
    /// coordinates of the track point at index, with its caption.
    /// </summary>
    [Serializable]
    public class StatusPoint
    {
        public DateTime start;
        public DateTime end;
        public Coordinates coordinates;
        public int index;
        public string caption;
    }
}
