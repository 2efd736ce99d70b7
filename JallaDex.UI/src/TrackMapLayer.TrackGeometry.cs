/*
 * Builds KML map objects from a vehicle track and works out the position at a given time.
 * InterpolatePoint searches the time-ordered TrackPoint array for the segment that holds a UTC
 * time. It blends position, altitude, speed and run linearly across that segment and derives an
 * azimuth; when the time lands exactly on a point, it looks past repeated positions to find the
 * azimuth. BuildTrackGeometry copies the same array into a ground-clamped KMLPolyline.
 * AddStatusFolders adds one KML folder per status group, with a named point for each status stop,
 * and registers each icon style in the KMLFile.
 */
using AGInterfaces;

using JallaDex;

using JallaDex.UI;

using GeoClasses;

using KML;

using System;

using System.Collections.Generic;

using System.Drawing;

internal sealed partial class TrackMapLayer : ShellHost
{
  /// <summary>
  /// Chooses the point's label; the first matching case wins. onState gives just the number. A lone
  /// point whose status index is both the group's first and last gets a fixed string. A group's
  /// first point at the first status shows num + 1, and its last point at the last status shows
  /// num. Any other point shows both values: for example, num = 3 in a middle position formats
  /// resource 22924 with 3 and 4.
  /// </summary>
  private string FormatStatusLabel(
    int index,
    int status,
    bool onState,
    int num,
    int fromIndex,
    int toIndex,
    int StatusesCount)
  {
    string label;
    if (onState)
      label = num.ToString();
    else if (StatusesCount == 1 && status == fromIndex && status == toIndex)
      label = ResourceStringTable.GetString(22634);
    else if (index == 0 && status == fromIndex)
      label = string.Format(ResourceStringTable.GetString(22646), (object) (num + 1));
    else if (index == StatusesCount - 1 && status == toIndex)
      label = string.Format(ResourceStringTable.GetString(22651), (object) num);
    else
      label = string.Format(ResourceStringTable.GetString(22924), (object) num, (object) (num + 1));
    return label;
  }
  
