/*
 * Bundles what is needed to show one car on a map: its info, track points, label, note and status,
 * all filled in by the constructor.
 */
using AGInterfaces;

namespace JallaDex.UI
{
    internal sealed class CarMapState
    {
        internal string Label, Note;
        internal StatusPoint Status;
        internal TrackPoint[] TrackPoints;
        internal CarInfoForMap CarInfo;
        /// <summary>
        /// Stores each argument as given, with no null checks; the track point array is shared with
        /// the caller, not copied.
        /// </summary>
        internal CarMapState(CarInfoForMap carInfo, TrackPoint[] trackPoints, string label, string note, StatusPoint status)
        {
            CarInfo = carInfo;
            Note = note;
            Label = label;
            TrackPoints = trackPoints;
            Status = status;
        }
    }
}
