/*
 * Turns a KML polygon, with any holes, into a map overlay. The constructor copies each hole ring
 * into geographic coordinates and records its bounding box; in context mode it also records the
 * length of each edge. It also decides whether the label can sit at the centre of the outer
 * bounding box. Render projects the outer ring and holes through the MapViewport, fills the outer
 * area minus the visible holes and outlines it; in context mode it adds vertex markers, origin
 * lines and distance labels, polling a ProgressWorker every ten items. HitTest, CreateHandle and
 * ApplySegments reuse the same projection for picking, vertex and edge handles, and selection,
 * with hole items tagged by hole index. Static helpers check for a usable ring and write a polygon
 * to a code-page-1251 text file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Text;
using JallaDex;
using GeoClasses;

internal partial class PolygonShape : Overlay
{
  /// <summary>
  /// After LoadPoints(polygon), the midpoint of MinLat..MaxLat is kept in TotalLength and the
  /// midpoint of MinLng..MaxLng in Scale, and labelAtCenter records whether that midpoint is usable
  /// for the label. Hole rings are then copied one by one. Finally the label is moved off-centre if
  /// the midpoint falls in any hole. A geo object that is not a KMLPolygon skips the hole part.
  /// </summary>
  internal PolygonShape(KML.KMLGeoObject geoObject, KML.KMLStyle style, SequenceNumber sequence)
  : base (geoObject, style, sequence)
  {
    double minLat = 0.0;
    double minLng = 0.0;
    double maxLat = 0.0;
    double maxLng = 0.0;
    KML.KMLPolygon polygon = geoObject as KML.KMLPolygon;
    this.LoadPoints(polygon);
    this.TotalLength = (this.MaxLat + this.MinLat) / 2.0;
    this.Scale = (this.MaxLng + this.MinLng) / 2.0;
    // pointInsidePoligon takes x (longitude) before y (latitude), so Scale comes first. Any result
    // other than outer, that is inside or on the edge, keeps the label at the centre.
    this.labelAtCenter = Mathematics.pointInsidePoligon(this.Scale, this.TotalLength, this.IntermediateCoordinates) != ePointToPoly.outer;
    if (polygon != null)
    {
      List<List<KML.KMLSinglePoint>> holeLists = polygon.Holes;
      // All hole arrays are sized by hole count and indexed by the same h, so holes, holeExtents,
      // holeVisible, holeScreenPoints and holeHitPoints stay parallel. With no holes they all stay
      // null, which later code checks through holes.
      if (holeLists.Count > 0)
      {
        this.holes = new GeoClasses.IntermediateCoordinates[holeLists.Count][];
        this.holeExtents = new PolygonShape.HoleExtent[holeLists.Count];
        this.holeVisible = new bool[holeLists.Count];
        this.holeScreenPoints = new PointF[holeLists.Count][];
        this.holeHitPoints = new PointF[holeLists.Count][];
        // holeSegmentLengths exists only in context mode; Render reads it only inside its
        // HasContext branch.
        if (this.HasContext)
        {
          this.holeSegmentLengths = new double[holeLists.Count][];
        }
        for (int h = 0; h < holeLists.Count; h++)
        {
          List<KML.KMLSinglePoint> holePoints = holeLists[h];
          // Each bound is reset to the opposite extreme, so the first point of the hole sets all
          // four.
          minLat = double.MaxValue;
          minLng = double.MaxValue;
          maxLat = double.MinValue;
          maxLng = double.MinValue;
          GeoClasses.IntermediateCoordinates[] coordinates;
          this.holes[h] = coordinates = new GeoClasses.IntermediateCoordinates[holePoints.Count];
          this.holeScreenPoints[h] = new PointF[holePoints.Count];
          this.holeHitPoints[h] = new PointF[holePoints.Count];
          // A hole with three or more points is treated as a closed ring, which adds an edge from
          // the last point back to the first.
          bool closed = holePoints.Count > 2;
          double[] segmentLengths = null;
          if (this.HasContext)
          {
            // Edge lengths are sized by point count: a closed ring of 4 points needs 4 lengths
            // (the last for edge 3→0), two points need 1, and a single point has no edge, so it
            // gets null.
            if (closed)
            {
              this.holeSegmentLengths[h] = new double[holePoints.Count];
            }
            else if (holePoints.Count > 1)
            {
              this.holeSegmentLengths[h] = new double[holePoints.Count - 1];
            }
            else
            {
              this.holeSegmentLengths[h] = null;
            }
            segmentLengths = this.holeSegmentLengths[h];
          }
          double previousLat = 0.0;
          double previousLng = 0.0;
          for (int i = 0; i < holePoints.Count; i++)
          {
            KML.KMLSinglePoint point = holePoints[i];
            double lat = point.Lat;
            double lng = point.Lng;
            if (minLat > lat)
            {
              minLat = lat;
            }
            if (minLng > lng)
            {
              minLng = lng;
            }
            if (maxLat < lat)
            {
              maxLat = lat;
            }
            if (maxLng < lng)
            {
              maxLng = lng;
            }
            // The call is made on the array element itself, so the stored element is the one
            // updated.
            coordinates[i].SetIntermediateCoordinates(lat, lng);
            // The edge ending at point i is stored at i-1, so segmentLengths[k] holds the edge
            // from point k to point k+1.
            if (i > 0 && segmentLengths != null)
            {
              segmentLengths[i - 1] = Mathematics.GetDistance(previousLat, previousLng, lat, lng);
            }
            previousLat = lat;
            previousLng = lng;
          }
          // For a closed ring, the final slot gets the closing edge from the last point, still
          // held in previousLat/previousLng, back to point 0.
          if (this.HasContext && closed)
          {
            segmentLengths[segmentLengths.Length - 1] = Mathematics.GetDistance(previousLat, previousLng, holePoints[0].Lat, holePoints[0].Lng);
          }
          // The hole's geographic bounding box is kept so that Render and HitTest can project it
          // and skip holes that are off-view or too small.
          this.holeExtents[h].MinLatitude = minLat;
          this.holeExtents[h].MinLongitude = minLng;
          this.holeExtents[h].MaxLatitude = maxLat;
          this.holeExtents[h].MaxLongitude = maxLng;
        }
      }
    }
    // If the centre lies inside or on any hole, the label cannot go at the centre. The return only
    // ends the constructor, since nothing follows the loop.
    if (this.labelAtCenter && this.holes != null)
    {
      for (int h = 0; h < this.holes.Length; h++)
      {
        if (this.holes[h] != null && Mathematics.pointInsidePoligon(this.Scale, this.TotalLength, this.holes[h]) != ePointToPoly.outer)
        {
          this.labelAtCenter = false;
          return;
        }
      }
    }
  }

  /// <summary>
  /// Each copy constructor passes its extra argument to the base constructor and then copies the
  /// hole data from source when it is a PolygonShape.
  /// </summary>
  internal PolygonShape(Overlay source, PointDouble origin)
  : base (source, origin)
  {
    this.CopyHoles(source as PolygonShape);
  }

  internal PolygonShape(Overlay source, KML.KMLStyle style)
  : base (source, style)
  {
    this.CopyHoles(source as PolygonShape);
  }

  internal PolygonShape(Overlay source, string name)
  : base (source, name)
  {
    this.CopyHoles(source as PolygonShape);
  }

  internal PolygonShape(Overlay source, SequenceNumber sequence)
  : base (source, sequence)
  {
    this.CopyHoles(source as PolygonShape);
  }

  internal PolygonShape(Overlay source)
  : base (source)
  {
    this.CopyHoles(source as PolygonShape);
  }

  /// <summary>
  /// Draws the polygon and returns a Measurement telling where its label goes. With a worker, the
  /// instance's State and cached screen arrays are reused; otherwise fresh ones are made. In both
  /// cases IsVisible starts false, so a cancelled render reports the shape as not visible.
  /// </summary>
  internal override Measurement Render(Graphics graphics, MapViewport viewport, object context, Overlay.OverlayResources resources, ProgressWorker worker)
  {
    Measurement result = worker == null ? new Measurement() : this.State;
    result.IsVisible = false;
    if (this.IntermediateCoordinates.Length != 0)
    {
      // The bounding-box corners are projected into the shared MinPoint/MaxPoint. PointDouble
      // holds screen x in Longitude and screen y in Latitude, and the max-latitude corner gets the
      // smaller y, which is why height is minPoint minus maxPoint.
      PointDouble minPoint = resources.MinPoint;
      PointDouble maxPoint = resources.MaxPoint;
      viewport.DrawPoint(this.MinLat, this.MinLng, minPoint, context);
      viewport.DrawPoint(this.MaxLat, this.MaxLng, maxPoint, context);
      // Tests whether the projected box overlaps the clip rectangle: its right edge is past
      // ClipLeft, its left edge is before ClipRight, its lower y is below ClipTop and its upper y
      // is above ClipBottom.
      if (resources.ClipLeft < maxPoint.Longitude && minPoint.Longitude < resources.ClipRight && resources.ClipTop < minPoint.Latitude && maxPoint.Latitude < resources.ClipBottom)
      {
        double labelX = (maxPoint.Longitude + minPoint.Longitude) / 2.0;
        double labelY = (maxPoint.Latitude + minPoint.Latitude) / 2.0;
        // imageWidth stays 10 unless TryGetImageWidth changes it; hasImage is the call's result.
        int imageWidth = 10;
        bool hasImage = this.TryGetImageWidth(ref imageWidth, resources);
        double width = maxPoint.Longitude - minPoint.Longitude;
        double height = minPoint.Latitude - maxPoint.Latitude;
        // Full drawing happens when the projected box is wider or taller than 10 pixels, or always
        // in context mode. A 6×4 pixel box outside context mode falls through to the image-only
        // case below.
        if (width > 10.0 || height > 10.0 || this.HasContext)
        {
          // In worker mode, vertices go into the instance's ScreenPoints and holeScreenPoints, and
          // hole visibility into holeVisible, so they remain after rendering. Otherwise temporary
          // arrays of the same sizes are used.
          PointF[] outline = worker != null ? this.ScreenPoints : new PointF[this.IntermediateCoordinates.Length];
          PointF[][] holeOutlines;
          bool[] holeDrawn;
          if (worker != null)
          {
            holeOutlines = this.holeScreenPoints;
            holeDrawn = this.holeVisible;
          }
          else if (this.holes != null)
          {
            holeOutlines = new PointF[this.holes.Length][];
            holeDrawn = new bool[this.holes.Length];
            for (int i = 0; i < this.holes.Length; i++)
            {
              holeOutlines[i] = new PointF[this.holes[i].Length];
            }
          }
          else
          {
            holeOutlines = null;
            holeDrawn = null;
          }
          for (int i = 0; i < this.IntermediateCoordinates.Length; i++)
          {
            // Cancellation is polled only when a worker exists, on every tenth item (items 0, 10
            // and 20 for 25 vertices). An early return leaves result.IsVisible false.
            if (i % 10 == 0 && worker != null && worker.PollCancellation())
            {
              return result;
            }
            viewport.DrawIntermediatePoint(this.IntermediateCoordinates[i], minPoint, context);
            outline[i].X = (float)minPoint.Longitude;
            outline[i].Y = (float)minPoint.Latitude;
          }
          // The fill brush and line pen are shared resources, so their colour and width are set
          // for this shape before use.
          SolidBrush brush = resources.FillBrush;
          brush.Color = this.FillColor;
          resources.LinePen.Color = this.LineColor;
          resources.LinePen.Width = this.LineWidth;
          // Three or more vertices give a filled polygon, two give a single line, and fewer draw
          // nothing here.
          if (this.IntermediateCoordinates.Length > 2)
          {
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(outline);
            // The fill is built as a Region so holes can be cut out with Exclude before a single
            // FillRegion call.
            Region region = new Region(path);
            path.Dispose();
            if (this.holes != null)
            {
              for (int h = 0; h < this.holes.Length; h++)
              {
                if (h % 10 == 0 && worker != null && worker.PollCancellation())
                {
                  region.Dispose();
                  return result;
                }
                // Each hole's box is projected and clip-tested like the outer box, but with a
                // 5-pixel size limit. A hole that fails is marked not drawn and is neither cut out
                // nor outlined, and gets no markers or labels.
                viewport.DrawPoint(this.holeExtents[h].MinLatitude, this.holeExtents[h].MinLongitude, minPoint, context);
                viewport.DrawPoint(this.holeExtents[h].MaxLatitude, this.holeExtents[h].MaxLongitude, maxPoint, context);
                if (resources.ClipLeft < maxPoint.Longitude && minPoint.Longitude < resources.ClipRight && resources.ClipTop < minPoint.Latitude && maxPoint.Latitude < resources.ClipBottom)
                {
                  double holeWidth = maxPoint.Longitude - minPoint.Longitude;
                  double holeHeight = minPoint.Latitude - maxPoint.Latitude;
                  if (holeWidth > 5.0 || holeHeight > 5.0 || this.HasContext)
                  {
                    holeDrawn[h] = true;
                    GeoClasses.IntermediateCoordinates[] coordinates = this.holes[h];
                    PointF[] holeOutline = holeOutlines[h];
                    for (int j = 0; j < coordinates.Length; j++)
                    {
                      if (j % 10 == 0 && worker != null && worker.PollCancellation())
                      {
                        region.Dispose();
                        return result;
                      }
                      viewport.DrawIntermediatePoint(coordinates[j], minPoint, context);
                      holeOutline[j].X = (float)minPoint.Longitude;
                      holeOutline[j].Y = (float)minPoint.Latitude;
                    }
                    // Only rings with more than two points are cut out of the fill; a two-point
                    // hole is drawn later as a line.
                    if (holeOutline.Length > 2)
                    {
                      path = new GraphicsPath();
                      path.AddPolygon(holeOutline);
                      region.Exclude(path);
                      path.Dispose();
                    }
                  }
                  else
                  {
                    holeDrawn[h] = false;
                  }
                }
                else
                {
                  holeDrawn[h] = false;
                }
              }
              // The region is filled once all visible holes are excluded. It is disposed on this
              // path and on every cancellation path above.
              graphics.FillRegion(brush, region);
              region.Dispose();
              // Hole outlines are drawn after the fill so they sit on top of it.
              for (int h = 0; h < holeOutlines.Length; h++)
              {
                if (h % 10 == 0 && worker != null && worker.PollCancellation())
                {
                  return result;
                }
                if (holeDrawn[h])
                {
                  PointF[] holeOutline = holeOutlines[h];
                  if (holeOutline.Length > 2)
                  {
                    // When IsSimplified, a first pass 4 pixels wider in LineTextColor draws a
                    // halo. The pen is then reset to LineColor and LineWidth for the normal pass
                    // and later draws.
                    if (this.IsSimplified)
                    {
                      resources.LinePen.Color = this.LineTextColor;
                      resources.LinePen.Width = this.LineWidth + 4f;
                      graphics.DrawPolygon(resources.LinePen, holeOutline);
                      resources.LinePen.Color = this.LineColor;
                      resources.LinePen.Width = this.LineWidth;
                    }
                    graphics.DrawPolygon(resources.LinePen, holeOutline);
                  }
                  else if (holeOutline.Length == 2)
                  {
                    graphics.DrawLine(resources.LinePen, holeOutline[0], holeOutline[1]);
                  }
                }
              }
            }
            else
            {
              graphics.FillRegion(brush, region);
              region.Dispose();
            }
            if (this.IsSimplified)
            {
              resources.LinePen.Color = this.LineTextColor;
              resources.LinePen.Width = this.LineWidth + 4f;
              graphics.DrawPolygon(resources.LinePen, outline);
              resources.LinePen.Color = this.LineColor;
              resources.LinePen.Width = this.LineWidth;
            }
            graphics.DrawPolygon(resources.LinePen, outline);
          }
          else if (this.IntermediateCoordinates.Length == 2)
          {
            graphics.DrawLine(resources.LinePen, outline[0], outline[1]);
          }
          // When the centre is not usable, the label moves to the first vertex, but only if the
          // box is more than three image widths across. With imageWidth 10, the box must exceed 30
          // pixels in width or height; otherwise the centre is kept.
          if (!this.labelAtCenter)
          {
            int threshold = 3 * imageWidth;
            if (width > (double)threshold || height > (double)threshold)
            {
              labelX = outline[0].X;
              labelY = outline[0].Y;
            }
          }
          if (this.HasContext)
          {
            bool showLabels = resources.ShowLabels;
            // Markers are 16×16 images centred on each vertex by shifting 8 pixels left and up.
            Rectangle markerBounds = new Rectangle(0, 0, 16, 16);
            float originX = 0f;
            float originY = 0f;
            // With an Origin, lines join the first vertex to the origin and the origin to the last
            // vertex. The second line is skipped for a single-vertex shape.
            if (this.Origin != null)
            {
              viewport.DrawPoint(this.Origin.Latitude, this.Origin.Longitude, minPoint, context);
              originX = (float)minPoint.Longitude;
              originY = (float)minPoint.Latitude;
              graphics.DrawLine(resources.LinePen, outline[0].X, outline[0].Y, originX, originY);
              if (this.IntermediateCoordinates.Length > 1)
              {
                int last = outline.Length - 1;
                graphics.DrawLine(resources.LinePen, originX, originY, outline[last].X, outline[last].Y);
              }
            }
            for (int i = 0; i < outline.Length; i++)
            {
              if (i % 10 == 0 && worker != null && worker.PollCancellation())
              {
                return result;
              }
              markerBounds.X = (int)(outline[i].X - 8f);
              markerBounds.Y = (int)(outline[i].Y - 8f);
              // Selected vertices get SelectedMarker and the others get Marker. Each shared image
              // is locked while drawn, so only one caller draws with it at a time.
              if (this.IntermediateCoordinates[i].IsSelect)
              {
                lock (resources.SelectedMarker)
                {
                  graphics.DrawImageUnscaledAndClipped(resources.SelectedMarker, markerBounds);
                }
              }
              else
              {
                lock (resources.Marker)
                {
                  graphics.DrawImageUnscaledAndClipped(resources.Marker, markerBounds);
                }
              }
            }
            // Hole markers appear only for holes drawn in this pass, and only when the outer ring
            // has at least three points, which is the same case in which holeDrawn was filled.
            if (outline.Length > 2 && holeOutlines != null)
            {
              for (int h = 0; h < holeOutlines.Length; h++)
              {
                if (h % 10 == 0 && worker != null && worker.PollCancellation())
                {
                  return result;
                }
                if (holeDrawn[h])
                {
                  GeoClasses.IntermediateCoordinates[] coordinates = this.holes[h];
                  PointF[] holeOutline = holeOutlines[h];
                  for (int j = 0; j < holeOutline.Length; j++)
                  {
                    if (j % 10 == 0 && worker != null && worker.PollCancellation())
                    {
                      return result;
                    }
                    markerBounds.X = (int)(holeOutline[j].X - 8f);
                    markerBounds.Y = (int)(holeOutline[j].Y - 8f);
                    if (coordinates[j].IsSelect)
                    {
                      lock (resources.SelectedMarker)
                      {
                        graphics.DrawImageUnscaledAndClipped(resources.SelectedMarker, markerBounds);
                      }
                    }
                    else
                    {
                      lock (resources.Marker)
                      {
                        graphics.DrawImageUnscaledAndClipped(resources.Marker, markerBounds);
                      }
                    }
                  }
                }
              }
            }
            if (showLabels)
            {
              int clipLeft = resources.ClipLeft;
              int clipTop = resources.ClipTop;
              int clipRight = resources.ClipRight;
              int clipBottom = resources.ClipBottom;
              // DrawSegments labels the outer edges using SegmentLengths, and a true result ends
              // rendering at once with result.IsVisible still false. Each drawn hole is handled
              // the same way, using its lengths from holeSegmentLengths.
              if (this.DrawSegments(graphics, outline, this.SegmentLengths, resources, clipLeft, clipTop, clipRight, clipBottom, worker, false))
              {
                return result;
              }
              if (outline.Length > 2 && holeOutlines != null)
              {
                for (int h = 0; h < holeOutlines.Length; h++)
                {
                  if (holeDrawn[h] && this.DrawSegments(graphics, holeOutlines[h], this.holeSegmentLengths[h], resources, clipLeft, clipTop, clipRight, clipBottom, worker, false))
                  {
                    return result;
                  }
                }
              }
              // Origin distances are measured geographically with GetDistance and labelled along
              // the two origin lines. The last-vertex distance is always computed but is drawn
              // only when there is more than one vertex.
              if (this.Origin != null)
              {
                double distance = Mathematics.GetDistance(this.IntermediateCoordinates[0].Latitude, this.IntermediateCoordinates[0].Longitude, this.Origin.Latitude, this.Origin.Longitude);
                this.DrawSegmentLabel(graphics, resources, distance, outline[0].X, outline[0].Y, originX, originY, false, clipLeft, clipTop, clipRight, clipBottom);
                int last = this.IntermediateCoordinates.Length - 1;
                distance = Mathematics.GetDistance(this.IntermediateCoordinates[last].Latitude, this.IntermediateCoordinates[last].Longitude, this.Origin.Latitude, this.Origin.Longitude);
                if (this.IntermediateCoordinates.Length > 1)
                {
                  this.DrawSegmentLabel(graphics, resources, distance, outline[last].X, outline[last].Y, originX, originY, false, clipLeft, clipTop, clipRight, clipBottom);
                }
              }
            }
          }
          // A fully drawn shape is reported visible and active. Count is the image width,
          // Width/Height are the chosen label x/y in screen pixels, Weight is the box width and
          // IsEnabled says whether an image was found.
          result.IsVisible = true;
          result.IsActive = true;
          result.Count = imageWidth;
          result.Width = labelX;
          result.Height = labelY;
          result.Weight = width;
          result.IsEnabled = hasImage;
        }
        else if (hasImage)
        {
          // A shape too small to draw but with an image is reported visible yet inactive, with its
          // label at the box centre.
          result.IsVisible = true;
          result.IsActive = false;
          result.Count = imageWidth;
          result.Width = labelX;
          result.Height = labelY;
          result.Weight = width;
          result.IsEnabled = hasImage;
        }
      }
      else if (this.HasContext && this.Origin != null)
      {
        // When the box is off the clip area, context mode with an Origin still draws the lines
        // from the first and last vertex to the origin and, with labels on, their distances.
        resources.LinePen.Color = this.LineColor;
        resources.LinePen.Width = this.LineWidth;
        viewport.DrawIntermediatePoint(this.IntermediateCoordinates[0], minPoint, context);
        viewport.DrawPoint(this.Origin.Latitude, this.Origin.Longitude, maxPoint, context);
        float firstX = (float)minPoint.Longitude;
        float firstY = (float)minPoint.Latitude;
        float originX = (float)maxPoint.Longitude;
        float originY = (float)maxPoint.Latitude;
        // lastX/lastY stay 0 for a single vertex; they are only used under the same Length > 1
        // check.
        float lastX = 0f;
        float lastY = 0f;
        graphics.DrawLine(resources.LinePen, firstX, firstY, originX, originY);
        if (this.IntermediateCoordinates.Length > 1)
        {
          int last = this.IntermediateCoordinates.Length - 1;
          viewport.DrawIntermediatePoint(this.IntermediateCoordinates[last], minPoint, context);
          lastX = (float)minPoint.Longitude;
          lastY = (float)minPoint.Latitude;
          graphics.DrawLine(resources.LinePen, originX, originY, lastX, lastY);
        }
        if (resources.ShowLabels)
        {
          int clipLeft = resources.ClipLeft;
          int clipTop = resources.ClipTop;
          int clipRight = resources.ClipRight;
          int clipBottom = resources.ClipBottom;
          double distance = Mathematics.GetDistance(this.IntermediateCoordinates[0].Latitude, this.IntermediateCoordinates[0].Longitude, this.Origin.Latitude, this.Origin.Longitude);
          this.DrawSegmentLabel(graphics, resources, distance, firstX, firstY, originX, originY, false, clipLeft, clipTop, clipRight, clipBottom);
          if (this.IntermediateCoordinates.Length > 1)
          {
            int last = this.IntermediateCoordinates.Length - 1;
            distance = Mathematics.GetDistance(this.IntermediateCoordinates[last].Latitude, this.IntermediateCoordinates[last].Longitude, this.Origin.Latitude, this.Origin.Longitude);
            this.DrawSegmentLabel(graphics, resources, distance, lastX, lastY, originX, originY, false, clipLeft, clipTop, clipRight, clipBottom);
          }
        }
      }
    }
    // Also reached for a shape with no vertices, which gives IsVisible false.
    return result;
  }

  /// <summary>
  /// Reports whether screen point (x,y) hits the filled area; this needs at least three vertices
  /// and a box that overlaps the view. If the box exceeds the image width (at least 10 pixels) in
  /// either direction, the outer ring is projected into ScreenOutline and the point must be inside
  /// or on it, but not inside or on any visible hole larger than 5 pixels. Otherwise, with an
  /// image, ContainsPoint decides using the box centre.
  /// </summary>
  internal override bool HitTest(double x, double y, MapViewport viewport, object context, Overlay.OverlayResources resources)
  {
    if (this.IntermediateCoordinates.Length > 2)
    {
      PointDouble minPoint = resources.MinPoint;
      PointDouble maxPoint = resources.MaxPoint;
      viewport.DrawPoint(this.MinLat, this.MinLng, minPoint, context);
      viewport.DrawPoint(this.MaxLat, this.MaxLng, maxPoint, context);
      if (resources.ClipLeft < maxPoint.Longitude && minPoint.Longitude < resources.ClipRight && resources.ClipTop < minPoint.Latitude && maxPoint.Latitude < resources.ClipBottom)
      {
        int imageWidth = 10;
        bool hasImage = this.TryGetImageWidth(ref imageWidth, resources);
        // The threshold has a floor of 10, so a 6-pixel image still uses 10.
        if (imageWidth < 10)
        {
          imageWidth = 10;
        }
        if (maxPoint.Longitude - minPoint.Longitude > (double)imageWidth || minPoint.Latitude - maxPoint.Latitude > (double)imageWidth)
        {
          for (int i = 0; i < this.IntermediateCoordinates.Length; i++)
          {
            viewport.DrawIntermediatePoint(this.IntermediateCoordinates[i], minPoint, context);
            this.ScreenOutline[i].X = (float)minPoint.Longitude;
            this.ScreenOutline[i].Y = (float)minPoint.Latitude;
          }
          if (Mathematics.pointInsidePoligon(x, y, this.ScreenOutline) == ePointToPoly.outer)
          {
            return false;
          }
          if (this.holes != null)
          {
            for (int h = 0; h < this.holes.Length; h++)
            {
              viewport.DrawPoint(this.holeExtents[h].MinLatitude, this.holeExtents[h].MinLongitude, minPoint, context);
              viewport.DrawPoint(this.holeExtents[h].MaxLatitude, this.holeExtents[h].MaxLongitude, maxPoint, context);
              if (resources.ClipLeft < maxPoint.Longitude && minPoint.Longitude < resources.ClipRight && resources.ClipTop < minPoint.Latitude && maxPoint.Latitude < resources.ClipBottom)
              {
                // Unlike Render, there is no context-mode exception here: a hole of 5 pixels or
                // less is treated as filled area.
                if (maxPoint.Longitude - minPoint.Longitude > 5.0 || minPoint.Latitude - maxPoint.Latitude > 5.0)
                {
                  GeoClasses.IntermediateCoordinates[] coordinates = this.holes[h];
                  if (coordinates.Length > 2)
                  {
                    PointF[] holePoints = this.holeHitPoints[h];
                    for (int j = 0; j < coordinates.Length; j++)
                    {
                      viewport.DrawIntermediatePoint(coordinates[j], minPoint, context);
                      holePoints[j].X = (float)minPoint.Longitude;
                      holePoints[j].Y = (float)minPoint.Latitude;
                    }
                    if (Mathematics.pointInsidePoligon(x, y, holePoints) != ePointToPoly.outer)
                    {
                      return false;
                    }
                  }
                }
              }
            }
          }
          return true;
        }
        if (hasImage)
        {
          return this.ContainsPoint((maxPoint.Longitude + minPoint.Longitude) / 2.0, (minPoint.Latitude + maxPoint.Latitude) / 2.0, x, y);
        }
      }
    }
    return false;
  }

  /// <summary>
  /// Returns true only when every projected outer vertex lies strictly inside the rectangle from
  /// first to second, so the ring must be wholly enclosed. No swap is done, so first must be the
  /// smaller corner. The test runs only when the box overlaps the clip area.
  /// </summary>
  internal override bool HitTest(PointDouble first, PointDouble second, MapViewport viewport, object context, Overlay.OverlayResources resources)
  {
    if (this.IntermediateCoordinates.Length > 2)
    {
      PointDouble point = resources.MinPoint;
      PointDouble maxPoint = resources.MaxPoint;
      viewport.DrawPoint(this.MinLat, this.MinLng, point, context);
      viewport.DrawPoint(this.MaxLat, this.MaxLng, maxPoint, context);
      if (resources.ClipLeft < maxPoint.Longitude && point.Longitude < resources.ClipRight && resources.ClipTop < point.Latitude && maxPoint.Latitude < resources.ClipBottom)
      {
        double left = double.MaxValue;
        double right = double.MinValue;
        double top = double.MaxValue;
        double bottom = double.MinValue;
        for (int i = 0; i < this.IntermediateCoordinates.Length; i++)
        {
          viewport.DrawIntermediatePoint(this.IntermediateCoordinates[i], point, context);
          double pointX = point.Longitude;
          double pointY = point.Latitude;
          if (left > pointX)
          {
            left = pointX;
          }
          if (right < pointX)
          {
            right = pointX;
          }
          if (top > pointY)
          {
            top = pointY;
          }
          if (bottom < pointY)
          {
            bottom = pointY;
          }
        }
        return first.Longitude < left && right < second.Longitude && first.Latitude < top && bottom < second.Latitude;
      }
    }
    return false;
  }

  /// <summary>
  /// Finds what lies under (x,y), in this order: an outer vertex, a hole vertex, an outer edge, a
  /// hole edge. A vertex hit returns its index, the vertex and the offset from the click. An edge
  /// hit returns the nearest point on the edge as new coordinates. The last two arguments carry the
  /// hole flag and index, false and -1 for the outer ring. Null means nothing is near.
  /// </summary>
  internal override RouteSegmentSet CreateHandle(double x, double y, MapViewport viewport, object context)
  {
    if (this.IntermediateCoordinates.Length != 0)
    {
      int left = 0;
      int top = 0;
      int right = viewport.ViewWidth;
      int bottom = viewport.ViewHeight;
      PointDouble point = new PointDouble();
      // Every vertex is projected into ScreenOutline here, and the edge pass below reads those
      // values; it only runs after all of them are refreshed, because a vertex hit returns first.
      for (int i = 0; i < this.IntermediateCoordinates.Length; i++)
      {
        viewport.DrawIntermediatePoint(this.IntermediateCoordinates[i], point, context);
        float pointX = (float)point.Longitude;
        float pointY = (float)point.Latitude;
        this.ScreenOutline[i].X = pointX;
        this.ScreenOutline[i].Y = pointY;
        float markerLeft = pointX - 8f;
        float markerRight = pointX + 8f;
        float markerTop = pointY - 8f;
        float markerBottom = pointY + 8f;
        // A vertex is hit when the point is strictly inside the 16×16 square around it; a vertex
        // at (100,50) takes x in (92,108) and y in (42,58).
        if (markerLeft < x && x < markerRight && markerTop < y && y < markerBottom)
        {
          return new RouteSegmentSet(i, true, this.IntermediateCoordinates[i], new PointF((float)((double)pointX - x), (float)((double)pointY - y)), false, -1);
        }
      }
      // Hole vertices are considered only when the outer ring has three or more points. Their
      // projections are stored in holeHitPoints for the hole edge pass.
      if (this.IntermediateCoordinates.Length > 2 && this.holes != null)
      {
        for (int h = 0; h < this.holes.Length; h++)
        {
          GeoClasses.IntermediateCoordinates[] coordinates = this.holes[h];
          PointF[] holePoints = this.holeHitPoints[h];
          for (int j = 0; j < coordinates.Length; j++)
          {
            viewport.DrawIntermediatePoint(coordinates[j], point, context);
            float pointX = (float)point.Longitude;
            float pointY = (float)point.Latitude;
            holePoints[j].X = pointX;
            holePoints[j].Y = pointY;
            float markerLeft = pointX - 8f;
            float markerRight = pointX + 8f;
            float markerTop = pointY - 8f;
            float markerBottom = pointY + 8f;
            if (markerLeft < x && x < markerRight && markerTop < y && y < markerBottom)
            {
              return new RouteSegmentSet(j, true, coordinates[j], new PointF((float)((double)pointX - x), (float)((double)pointY - y)), true, h);
            }
          }
        }
      }
      // Outcodes in the Cohen–Sutherland manner against the view rectangle
      // (0,0)–(ViewWidth,ViewHeight): bit 1 is left, 2 above, 4 right, 8 below.
      float startX = this.ScreenOutline[0].X;
      float startY = this.ScreenOutline[0].Y;
      int startCode = 0;
      if (startX < left)
      {
        startCode |= 1;
      }
      else if (startX >= right)
      {
        startCode |= 4;
      }
      if (startY < top)
      {
        startCode |= 2;
      }
      else if (startY >= bottom)
      {
        startCode |= 8;
      }
      // i runs from 1 to Length so that index wraps to 0 on the last step, which tests the closing
      // edge. The returned number is i, the end vertex index, so 4 vertices give edges numbered 1,
      // 2, 3 and 4 (edge 3→0).
      for (int i = 1; i < this.ScreenOutline.Length + 1; i++)
      {
        int index = i % this.ScreenOutline.Length;
        float endX = this.ScreenOutline[index].X;
        float endY = this.ScreenOutline[index].Y;
        int endCode = 0;
        if (endX < left)
        {
          endCode |= 1;
        }
        else if (endX >= right)
        {
          endCode |= 4;
        }
        if (endY < top)
        {
          endCode |= 2;
        }
        else if (endY >= bottom)
        {
          endCode |= 8;
        }
        // An edge whose ends share an outside bit lies wholly off-view and is skipped. Any other
        // edge is accepted when DistanceFromPointToLineSegment returns less than 64 for the click.
        if ((startCode & endCode) == 0 && Mathematics.DistanceFromPointToLineSegment((double)startX, (double)startY, (double)endX, (double)endY, x, y) < 64.0)
        {
          PointDouble nearest = new PointDouble();
          Mathematics.GetPointOnSegment((double)startX, (double)startY, (double)endX, (double)endY, x, y, nearest);
          double nearestX = nearest.Longitude;
          double nearestY = nearest.Latitude;
          // nearestX/nearestY keep the screen point before DrawRoutePoint writes into nearest. The
          // updated Latitude/Longitude of nearest set the returned coordinates, while the offset
          // uses the saved screen values.
          viewport.DrawRoutePoint(nearestX, nearestY, nearest, context);
          GeoClasses.IntermediateCoordinates coordinates = default(GeoClasses.IntermediateCoordinates);
          coordinates.SetIntermediateCoordinates(nearest.Latitude, nearest.Longitude);
          return new RouteSegmentSet(i, false, coordinates, new PointF((float)(nearestX - x), (float)(nearestY - y)), false, -1);
        }
        startCode = endCode;
        startX = endX;
        startY = endY;
      }
      // Hole edges are tried only when no outer edge matched. They use the holeHitPoints filled by
      // the hole vertex pass above; a hole with one point has no edge.
      if (this.IntermediateCoordinates.Length > 2 && this.holes != null)
      {
        for (int h = 0; h < this.holes.Length; h++)
        {
          PointF[] holePoints = this.holeHitPoints[h];
          if (holePoints.Length > 1)
          {
            startX = holePoints[0].X;
            startY = holePoints[0].Y;
            startCode = 0;
            if (startX < left)
            {
              startCode |= 1;
            }
            else if (startX >= right)
            {
              startCode |= 4;
            }
            if (startY < top)
            {
              startCode |= 2;
            }
            else if (startY >= bottom)
            {
              startCode |= 8;
            }
            for (int i = 1; i < holePoints.Length + 1; i++)
            {
              int index = i % holePoints.Length;
              float endX = holePoints[index].X;
              float endY = holePoints[index].Y;
              int endCode = 0;
              if (endX < left)
              {
                endCode |= 1;
              }
              else if (endX >= right)
              {
                endCode |= 4;
              }
              if (endY < top)
              {
                endCode |= 2;
              }
              else if (endY >= bottom)
              {
                endCode |= 8;
              }
              if ((startCode & endCode) == 0 && Mathematics.DistanceFromPointToLineSegment((double)startX, (double)startY, (double)endX, (double)endY, x, y) < 64.0)
              {
                PointDouble nearest = new PointDouble();
                Mathematics.GetPointOnSegment((double)startX, (double)startY, (double)endX, (double)endY, x, y, nearest);
                double nearestX = nearest.Longitude;
                double nearestY = nearest.Latitude;
                viewport.DrawRoutePoint(nearestX, nearestY, nearest, context);
                GeoClasses.IntermediateCoordinates coordinates = default(GeoClasses.IntermediateCoordinates);
                coordinates.SetIntermediateCoordinates(nearest.Latitude, nearest.Longitude);
                return new RouteSegmentSet(i, false, coordinates, new PointF((float)(nearestX - x), (float)(nearestY - y)), true, h);
              }
              startCode = endCode;
              startX = endX;
              startY = endY;
            }
          }
        }
      }
      return null;
    }
    return null;
  }

  /// <summary>
  /// Rectangle selection: corners are normalised so that x1&lt;x2 and y1&lt;y2, and a zero-width or
  /// zero-height rectangle returns null. A vertex is picked only if its whole 16×16 marker lies
  /// strictly inside. Outer and hole vertices go into one RouteSegmentSet, with hole vertices
  /// tagged by hole index; null means nothing was picked or the ring has fewer than three points.
  /// </summary>
  internal override RouteSegmentSet CreateHandle(int x1, int y1, int x2, int y2, MapViewport viewport, object context)
  {
    if (this.IntermediateCoordinates.Length > 2)
    {
      if (x1 == x2 || y1 == y2)
      {
        return null;
      }
      if (x1 > x2)
      {
        int swap = x2;
        x2 = x1;
        x1 = swap;
      }
      if (y1 > y2)
      {
        int swap = y2;
        y2 = y1;
        y1 = swap;
      }
      List<RouteSegment> segments = new List<RouteSegment>();
      PointDouble point = new PointDouble();
      for (int i = 0; i < this.IntermediateCoordinates.Length; i++)
      {
        viewport.DrawIntermediatePoint(this.IntermediateCoordinates[i], point, context);
        float pointX = (float)point.Longitude;
        float pointY = (float)point.Latitude;
        float markerLeft = pointX - 8f;
        float markerRight = pointX + 8f;
        float markerTop = pointY - 8f;
        float markerBottom = pointY + 8f;
        if (markerLeft > x1 && x2 > markerRight && markerTop > y1 && y2 > markerBottom)
        {
          segments.Add(new RouteSegment(i, this.IntermediateCoordinates[i], false, -1));
        }
      }
      if (this.holes != null)
      {
        for (int h = 0; h < this.holes.Length; h++)
        {
          GeoClasses.IntermediateCoordinates[] coordinates = this.holes[h];
          for (int j = 0; j < coordinates.Length; j++)
          {
            viewport.DrawIntermediatePoint(coordinates[j], point, context);
            float pointX = (float)point.Longitude;
            float pointY = (float)point.Latitude;
            float markerLeft = pointX - 8f;
            float markerRight = pointX + 8f;
            float markerTop = pointY - 8f;
            float markerBottom = pointY + 8f;
            if (markerLeft > x1 && x2 > markerRight && markerTop > y1 && y2 > markerBottom)
            {
              segments.Add(new RouteSegment(j, coordinates[j], true, h));
            }
          }
        }
      }
      if (segments.Count > 0)
      {
        return new RouteSegmentSet(segments.ToArray(), new PointF(0f, 0f), true);
      }
    }
    return null;
  }

  /// <summary>
  /// Sets IsSelect on each vertex named in selection. Segments with IsLast set address
  /// holes[Key][Id], and the rest address IntermediateCoordinates[Id]. Indices past the end of the
  /// arrays are skipped.
  /// </summary>
  internal override void ApplySegments(RouteSegmentSet selection, bool selected)
  {
    RouteSegment[] segments = selection.Segments;
    foreach (RouteSegment segment in segments)
    {
      int index = segment.Id;
      if (segment.IsLast)
      {
        int holeIndex = segment.Key;
        if (holeIndex < this.holes.Length && index < this.holes[holeIndex].Length)
        {
          this.holes[holeIndex][index].IsSelect = selected;
        }
      }
      else if (index < this.IntermediateCoordinates.Length)
      {
        this.IntermediateCoordinates[index].IsSelect = selected;
      }
    }
  }

  /// <summary>
  /// Only when the base test returns true and both objects are polygons with at least three points
  /// does this return what IsCrossPolygone reports for the two outer rings. Every other case gives
  /// false, including a true base result for non-polygons.
  /// </summary>
  internal override bool IsBoundsDisjoint(Overlay other)
  {
    bool result = base.IsBoundsDisjoint(other);
    if (result)
    {
      KML.KMLPolygon polygon = this.GeoObject as KML.KMLPolygon;
      KML.KMLPolygon otherPolygon = other.GeoObject as KML.KMLPolygon;
      if (polygon != null && otherPolygon != null && ((KML.KMLMultipointObject)polygon).Points.Count > 2 && ((KML.KMLMultipointObject)otherPolygon).Points.Count > 2)
      {
        return Mathematics.IsCrossPolygone(((KML.KMLMultipointObject)polygon).Points, ((KML.KMLMultipointObject)otherPolygon).Points);
      }
    }
    return false;
  }

  /// <summary>
  /// Returns true only when Intersects(other) holds, both are polygons with at least three points,
  /// the other polygon's first vertex is strictly inside this ring (on the edge does not count),
  /// and the rings do not cross. Holes are not considered.
  /// </summary>
  internal override bool IsContainedBy(Overlay other)
  {
    bool result = this.Intersects(other);
    if (result)
    {
      KML.KMLPolygon polygon = this.GeoObject as KML.KMLPolygon;
      KML.KMLPolygon otherPolygon = other.GeoObject as KML.KMLPolygon;
      if (polygon != null && otherPolygon != null && ((KML.KMLMultipointObject)polygon).Points.Count > 2 && ((KML.KMLMultipointObject)otherPolygon).Points.Count > 2)
      {
        KML.KMLSinglePoint firstPoint = ((KML.KMLMultipointObject)otherPolygon).Points[0];
        if (Mathematics.pointInsidePoligon(firstPoint.Lng, firstPoint.Lat, ((KML.KMLMultipointObject)polygon).Points) == ePointToPoly.inner)
        {
          return !Mathematics.IsCrossPolygone(((KML.KMLMultipointObject)polygon).Points, ((KML.KMLMultipointObject)otherPolygon).Points);
        }
      }
    }
    return false;
  }

  /// <summary>
  /// Writes the polygon as a text file in this order: four header lines, a style line, the outer
  /// vertex count, one line per outer vertex, then one line per vertex of every hole with at least
  /// three points. Returns false for a null or short polygon, or when writing throws, which is
  /// traced. For example, 5 outer points and holes of 4 and 2 points give 6+5+4 = 15 lines.
  /// </summary>
  internal static bool ExportPolygon(string path, KML.KMLPolygon polygon, KML.KMLStyle style)
  {
    if (polygon != null && ((KML.KMLMultipointObject)polygon).Points != null && ((KML.KMLMultipointObject)polygon).Points.Count > 2)
    {
      try
      {
        List<List<KML.KMLSinglePoint>> holeLists = polygon.Holes;
        int holePointCount = 0;
        if (holeLists != null && holeLists.Count > 0)
        {
          for (int i = 0; i < holeLists.Count; i++)
          {
            if (holeLists[i].Count > 2)
            {
              holePointCount += holeLists[i].Count;
            }
          }
        }
        List<KML.KMLSinglePoint> points = ((KML.KMLMultipointObject)polygon).Points;
        // Six fixed lines plus the points. holePointCount counts only holes with more than two
        // points, matching those written below.
        string[] lines = new string[points.Count + 6 + holePointCount];
        lines[0] = ResourceStringTable.GetString(14523);
        lines[1] = ResourceStringTable.GetString(14514);
        lines[2] = ResourceStringTable.GetString(14500);
        lines[3] = ResourceStringTable.GetString(14483);
        // The name loses the same resource string that separates fields on the style line, so it
        // cannot add fields.
        string name = ((KML.KMLBaseObject)polygon).Name.Replace(ResourceStringTable.GetString(14512), "");
        // These defaults apply when there is no style, or when its fill or line part is missing.
        int lineWidth = 3;
        int lineColor = 8323298;
        int fillColor = 2021376;
        if (style != null)
        {
          if (style.Fill != null)
          {
            Color color = ((KML.KMLStyleLabel)style.Fill).Color;
            // Packs the colour with blue in bits 16–23, green in 8–15 and red in 0–7; alpha is
            // dropped.
            fillColor = color.B << 16 | color.G << 8 | color.R;
          }
          if (style.Line != null)
          {
            // The int cast truncates the width toward zero, so 2.7 becomes 2.
            lineWidth = (int)style.Line.Width;
            Color color = ((KML.KMLStyleLabel)style.Line).Color;
            lineColor = color.B << 16 | color.G << 8 | color.R;
          }
        }
        lines[4] = ResourceStringTable.GetString(14562) + lineWidth.ToString() + ResourceStringTable.GetString(14512) + lineColor.ToString() + ResourceStringTable.GetString(14512) + name + ResourceStringTable.GetString(14575) + fillColor.ToString() + ResourceStringTable.GetString(14582);
        lines[5] = points.Count.ToString();
        for (int i = 0; i < points.Count; i++)
        {
          KML.KMLSinglePoint point = points[i];
          // Invariant culture keeps a dot as the decimal separator whatever the system locale is.
          lines[6 + i] = string.Format(CultureInfo.InvariantCulture, ResourceStringTable.GetString(14579), point.Lat, point.Lng);
        }
        if (holePointCount > 0)
        {
          // offset starts after the outer vertices and advances by each written hole's point
          // count, so the holes follow one another with no gaps.
          int offset = 6 + points.Count;
          for (int h = 0; h < holeLists.Count; h++)
          {
            points = holeLists[h];
            if (points.Count > 2)
            {
              for (int i = 0; i < points.Count; i++)
              {
                // The first vertex of each hole gets one flag string and later vertices another,
                // marking where each hole starts.
                string flags = i > 0 ? ResourceStringTable.GetString(14359) : ResourceStringTable.GetString(14344);
                KML.KMLSinglePoint point = points[i];
                lines[offset + i] = string.Format(CultureInfo.InvariantCulture, ResourceStringTable.GetString(14354), point.Lat, point.Lng, flags);
              }
              offset += points.Count;
            }
          }
        }
        // The file is written in code page 1251 (Windows Cyrillic), and WriteAllLines replaces any
        // existing file.
        File.WriteAllLines(path, lines, Encoding.GetEncoding(1251));
        return true;
      }
      catch (Exception ex)
      {
        Trace.WriteLine(ResourceStringTable.GetString(14376) + ex.Message);
      }
    }
    return false;
  }

  /// <summary>
  /// True when there are at least three vertices and the projected bounding box overlaps the clip
  /// area; only the box is tested, not the ring itself.
  /// </summary>
  internal override bool IsVisible(MapViewport viewport, object context, Overlay.OverlayResources resources)
  {
    if (this.IntermediateCoordinates.Length > 2)
    {
      PointDouble minPoint = resources.MinPoint;
      PointDouble maxPoint = resources.MaxPoint;
      viewport.DrawPoint(this.MinLat, this.MinLng, minPoint, context);
      viewport.DrawPoint(this.MaxLat, this.MaxLng, maxPoint, context);
      return resources.ClipLeft < maxPoint.Longitude && minPoint.Longitude < resources.ClipRight && resources.ClipTop < minPoint.Latitude && maxPoint.Latitude < resources.ClipBottom;
    }
    return false;
  }

  /// <summary>
  /// True only for a KMLPolygon with more than two outer points; holes are not checked.
  /// </summary>
  internal static bool HasValidRing(KML.KMLGeoObject geoObject)
  {
    return geoObject is KML.KMLPolygon && ((KML.KMLMultipointObject)(geoObject as KML.KMLPolygon)).Points.Count > 2;
  }

  /// <summary>
  /// Geographic points of each hole, in the same struct type as the outer ring; null when the
  /// polygon has no holes.
  /// </summary>
  private GeoClasses.IntermediateCoordinates[][] holes;

  /// <summary>
  /// Geographic bounding box of each hole, set by the constructor and projected for the size and
  /// clip tests.
  /// </summary>
  private PolygonShape.HoleExtent[] holeExtents;

  /// <summary>
  /// Whether each hole was drawn in the last worker-mode render.
  /// </summary>
  private bool[] holeVisible;

  /// <summary>
  /// Screen points of each hole, cached by Render in worker mode.
  /// </summary>
  private PointF[][] holeScreenPoints;

  /// <summary>
  /// Screen points of each hole refilled by HitTest and CreateHandle, kept apart from the render
  /// cache.
  /// </summary>
  private PointF[][] holeHitPoints;

  /// <summary>
  /// Created only in context mode. Each hole gets N lengths when closed, 1 for two points and null
  /// for one point.
  /// </summary>
  private double[][] holeSegmentLengths;

  /// <summary>
  /// True while the centre of the outer bounding box lies inside or on the outer ring and outside
  /// every hole.
  /// </summary>
  private bool labelAtCenter = true;

  /// <summary>
  /// Minimum and maximum latitude and longitude of one hole.
  /// </summary>
  private struct HoleExtent
  {
    internal double MinLatitude;

    internal double MinLongitude;

    internal double MaxLatitude;

    internal double MaxLongitude;
  }
}