  /// <summary>
  /// Returns null when the array is null or holds fewer than two points. The loop runs at most
  /// Length times; when no segment is found in that many steps, the method falls through to null.
  /// </summary>
  private TrackPointInfo InterpolatePoint(DateTime udt, TrackPoint[] trackPoints)
  {
    if (trackPoints == null || trackPoints.Length <= 1)
      return null;
    // Clamping udt to the first and last timestamps means that, for ascending times, some segment
    // always contains it.
    if (udt < trackPoints[0].udt)
      udt = trackPoints[0].udt;
    // The search first tries the last segment and then bisects between low and high; each
    // candidate is the segment that ends at index.
    int index = trackPoints.Length - 1;
    if (udt > trackPoints[index].udt)
      udt = trackPoints[index].udt;
    int low = 0;
    int high = index;
    for (int step = 0; step < trackPoints.Length; ++step)
    {
      TrackPoint segmentEnd = trackPoints[index];
      // At index 0 the segment shrinks to a single point, which only matches when udt equals that
      // point's time.
      TrackPoint segmentStart = index > 0 ? trackPoints[index - 1] : segmentEnd;
      if (segmentEnd.udt >= udt && udt >= segmentStart.udt)
      {
        Coordinates fromCoordinates = segmentStart.coordinates;
        Coordinates toCoordinates = segmentEnd.coordinates;
        double speed = segmentStart.speed;
        double nextSpeed = segmentEnd.speed;
        double run = segmentStart.run;
        double nextRun = segmentEnd.run;
        Color cursorColor = segmentStart.cursorColor;
        int cursorImgs = segmentStart.cursorImgs;
        double ratio = 0.0;
        // ratio stays 0 when both points share a timestamp or a 2D position, so there is no
        // division by zero. Example: points at 10:00:00 and 10:00:20 with udt 10:00:05 give ratio
        // 0.25, so longitude 10 to 12 becomes 10.5.
        if (segmentEnd.udt != segmentStart.udt && !Coordinates.Equals2D(fromCoordinates, toCoordinates))
          ratio = (udt - segmentStart.udt).TotalSeconds / (segmentEnd.udt - segmentStart.udt).TotalSeconds;
        double longitude = (toCoordinates.longitude - fromCoordinates.longitude) * ratio + fromCoordinates.longitude;
        double latitude = (toCoordinates.latitude - fromCoordinates.latitude) * ratio + fromCoordinates.latitude;
        double altitude = (toCoordinates.altitude - fromCoordinates.altitude) * ratio + fromCoordinates.altitude;
        speed = (nextSpeed - speed) * ratio + speed;
        run = (nextRun - run) * ratio + run;
        double azimuth = 0.0;
        // Strictly inside the segment, the heading is just the segment's own bearing.
        if (ratio != 0.0 && ratio != 1.0)
        {
          azimuth = Mathematics.GetAzimuth(fromCoordinates.latitude, fromCoordinates.longitude, toCoordinates.latitude, toCoordinates.longitude);
          return new TrackPointInfo(latitude, longitude, altitude, azimuth, udt, cursorColor, speed, run, cursorImgs);
        }
        // On an exact hit, the anchor is the point the time lands on: the start when ratio is 0,
        // the end when it is 1. The heading is then taken from the nearest neighbours whose
        // position differs.
        Coordinates anchor = ratio == 0.0 ? fromCoordinates : toCoordinates;
        if (ratio == 0.0)
        {
          // ratio 0 means the anchor is the earlier point. The backward scan starts two points
          // before index, and the forward scan replaces toCoordinates until it leaves the anchor.
          for (int i = index - 2; i > -1; --i)
          {
            // If every earlier point shares the anchor's position, fromCoordinates ends as the
            // first point's position and still equals the anchor.
            fromCoordinates = trackPoints[i].coordinates;
            if (!Coordinates.Equals2D(fromCoordinates, anchor))
              break;
          }
          for (int i = index + 1; i < trackPoints.Length; ++i)
          {
            if (!Coordinates.Equals2D(anchor, toCoordinates))
              break;
            toCoordinates = trackPoints[i].coordinates;
          }
        }
        else
        {
          // Here fromCoordinates begins as the segment start, so it is kept when it already
          // differs from the anchor; otherwise the scan walks back from index - 2.
          for (int i = index - 2; i > -1; --i)
          {
            if (!Coordinates.Equals2D(fromCoordinates, anchor))
              break;
            fromCoordinates = trackPoints[i].coordinates;
          }
          for (int i = index + 1; i < trackPoints.Length; ++i)
          {
            // Each later point is taken in turn until one differs from the anchor; if none
            // differs, toCoordinates ends as the last point's position.
            toCoordinates = trackPoints[i].coordinates;
            if (!Coordinates.Equals2D(anchor, toCoordinates))
              break;
          }
        }
        // When both neighbours still coincide, the track is stationary here and azimuth stays 0.
        if (!Coordinates.Equals2D(fromCoordinates, toCoordinates))
        {
          // When both neighbours differ from the anchor, toCoordinates is replaced by a point
          // along the bearing from the anchor toward it. That point sits at the same distance from
          // the anchor as fromCoordinates, so the final bearing weighs the incoming and outgoing
          // legs equally.
          if (!Coordinates.Equals2D(anchor, fromCoordinates) && !Coordinates.Equals2D(anchor, toCoordinates))
          {
            double distance = Mathematics.GetDistance(fromCoordinates.latitude, fromCoordinates.longitude, anchor.latitude, anchor.longitude);
            azimuth = Mathematics.GetAzimuth(anchor.latitude, anchor.longitude, toCoordinates.latitude, toCoordinates.longitude);
            PointDouble pointDouble = new PointDouble();
            Mathematics.GetNewGeoPoint(anchor.latitude, anchor.longitude, distance, azimuth, pointDouble);
            toCoordinates.latitude = pointDouble.Latitude;
            toCoordinates.longitude = pointDouble.Longitude;
          }
          azimuth = Mathematics.GetAzimuth(fromCoordinates.latitude, fromCoordinates.longitude, toCoordinates.latitude, toCoordinates.longitude);
        }
        return new TrackPointInfo(latitude, longitude, altitude, azimuth, udt, cursorColor, speed, run, cursorImgs);
      }
      index = (high + low) / 2;
      if (trackPoints[index].udt > udt)
        high = index;
      else
        low = index;
    }
    return null;
  }
  
  /// <summary>
  /// Copies each point's latitude, longitude and altitude, in array order, and passes styleID into
  /// Exterior. Returns null for a null array or one with fewer than two points.
  /// </summary>
  private KMLGeoObject BuildTrackGeometry(TrackPoint[] trackPoints, int styleID)
  {
    if (trackPoints == null || trackPoints.Length <= 1)
      return (KMLGeoObject) null;
    KMLPolyline trackLine = new KMLPolyline();
    trackLine.Exterior = styleID;
    ((KMLBaseObject) trackLine).Name = string.Empty;
    ((KMLMultipointObject) trackLine).Points = new List<KMLSinglePoint>();
    KMLSinglePoint[] polylinePoints = new KMLSinglePoint[trackPoints.Length];
    for (int pointIndex = 0; pointIndex < trackPoints.Length; ++pointIndex)
    {
      TrackPoint trackPoint = trackPoints[pointIndex];
      polylinePoints[pointIndex] = new KMLSinglePoint(trackPoint.coordinates.latitude, trackPoint.coordinates.longitude, trackPoint.coordinates.altitude);
    }
    ((KMLMultipointObject) trackLine).Points.AddRange((IEnumerable<KMLSinglePoint>) polylinePoints);
    ((KMLGeoObject) trackLine).AltitudeMode = KMLAltitudeMode.clampToGround;
    if (((KMLMultipointObject) trackLine).Points.Count <= 1)
      return (KMLGeoObject) null;
    return (KMLGeoObject) trackLine;
  }
  
