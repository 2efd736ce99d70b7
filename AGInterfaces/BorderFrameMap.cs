using System;

namespace AGInterfaces
{
    /// <summary>
    /// The bounds (south-west and north-east corners, in degrees) a map frame is scaled to show whole.
    /// </summary>
    [Serializable]
    public class BorderFrameMap
    {
        public double minLat;
        public double minLng;
        public double maxLat;
        public double maxLng;

        public BorderFrameMap(double minLat, double minLng, double maxLat, double maxLng)
        {
            this.minLat = minLat;
            this.minLng = minLng;
            this.maxLat = maxLat;
            this.maxLng = maxLng;
        }
    }
}
