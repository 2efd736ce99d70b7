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
        /// <summary>Time of the last data that held a position.</summary>
        public DateTime LastCrdDT;
        /// <summary>True when Coords is a real position the device reported.</summary>
        public bool IsTrueCoords;
        /// <summary>Course in degrees at the last position; below 0 when unknown.</summary>
        public double Course = -1;
        /// <summary>Speed at the last position; below 0 when unknown.</summary>
        public double Speed = -1;
        /// <summary>How long the device has been parked.</summary>
        public TimeSpan ParkTime;
        /// <summary>True when the park lasts longer than ParkTime can tell.</summary>
        public bool ParkTimeGreater;
        /// <summary>How long the device has been tracked (since its first record), and tracked with coordinates.</summary>
        public TimeSpan TrackingTime;
        public TimeSpan CrdTrackingTime;
    }
}