  private void AddStatusFolders(
    TrackStatusesInfo[] trackStatusesInfo,
    CarInfoForMap carInfoForMap,
    KMLFile kmlFile,
    KMLFolder kmlFolder)
  {
    if (trackStatusesInfo == null)
      return;
    // The flags map by what they do: ShowDirection turns on the status labels, ShowPhotos the
    // start and end times, and ShowCircles the duration.
    bool showLabels = this.ShowDirection;
    bool showTimes = this.ShowPhotos;
    bool showDuration = this.ShowCircles;
    // Groups, entries and points are each walked from last to first, so items are added to their
    // folders in reverse order.
    for (int groupIndex = trackStatusesInfo.Length - 1; groupIndex > -1; --groupIndex)
    {
      TrackStatusesInfo statusesInfo = trackStatusesInfo[groupIndex];
      int firstStatusIndex = statusesInfo.firstStatusIndex;
      int lastStatusIndex = statusesInfo.lastStatusIndex;
      string description = statusesInfo.description;
      TrackStatuses[] trackStatuses = statusesInfo.trackStatuses;
      if (trackStatuses == null)
        continue;
      KMLFolder groupFolder = new KMLFolder();
      ((KMLBaseObject) groupFolder).Name = description;
      for (int statusesIndex = trackStatuses.Length - 1; statusesIndex > -1; --statusesIndex)
      {
        TrackStatuses statusEntry = trackStatuses[statusesIndex];
        if (statusEntry == null)
          continue;
        string[] imageNames = statusEntry.imageNames;
        string iconName = imageNames == null || imageNames.Length == 0 ? (string) null : imageNames[0];
        StatusPoint[] statuses = statusEntry.statuses;
        // Entries with no first image name or no status array add nothing, but their group folder
        // is still added.
        if (string.IsNullOrEmpty(iconName) || statuses == null)
          continue;
        // One style per entry is shared by all of its points and stored in kmlFile.Styles under
        // its ID once the points are built.
        KMLStyle kmlStyle = new KMLStyle(Color.Green, Color.Red, 1.0);
        kmlStyle.Icon = new KMLStyleIcon(ResourceStringTable.GetString(22930) + iconName);
        bool onState = statusEntry.onState;
        for (int pointIndex = statuses.Length - 1; pointIndex > -1; --pointIndex)
        {
          StatusPoint statusPoint = statuses[pointIndex];
          Coordinates coordinates = statusPoint.coordinates;
          KMLPoint kmlPoint = new KMLPoint();
          kmlPoint.Lat = coordinates.latitude;
          kmlPoint.Lng = coordinates.longitude;
          kmlPoint.Radius = 30;
          int statusNumber = statusPoint.index;
          // The point's position in the array becomes FormatStatusLabel's index, and the entry's
          // position becomes its status.
          string labelText = showLabels ? this.FormatStatusLabel(pointIndex, statusesIndex, onState, statusNumber, firstStatusIndex, lastStatusIndex, statuses.Length) : string.Empty;
          string startText;
          string endText;
          if (showTimes)
          {
            if (carInfoForMap != null)
            {
              // Times are converted from UTC to the car's time zone when car info is present, and
              // to local time otherwise; both use resource format 22979.
              startText = this.LabelPrimary + TimeZoneInfo.ConvertTimeFromUtc(statusPoint.start, carInfoForMap.TimeZone).ToString(ResourceStringTable.GetString(22979));
              endText = this.EndLabel + TimeZoneInfo.ConvertTimeFromUtc(statusPoint.end, carInfoForMap.TimeZone).ToString(ResourceStringTable.GetString(22979));
            }
            else
            {
              startText = this.LabelPrimary + statusPoint.start.ToLocalTime().ToString(ResourceStringTable.GetString(22979));
              endText = this.EndLabel + statusPoint.end.ToLocalTime().ToString(ResourceStringTable.GetString(22979));
            }
          }
          else
            startText = endText = string.Empty;
          // TimeSpan's default text is used here, so a stop of one hour and five minutes reads
          // 01:05:00.
          string durationText = showDuration ? this.DurationLabel + (statusPoint.end - statusPoint.start).ToString() : string.Empty;
          string pointName = labelText;
          // The name joins the non-empty parts with separator 23005. When times are shown, the
          // start and end times always appear together.
          if (startText.Length > 0)
          {
            if (pointName.Length > 0)
              pointName += ResourceStringTable.GetString(23005);
            pointName = pointName + startText + ResourceStringTable.GetString(23005) + endText;
          }
          if (durationText.Length > 0)
          {
            if (pointName.Length > 0)
              pointName += ResourceStringTable.GetString(23005);
            pointName += durationText;
          }
          ((KMLBaseObject) kmlPoint).Name = pointName;
          ((KMLGeoObject) kmlPoint).StyleID = kmlStyle.ID;
          groupFolder.Items.Add((KMLBaseObject) kmlPoint);
        }
        kmlFile.Styles.Add(kmlStyle.ID, kmlStyle);
      }
      kmlFolder.Items.Add((KMLBaseObject) groupFolder);
    }
  }
}
