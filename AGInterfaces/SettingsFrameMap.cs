using System;

namespace AGInterfaces
{
    /// <summary>
    /// What a map frame shows: its centre, width in metres and the objects drawn on it.
    /// </summary>
    [Serializable]
    public class SettingsFrameMap
    {
        public double cLat;
        public double cLng;
        public double widthMeter;
        public BorderFrameMap autoScalingBorder;
        public bool IsDrawCar;
        public bool IsDrawTrack;
        public bool IsDrawGeoFences;
        public bool IsShowDirectionTrack;
        public TrackPoint[] externalArrayTrack;
        public TrackStatusesInfo[] externalArrayTrackStatuses;
    }
}
