using System;

namespace AGInterfaces.Classes
{
    /// <summary>
    /// How tracks are drawn into exported reports: the map, the track picture and the status
    /// pictures with their level (the ground width a status picture shows).
    /// </summary>
    [Serializable]
    public class ExportTrackSettings
    {
        /// <summary>
        /// Ground width shown per 100 pixels of a status picture, in meters, for each level.
        /// </summary>
        public static readonly int[] levels =
        {
            5, 10, 20, 50, 100, 200, 500, 1000, 2000, 5000, 10000, 20000, 50000, 100000,
            200000, 500000, 1000000, 2000000, 5000000
        };

        public string MapFileName { get; set; }
        public bool ShowDirectionTrack { get; set; } = true;
        public bool DrawGeoFences { get; set; }
        public bool NeedMaps { get; set; }
        public int TrackPictureWidth { get; set; } = 800;
        public int TrackPictureHeight { get; set; } = 600;
        public int StatusPictureWidth { get; set; } = 200;
        public int StatusPictureHeight { get; set; } = 150;

        /// <summary>
        /// Index into <see cref="levels"/>; a negative value means no level was chosen yet.
        /// </summary>
        public int StatusLevelNum { get; set; } = -1;

        /// <summary>
        /// The ground width, in meters, one status picture shows at the chosen level (the last
        /// level when none is chosen).
        /// </summary>
        public double StatusWidthMeter
        {
            get
            {
                int level = StatusLevelNum >= 0 && StatusLevelNum < levels.Length ? StatusLevelNum : Math.Min(14, levels.Length - 1);
                return (double)StatusPictureWidth * levels[level] / 100;
            }
        }
    }
}
