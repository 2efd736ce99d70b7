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
        /// <summary>Number of records collected, and of each record type (index = type + 2); null when not counted.</summary>
        public int EntriesNum;
        public int[] TypifiedEntriesNumArray;
        /// <summary>Of the entries of each kind, how many are intermediate ones.</summary>
        public int[] TypifiedIntermedEntriesNumArray;
        /// <summary>True when the times below are the device's own; the first record's time, and the first one with a position.</summary>
        public bool IsTrueTime;
        public DateTime FirstDT;
        public DateTime FirstCrdDT;
        /// <summary>The last positions before Coords with their courses; null when none are kept.</summary>
        public Coordinates[] TrailCoords;
        public double[] TrailCourse;
        /// <summary>How long the device has been moving, and whether longer than FlightTime can tell.</summary>
        public TimeSpan FlightTime;
        public bool FlightTimeGreater;
        /// <summary>The trip going on now; null when there is none.</summary>
        public TripInfo OnlineTripInfo;
    }
}
