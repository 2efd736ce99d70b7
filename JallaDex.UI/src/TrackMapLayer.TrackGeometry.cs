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
  /// Builds the label for one status point. An "on" state shows its number. Otherwise the text
  /// depends on whether the point is the only, first or last one in its group.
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
    string str;
    if (onState)
      str = num.ToString();
    else if (StatusesCount == 1 && status == fromIndex && status == toIndex)
      str = ResourceStringTable.GetString(22634);
    else if (index == 0 && status == fromIndex)
      str = string.Format(ResourceStringTable.GetString(22646), (object) (num + 1));
    else if (index == StatusesCount - 1 && status == toIndex)
      str = string.Format(ResourceStringTable.GetString(22651), (object) num);
    else
      str = string.Format(ResourceStringTable.GetString(22924), (object) num, (object) (num + 1));
    return str;
  }
  
  /// <summary>
  /// Returns the interpolated state of the track at udt, or null when there are fewer than two
  /// points. Times outside the track are clamped to its first or last point. Points are assumed to
  /// be sorted by udt, ascending.
  /// </summary>
  private TrackPointInfo InterpolatePoint(DateTime udt, TrackPoint[] trackPoints)
  {
    if (trackPoints == null || trackPoints.Length <= 1)
      return null;
    if (udt < trackPoints[0].udt)
      udt = trackPoints[0].udt;
    int index = trackPoints.Length - 1;
    if (udt > trackPoints[index].udt)
      udt = trackPoints[index].udt;
    int low = 0;
    int high = index;
    // Binary search over the point times, starting from the last segment. The step count is capped
    // at the point count so the loop always ends; if no bracketing segment is found, the method
    // returns null.
    for (int step = 0; step < trackPoints.Length; ++step)
    {
      TrackPoint trackPoint1 = trackPoints[index];
      TrackPoint trackPoint2 = index > 0 ? trackPoints[index - 1] : trackPoint1;
      if (trackPoint1.udt >= udt && udt >= trackPoint2.udt)
      {
        Coordinates coordinates1 = trackPoint2.coordinates;
        Coordinates coordinates2 = trackPoint1.coordinates;
        double speed = trackPoint2.speed;
        double nextSpeed = trackPoint1.speed;
        double run = trackPoint2.run;
        double nextRun = trackPoint1.run;
        // Colour and image come from the earlier point of the segment and are not interpolated.
        Color cursorColor = trackPoint2.cursorColor;
        int cursorImgs = trackPoint2.cursorImgs;
        double ratio = 0.0;
        // A zero-length interval or a stationary segment keeps ratio at 0, which also avoids
        // dividing by zero. For example, points at 10:00:00 and 10:00:20 with udt at 10:00:05 give
        // ratio 5 / 20 = 0.25.
        if (trackPoint1.udt != trackPoint2.udt && !Coordinates.Equals2D(coordinates1, coordinates2))
          ratio = (udt - trackPoint2.udt).TotalSeconds / (trackPoint1.udt - trackPoint2.udt).TotalSeconds;
        double longitude = (coordinates2.longitude - coordinates1.longitude) * ratio + coordinates1.longitude;
        double latitude = (coordinates2.latitude - coordinates1.latitude) * ratio + coordinates1.latitude;
        double altitude = (coordinates2.altitude - coordinates1.altitude) * ratio + coordinates1.altitude;
        speed = (nextSpeed - speed) * ratio + speed;
        run = (nextRun - run) * ratio + run;
        double azimuth = 0.0;
        // Strictly inside a moving segment, the heading is simply the segment's own azimuth.
        if (ratio != 0.0 && ratio != 1.0)
        {
          azimuth = Mathematics.GetAzimuth(coordinates1.latitude, coordinates1.longitude, coordinates2.latitude, coordinates2.longitude);
          return new TrackPointInfo(latitude, longitude, altitude, azimuth, udt, cursorColor, speed, run, cursorImgs);
        }
        // On a track point itself, the heading is taken from the nearest differing positions on
        // each side. Runs of points at the same spot are skipped so that a parked vehicle still
        // gets a direction.
        Coordinates anchor = ratio == 0.0 ? coordinates1 : coordinates2;
        if (ratio == 0.0)
        {
          // ratio 0 means the anchor is the earlier point. The backward scan starts two points
          // before index, and the forward scan replaces coordinates2 until it leaves the anchor.
          for (int i = index - 2; i > -1; --i)
          {
            coordinates1 = trackPoints[i].coordinates;
            if (!Coordinates.Equals2D(coordinates1, anchor))
              break;
          }
          for (int i = index + 1; i < trackPoints.Length; ++i)
          {
            if (!Coordinates.Equals2D(anchor, coordinates2))
              break;
            coordinates2 = trackPoints[i].coordinates;
          }
        }
        else
        {
          // ratio 1 means the anchor is the later point. The scans mirror the ratio 0 case.
          for (int i = index - 2; i > -1; --i)
          {
            if (!Coordinates.Equals2D(coordinates1, anchor))
              break;
            coordinates1 = trackPoints[i].coordinates;
          }
          for (int i = index + 1; i < trackPoints.Length; ++i)
          {
            coordinates2 = trackPoints[i].coordinates;
            if (!Coordinates.Equals2D(anchor, coordinates2))
              break;
          }
        }
        // If every point is at the same place, the azimuth stays 0.
        if (!Coordinates.Equals2D(coordinates1, coordinates2))
        {
          // When both neighbours differ from the anchor, the far point is moved onto the outgoing
          // bearing at the incoming distance. The heading then runs from the previous position
          // through the anchor.
          if (!Coordinates.Equals2D(anchor, coordinates1) && !Coordinates.Equals2D(anchor, coordinates2))
          {
            double distance = Mathematics.GetDistance(coordinates1.latitude, coordinates1.longitude, anchor.latitude, anchor.longitude);
            azimuth = Mathematics.GetAzimuth(anchor.latitude, anchor.longitude, coordinates2.latitude, coordinates2.longitude);
            PointDouble pointDouble = new PointDouble();
            Mathematics.GetNewGeoPoint(anchor.latitude, anchor.longitude, distance, azimuth, pointDouble);
            coordinates2.latitude = pointDouble.Latitude;
            coordinates2.longitude = pointDouble.Longitude;
          }
          azimuth = Mathematics.GetAzimuth(coordinates1.latitude, coordinates1.longitude, coordinates2.latitude, coordinates2.longitude);
        }
        return new TrackPointInfo(latitude, longitude, altitude, azimuth, udt, cursorColor, speed, run, cursorImgs);
      }
      // Narrows the bracket. The next pass tests the segment that ends at the midpoint.
      index = (high + low) / 2;
      if (trackPoints[index].udt > udt)
        high = index;
      else
        low = index;
    }
    return null;
  }
  
  /// <summary>
  /// Returns a ground-clamped polyline of all track points, or null when fewer than two points
  /// exist.
  /// </summary>
  private KMLGeoObject BuildTrackGeometry(TrackPoint[] trackPoints, int styleID)
  {
    if (trackPoints == null || trackPoints.Length <= 1)
      return (KMLGeoObject) null;
    KMLPolyline kmlPolyline1 = new KMLPolyline();
    kmlPolyline1.Exterior = styleID;
    ((KMLBaseObject) kmlPolyline1).Name = string.Empty;
    ((KMLMultipointObject) kmlPolyline1).Points = new List<KMLSinglePoint>();
    KMLSinglePoint[] kmlSinglePointArray = new KMLSinglePoint[trackPoints.Length];
    for (int num = 0; num < trackPoints.Length; ++num)
    {
      TrackPoint trackPoint = trackPoints[num];
      kmlSinglePointArray[num] = new KMLSinglePoint(trackPoint.coordinates.latitude, trackPoint.coordinates.longitude, trackPoint.coordinates.altitude);
    }
    ((KMLMultipointObject) kmlPolyline1).Points.AddRange((IEnumerable<KMLSinglePoint>) kmlSinglePointArray);
    ((KMLGeoObject) kmlPolyline1).AltitudeMode = KMLAltitudeMode.clampToGround;
    if (((KMLMultipointObject) kmlPolyline1).Points.Count <= 1)
      return (KMLGeoObject) null;
    return (KMLGeoObject) kmlPolyline1;
  }
  
  /// <summary>
  /// Adds one folder per statuses group, each holding placemarks for every status point. Null
  /// groups, null entries and entries without an icon name or statuses are skipped. Arrays are
  /// walked from their ends, so items are added in reverse order.
  /// </summary>
  private void AddStatusFolders(
    TrackStatusesInfo[] trackStatusesInfo,
    CarInfoForMap carInfoForMap,
    KMLFile kmlFile,
    KMLFolder kmlFolder)
  {
    if (trackStatusesInfo == null)
      return;
    // The label, time and duration parts are switched by the ShowDirection, ShowPhotos and
    // ShowCircles properties.
    bool showLabels = this.ShowDirection;
    bool showTimes = this.ShowPhotos;
    bool showDuration = this.ShowCircles;
    for (int index1 = trackStatusesInfo.Length - 1; index1 > -1; --index1)
    {
      TrackStatusesInfo statusesInfo = trackStatusesInfo[index1];
      int firstStatusIndex = statusesInfo.firstStatusIndex;
      int lastStatusIndex = statusesInfo.lastStatusIndex;
      string description = statusesInfo.description;
      TrackStatuses[] trackStatuses = statusesInfo.trackStatuses;
      if (trackStatuses == null)
        continue;
      KMLFolder kmlFolder1 = new KMLFolder();
      ((KMLBaseObject) kmlFolder1).Name = description;
      for (int index2 = trackStatuses.Length - 1; index2 > -1; --index2)
      {
        TrackStatuses trackStatuses1 = trackStatuses[index2];
        if (trackStatuses1 == null)
          continue;
        string[] imageNames = trackStatuses1.imageNames;
        string str2 = imageNames == null || imageNames.Length == 0 ? (string) null : imageNames[0];
        StatusPoint[] statuses = trackStatuses1.statuses;
        if (string.IsNullOrEmpty(str2) || statuses == null)
          continue;
        // One style is created per status entry. It is registered in the file after its points
        // refer to its ID.
        KMLStyle kmlStyle = new KMLStyle(Color.Green, Color.Red, 1.0);
        kmlStyle.Icon = new KMLStyleIcon(ResourceStringTable.GetString(22930) + str2);
        bool onState = trackStatuses1.onState;
        for (int index3 = statuses.Length - 1; index3 > -1; --index3)
        {
          StatusPoint statusPoint = statuses[index3];
          Coordinates coordinates = statusPoint.coordinates;
          KMLPoint kmlPoint = new KMLPoint();
          kmlPoint.Lat = coordinates.latitude;
          kmlPoint.Lng = coordinates.longitude;
          kmlPoint.Radius = 30;
          int index4 = statusPoint.index;
          string str3 = showLabels ? this.FormatStatusLabel(index3, index2, onState, index4, firstStatusIndex, lastStatusIndex, statuses.Length) : string.Empty;
          string str4;
          string str5;
          if (showTimes)
          {
            // Times are shown in the vehicle's time zone when it is known, otherwise in the
            // machine's local time. start and end are treated as UTC.
            if (carInfoForMap != null)
            {
              str4 = this.LabelPrimary + TimeZoneInfo.ConvertTimeFromUtc(statusPoint.start, carInfoForMap.TimeZone).ToString(ResourceStringTable.GetString(22979));
              str5 = this.EndLabel + TimeZoneInfo.ConvertTimeFromUtc(statusPoint.end, carInfoForMap.TimeZone).ToString(ResourceStringTable.GetString(22979));
            }
            else
            {
              str4 = this.LabelPrimary + statusPoint.start.ToLocalTime().ToString(ResourceStringTable.GetString(22979));
              str5 = this.EndLabel + statusPoint.end.ToLocalTime().ToString(ResourceStringTable.GetString(22979));
            }
          }
          else
            str4 = str5 = string.Empty;
          string str6 = showDuration ? this.DurationLabel + (statusPoint.end - statusPoint.start).ToString() : string.Empty;
          // Non-empty parts are joined with a separator, so no separator appears at the start or
          // twice in a row.
          string str7 = str3;
          if (str4.Length > 0)
          {
            if (str7.Length > 0)
              str7 += ResourceStringTable.GetString(23005);
            str7 = str7 + str4 + ResourceStringTable.GetString(23005) + str5;
          }
          if (str6.Length > 0)
          {
            if (str7.Length > 0)
              str7 += ResourceStringTable.GetString(23005);
            str7 += str6;
          }
          ((KMLBaseObject) kmlPoint).Name = str7;
          ((KMLGeoObject) kmlPoint).StyleID = kmlStyle.ID;
          kmlFolder1.Items.Add((KMLBaseObject) kmlPoint);
        }
        kmlFile.Styles.Add(kmlStyle.ID, kmlStyle);
      }
      kmlFolder.Items.Add((KMLBaseObject) kmlFolder1);
    }
  }
}
