using System;

namespace AGInterfaces
{
    /// <summary>
    /// Piece of a track during which a status held: from index start to index end.
    /// </summary>
    [Serializable]
    public class StatusPoint
    {
        public int start;
        public int end;
    }
}
