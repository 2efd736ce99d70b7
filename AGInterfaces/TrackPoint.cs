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
        /// <summary>Distance run from the start of the trip to this point.</summary>
        public double run;
        public int implements;
        public TrackPointAttrs attrs;
        /// <summary>The colour and the cursor image the vehicle is drawn with at this point.</summary>
        public System.Drawing.Color cursorColor;
        public int cursorImgs;
        /// <summary>The colour the track is drawn with from this point on.</summary>
        public System.Drawing.Color trackColor;
    }
}
