/*
 * Hit-tests, positions and exports the car tracks held in entries. Label lookup walks entries from
 * last to first and tries photos, then statuses, then the track line, so later entries win over
 * earlier ones. Point count, interpolation, placemark and the default export use only the last
 * entry, while UpdateCarPosition moves the cars of every entry except the last. KML export writes
 * one folder and style per entry; the default export writes a text report of the last track.
 * Status selection relies on selectedStatuses and statusesPerTrack being indexed alike.
 */
using AGInterfaces;

using JallaDex.UI;

using DevExpress.XtraEditors;

using GeoClasses;

using KML;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

internal sealed partial class TrackMapLayer : ShellHost
{
    /// <summary>
    /// Returns the first hit found at (x, y), or null when the layer is hidden or nothing is hit.
    /// </summary>
    internal override LabelPlacement GetLabelPlacement(
      double x,
      double y,
      float scale,
      MapViewport viewport,
      LevelValue level)
    {
      PhotoInfo[] photos = null;
      TrackStatusesInfo[] statuses = null;
      TrackPoint[] trackPoints = null;
      IntermediateCoordinates[] waypoints = null;
      LabelPlacement placement = null;
      if (!this.IsVisible)
        return null;
      if (entries != null)
      {
        // Walks backwards so the last entry, drawn on top, is tested first.
        for (int index = entries.Length - 1; index > -1; --index)
        {
          TrackMapLayer.CarTrackView view = entries[index];
          if (view != null)
          {
            CarInfoForMap car = view.CarInfo;
            photos = view.Photos;
            statuses = view.Statuses;
            trackPoints = view.TrackPoints;
            waypoints = view.Waypoints;
            // Photos take priority over statuses, and statuses over the track line; the first
            // non-null placement ends the search.
            if ((placement = this.HitTestPhotos(car, x, y, photos, viewport, level, this.ShowCarInfo)) != null)
              return placement;
            if ((placement = this.HitTestStatuses(car, trackPoints, x, y, this.IncludeHidden, statuses, viewport, level)) != null)
              return placement;
            if ((placement = this.HitTestTrack(car, x, y, trackPoints, waypoints, viewport, level)) != null)
              return placement;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Interpolates only within the last entry's track; an empty or null entries array passes null
    /// track points.
    /// </summary>
    internal TrackPointInfo GetPointAt(DateTime time)
    {
      return this.InterpolatePoint(time, this.entries != null && this.entries.Length != 0 ? (entries[entries.Length - 1]?.TrackPoints) : null);
    }

    /// <summary>
    /// Moves the car markers of all entries except the last one, so with fewer than two entries
    /// nothing is done.
    /// </summary>
    internal void UpdateCarPosition(DateTime time, PositionType positionType)
    {
      if (this.entries == null || this.entries.Length <= 1)
        return;
      for (int index = 0; index < this.entries.Length - 1; ++index)
      {
        TrackMapLayer.CarTrackView view = this.entries[index];
        if (view == null)
          continue;
        TrackPoint[] points = view.TrackPoints;
        if (points == null)
          continue;
        // A null sample means the time could not be interpolated within this track.
        TrackPointInfo sample = this.InterpolatePoint(time, points);
        CarInfoForMap car = view.CarInfo;
        if (sample != null)
        {
          AGInterfaces.Coordinates position = sample.Position;
          // The new segment is chained onto the car's previous RouteData.
          car.RouteData = new TripSegment(position.latitude, position.longitude, sample.Speed, sample.Timestamp, sample.Distance, sample.Bearing, car.RouteData);
          car.SetColors(sample.MarkerColor, sample.Index);
          car.UpdateEllipse();
        }
        else
        {
          // Without a sample, the car is parked on the first point when positionType is the
          // default value, otherwise on the last point.
          TrackPoint trackPoint = positionType == default(PositionType) ? points[0] : points[points.Length - 1];
          AGInterfaces.Coordinates coordinates = trackPoint.coordinates;
          car.RouteData = new TripSegment(coordinates.latitude, coordinates.longitude, 0.0, trackPoint.udt, trackPoint.speed, trackPoint.run, car.RouteData);
          car.SetColors(trackPoint.cursorColor, trackPoint.cursorImgs);
          car.UpdateEllipse();
        }
      }
    }

    /// <summary>
    /// Calling this has a side effect: it clears the dirty flag before reporting that the layer is
    /// editable.
    /// </summary>
    internal override bool IsEditable()
    {
      this.isDirty = false;
      return true;
    }

    internal bool HasMultiplePoints() => this.GetPointCount() > 1;

    /// <summary>
    /// Counts the last entry's track points, giving 0 when there are no entries or that entry or
    /// its points are null.
    /// </summary>
    internal int GetPointCount()
    {
      return (this.entries != null && this.entries.Length != 0 ? (entries[entries.Length - 1]?.TrackPoints) : null)?.Length ?? 0;
    }

    internal override KMLGeoObject GetPlacemark(
      int detailLevel)
    {
      return this.BuildTrackGeometry(this.entries != null && this.entries.Length != 0 ? (entries[entries.Length - 1]?.TrackPoints) : null, detailLevel);
    }

    /// <summary>
    /// Returns true only when at least one entry produced geometry and the file was saved; any
    /// exception is shown in a message box and yields false.
    /// </summary>
    internal bool ExportKml(string fileName, int detailLevel)
    {
      if (this.entries == null || this.entries.Length == 0)
        return false;
      // When IsVisible2 is set the custom color is dropped, so each folder falls back to its own
      // track color.
      Color customColor = this.IsVisible2 ? Color.Empty : this.CustomColor;
      try
      {
        KMLFile doc = null;
        foreach (TrackMapLayer.CarTrackView view in this.entries)
        {
          if (view != null)
          {
            KMLGeoObject kmlGeoObject = this.BuildTrackGeometry(view.TrackPoints, detailLevel);
            if (kmlGeoObject != null)
            {
              KMLStyle kmlStyle = new KMLStyle(Color.Green, customColor.IsEmpty ? view.TrackColor : customColor, 3.0);
              kmlGeoObject.StyleID = kmlStyle.ID;
              // The document is created lazily, so entries that all yield no geometry leave doc
              // null and nothing is written.
              if (doc == null)
                doc = new KMLFile(fileName);
              KMLFolder kmlFolder = new KMLFolder();
              kmlFolder.Name = view.CarInfo.BuildLabel(false);
              kmlFolder.Items.Add(kmlGeoObject);
              ((KMLFolder) doc).Items.Add(kmlFolder);
              // Each folder's style is registered under the ID its geometry refers to; status
              // folders are added beside the track folder.
              doc.Styles.Add(kmlStyle.ID, kmlStyle);
              this.AddStatusFolders(view.Statuses, view.CarInfo, doc, kmlFolder);
            }
          }
        }
        if (doc != null)
        {
          doc.CleanupStyles();
          doc.ToXDocument().Save(fileName);
          return true;
        }
      }
      catch (Exception ex)
      {
        XtraMessageBox.Show(ex.Message);
      }
      return false;
    }

    internal bool ExportKmlDefault(string fileName)
    {
      Color customColor = this.IsVisible2 ? Color.Empty : this.CustomColor;
      TrackMapLayer.CarTrackView view = this.entries == null || this.entries.Length == 0 ? null : this.entries[this.entries.Length - 1];
      TrackPoint[] trackPoints = view != null ? view.TrackPoints : null;
      // With no last entry the fallback color is used, but SaveTrackReport then gets null points
      // and returns false.
      Color color = view != null ? view.TrackColor : Color.FromArgb(226, 0, 127);
      color = customColor.IsEmpty ? color : customColor;
      return this.SaveTrackReport(fileName, trackPoints, color);
    }

    /// <summary>
    /// Adds or removes the named status in the selection of every track that has it; tracks lacking
    /// the name are skipped.
    /// </summary>
    internal void UpdateStatusSelection(string statusName, bool selected)
    {
      if (this.entries == null)
        return;
      for (int index = 0; index < this.statusesPerTrack.Length; ++index)
      {
        SortedDictionary<string, TrackStatusesInfo> sortedDictionary = this.statusesPerTrack[index];
        TrackStatusesInfo trackStatusesInfo;
        if (sortedDictionary != null && sortedDictionary.TryGetValue(statusName, out trackStatusesInfo) && trackStatusesInfo != null)
        {
          if (selected)
            this.selectedStatuses[index].Add(trackStatusesInfo);
          else
            this.selectedStatuses[index].Remove(trackStatusesInfo);
        }
      }
    }

    /// <summary>
    /// Rebuilds selections from scratch: all are cleared, then each status is selected only when
    /// both checked and enabled. If a name occurs twice, the later item decides.
    /// </summary>
    internal void ApplyVisibility(List<VisibilityInfo> visibility)
    {
      if (this.entries == null)
        return;
      for (int index = 0; index < this.selectedStatuses.Length; ++index)
        this.selectedStatuses[index].Clear();
      for (int index = 0; index < visibility.Count; ++index)
      {
        VisibilityInfo visibilityInfo = visibility[index];
        this.UpdateStatusSelection(visibilityInfo.name, visibilityInfo.check && visibilityInfo.enabled);
      }
    }

    internal bool HasSeveralEntries() => this.entries != null && entries.Length > 1;

    /// <summary>
    /// Writes six header lines, then one line per track point; tracks with fewer than two points,
    /// and any failure, return false without writing.
    /// </summary>
    private bool SaveTrackReport(
      string fileName,
      TrackPoint[] trackPoints,
      Color color)
    {
      if (trackPoints != null && trackPoints.Length > 1)
      {
        try
        {
          IDataViewerFormatters formatters = ((IAutoGRAPHShell) this.Shell).GetFormatters();
          string[] contents = new string[trackPoints.Length + 6];
          contents[0] = ResourceStringTable.GetString(22532);
          contents[1] = ResourceStringTable.GetString(22750);
          contents[2] = ResourceStringTable.GetString(22759);
          contents[3] = ResourceStringTable.GetString(22771);
          // Packs the color as B, G, R from high to low byte; for example the fallback color (226,
          // 0, 127) gives 127 × 65536 + 226 = 8323298.
          int colorValue = color.B << 16 | color.G << 8 | color.R;
          contents[4] = ResourceStringTable.GetString(22716) + colorValue.ToString() + ResourceStringTable.GetString(22715) + this.GetSafeApplicationName() + ResourceStringTable.GetString(22743);
          // The point count line lets a reader know how many data lines follow.
          contents[5] = trackPoints.Length.ToString();
          for (int index = 0; index < trackPoints.Length; ++index)
          {
            TrackPoint trackPoint = trackPoints[index];
            DateTime time = trackPoint.udt;
            double oaDate = time.ToOADate();
            // Each point's validity text depends on whether its RMC_VALID attribute flag is set.
            string validity = !trackPoint.attrs.HasFlag(TrackPointAttrs.RMC_VALID) ? ResourceStringTable.GetString(22575) : ResourceStringTable.GetString(22569);
            // InvariantCulture keeps decimal points in coordinates and the OLE Automation date
            // independent of the user's locale.
            contents[6 + index] = string.Format(CultureInfo.InvariantCulture, ResourceStringTable.GetString(22571), trackPoint.coordinates.latitude, trackPoint.coordinates.longitude, validity, oaDate, formatters.ToCustomString(time, ResourceStringTable.GetString(22617)), formatters.ToCustomString(time, ResourceStringTable.GetString(22627)));
          }
          // The file is encoded with Windows code page 1251.
          File.WriteAllLines(fileName, contents, Encoding.GetEncoding(1251));
          return true;
        }
        catch
        {
        }
      }
      return false;
    }
}
