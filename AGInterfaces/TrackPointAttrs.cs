using System;

namespace AGInterfaces
{
    /// <summary>
    /// Marks of a track point; Break means the track is broken after the point.
    /// </summary>
    [Flags]
    public enum TrackPointAttrs
    {
        None = 0,
        Break = 1
    }
}
