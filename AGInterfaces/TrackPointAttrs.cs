using System;

namespace AGInterfaces
{
    /// <summary>
    /// Marks of a track point; Break means the track is broken after the point, RMC_VALID that the
    /// receiver reported a valid fix, Untransferred that the point has not reached the server yet.
    /// </summary>
    [Flags]
    public enum TrackPointAttrs
    {
        None = 0,
        Break = 1,
        RMC_VALID = 2,
        Untransferred = 4
    }
}
