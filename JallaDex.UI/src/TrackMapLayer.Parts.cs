using System;
using System.Collections.Generic;
using System.Drawing;
using AGInterfaces;
using JallaDex;
using JallaDex.UI;

// The panel sets and reads the track layer's switches and calls its members under other names;
// they are these.
internal sealed partial class TrackMapLayer
{
    internal bool IsColorMultiTrack => HideInactiveTracks;
    internal bool IsDrawPhotoInfo => ShowCarInfo;
    internal bool UseSystemTrackColor => IsVisible2;
    internal Color ExtTrackColor => CustomColor;
    internal bool IsTrackLayerTransparency => UseCustomOpacity;
    internal float TrackLayerOpacity => PointScale;
    internal DrawModeCar DrawMode { get => CarDrawMode; set => CarDrawMode = value; }
    internal LevelValue Level { get => ViewBounds; set => ViewBounds = value; }

    internal void SetTrack(CarInfoForMap car, TrackPoint[] points, Circles[] circles, PhotoInfo[] photos, Coordinates[][] areas, Color color, Coordinates[] lines, SortedDictionary<string, TrackStatusesInfo> statuses, SourceInfo source, CarInfoForMap[] cars)
        => SetTrackData(car, points, circles, photos, AreaPolygon.From(areas, color), color, lines, statuses, source, cars);
    internal void SetVisibility(List<VisibilityInfo> visibility) => ApplyVisibility(visibility);
    internal void ApplyTrack() => ResetTrackData();
    internal void SetTimePosition(DateTime time, PositionType position) => UpdateCarPosition(time, position);
    internal TrackPointInfo FindPoint(DateTime time) => GetPointAt(time);
    internal bool HasSelection() => HasSeveralEntries();

    /// <summary>The main track's point at the index (as a track point snapshot); null past its ends.</summary>
    internal TrackPointInfo FindPoint(int index)
    {
        TrackPoint[] points = entries != null && entries.Length != 0 ? entries[entries.Length - 1]?.TrackPoints : null;
        if (points == null || index < 0 || index >= points.Length)
            return null;
        return GetPointAt(points[index].udt);
    }

    /// <summary>A switch changed: the track picture is drawn again.</summary>
    internal void InvalidateTrackPicture()
    {
        isBitmapStale = true;
        isDirty = false;
    }
}
