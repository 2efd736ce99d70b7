/*
 * Renders a map frame to an off-screen bitmap and handles the control's painting, refresh timer
 * and vector-map queries. RenderMapBitmap lets one of three map back ends draw the base map, then
 * draws geofences, track and cars on top, and adds a car marker when no auto-scaling border is
 * given. The other members route vector-only work to VectorMapControl and report panel and layer
 * state. PaintMap shares bufferBitmap, isImageCached, isEnabled and mapDrawer with the render
 * path, so it can redraw from the cached bitmap or start or cancel a render.
 */
using AGInterfaces;
using AGInterfaces.UI;
using JallaDex;
using GeoClasses;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Windows.Forms;

namespace JallaDex.UI
{
  public partial class ucMapViewerArea : UserControl
  {
    internal Bitmap RenderMapBitmap(DrawFrameMapOptions e, double bottomLeftLongitude, double topRightLatitude,
      int width, int height, int dpi, double objectMapToPixelsMultiplier, bool isUseFastReading, TrackRenderSettings renderSettings)
    {
      Bitmap bitmap;
      object objectMap;
      object drawnMap;
      MapViewport drawingMap;
      Color mapBackgroundColor;
      Graphics graphics;
      ImageAttributes imageAttributes;
      Rectangle carRectangle;
      PointDouble pointPixels;
      ColorMatrix colorMatrix;

      objectMap = e.objectMap;
      // A zero or negative size or a missing map object returns null before any bitmap or Graphics
      // is created, so the caller has nothing to dispose.
      if (width <= 0 || height <= 0 || objectMap == null)
        return null;

      BorderFrameMap autoScalingBorder = renderSettings.AutoScalingBorder;
      bool isDrawStatuses = renderSettings.IsDrawStatuses;
      AGMapType mapType = e.agMapType;

      // Frames with more pixels than this threshold use 2 bytes per pixel instead of 4, which
      // halves the bitmap's memory at the cost of alpha and color depth.
      PixelFormat pixelFormat = width * height > 536848900 ? PixelFormat.Format16bppRgb555 : PixelFormat.Format32bppArgb;
      bitmap = new Bitmap(width, height, pixelFormat);

      graphics = Graphics.FromImage(bitmap);
      graphics.Clear(e.backgroundMapColor);

      drawnMap = null;
      drawingMap = null;

      // Each branch must assign mapBackgroundColor through its out argument or explicitly. Each
      // branch also picks the viewport object that later turns coordinates into pixels for the
      // overlays and the marker.
      if (mapType == AGMapType.VectorMap)
      {
        drawnMap = VectorMapControl.PrepareMapImage(
          bitmap, objectMap, bottomLeftLongitude, topRightLatitude,
          objectMapToPixelsMultiplier, isUseFastReading, autoScalingBorder,
          out mapBackgroundColor, isDrawStatuses, dpi, e.enabledMapPoi);
        if (drawnMap != null)
          drawingMap = OverviewMap;
        else
        {
          // If the back end returns nothing, the bitmap is released here, and the shared check
          // below disposes the Graphics and returns null.
          bitmap.Dispose();
          bitmap = null;
        }
      }
      else if (mapType == AGMapType.RasterMap)
      {
        drawnMap = RasterMapLayer.RenderMapFrame(
          bitmap, objectMap, bottomLeftLongitude, topRightLatitude,
          objectMapToPixelsMultiplier, isUseFastReading, autoScalingBorder,
          out mapBackgroundColor, isDrawStatuses);
        if (drawnMap != null)
        {
          drawingMap = rasterLayer;
          // External vector layers are drawn over the base map only for raster and internet maps,
          // and only after the base map has rendered into the same bitmap.
          if (e.arrayExternalVectorMap != null)
            RenderMapLayer(e.arrayExternalVectorMap,
              e.aExternalVectorMap, bitmap, drawingMap, drawnMap, null);
        }
        else
        {
          bitmap.Dispose();
          bitmap = null;
        }
      }
      else if (mapType == AGMapType.InternetMap)
      {
        string cachePath = e.cachePath;
        object[] aobjectAdditionalMaps = e.objectAdditionalMaps;

        drawnMap = MapTileLoader.DrawMapTiles(bitmap, objectMap,
            aobjectAdditionalMaps, cachePath,
            bottomLeftLongitude, topRightLatitude, objectMapToPixelsMultiplier, isUseFastReading,
            autoScalingBorder, out mapBackgroundColor,
            isDrawStatuses);

        if (drawnMap != null)
        {
          drawingMap = MapPainter;
          if (e.arrayExternalVectorMap != null)
            RenderMapLayer(e.arrayExternalVectorMap,
              e.aExternalVectorMap, bitmap, drawingMap, drawnMap, null);
        }
        else
        {
          bitmap.Dispose();
          bitmap = null;
        }
      }
      else
      {
        // An unknown map type still assigns the color because the out variable must be set on
        // every path, then falls through to the null return.
        mapBackgroundColor = Color.Black;
        bitmap.Dispose();
        bitmap = null;
      }

      if (bitmap == null)
      {
        graphics.Dispose();
        return null;
      }

      graphics.SmoothingMode = SmoothingMode.AntiAlias;
      graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
      object additionalPoints = null;

      // The geofence call runs first and may return extra points. Those are painted at the end,
      // after the track and car, so they stay on top of both.
      if (renderSettings.IsDrawGeoFences)
        additionalPoints = chpView.CreateItemImage(
            graphics, e.chpSetup, width, height, drawingMap, drawnMap, mapBackgroundColor);

      if (renderSettings.IsDrawTrack)
        SelectionState.CreateItemImage(
            graphics, e.trackSetup, width, height, drawingMap, drawnMap, mapBackgroundColor);

      if (renderSettings.IsDrawCar)
        Context.CreateItemImage(
            graphics, e.carsSetup, width, height, drawingMap, drawnMap, mapBackgroundColor);

      if (additionalPoints != null)
        chpView.PaintItemImage(
            graphics, e.chpSetup, width, height, drawingMap, drawnMap, additionalPoints);

      // With an auto-scaling border the frame is returned without the car marker overlay.
      if (autoScalingBorder != null)
      {
        graphics.Dispose();
        return bitmap;
      }

      pointPixels = new PointDouble();
      // Projects the frame's top-left geographic corner into pixels. Going by its use below,
      // Longitude holds x and Latitude holds y.
      drawingMap.DrawPoint(bottomLeftLongitude, topRightLatitude, pointPixels, drawnMap);

      // The marker is offset by markerRadius from the projected corner and spans markerSize in
      // both directions.
      carRectangle = new Rectangle((int)(pointPixels.Longitude - markerRadius), (int)(pointPixels.Latitude - markerRadius), markerSize, markerSize);

      imageAttributes = new ImageAttributes();
      colorMatrix = new ColorMatrix();

      // A new ColorMatrix is the identity, so with the zero ARGB background the overlay keeps its
      // colors. Any other background tints it through EditColorMatrix.
      if (mapBackgroundColor != Color.FromArgb(0))
        Mathematics.EditColorMatrix(mapBackgroundColor, colorMatrix);

      imageAttributes.SetColorMatrix(
          colorMatrix,
          ColorMatrixFlag.Default,
          ColorAdjustType.Bitmap);

      // Drawing happens under a lock on the shared overlay image, so other code that locks the
      // same image cannot use it at the same moment.
      lock (overlayImage)
      {
        graphics.DrawImage(overlayImage, carRectangle, 0, 0, markerSize, markerSize, GraphicsUnit.Pixel, imageAttributes);
      }

      imageAttributes.Dispose();
      graphics.Dispose();
      return bitmap;
    }

    /// <summary>
    /// Map matching runs only for vector maps. For other map types the call does nothing.
    /// </summary>
    internal void DrawTrackPoints(DrawFrameMapOptions e, TrackPointDouble[] locationObjects, double topRightLongitudeCurrentDrawFrame,
      double topRightLatitudeCurrentDrawFrame, double bottomLeftLongitudeCurrentDrawFrame,
      double bottomLeftLatitudeCurrentDrawFrame, double objectToPixels, CancellationPending cancellationPending)
    {
      object objectMap;

      objectMap = e.objectMap;

      if (e.agMapType == AGMapType.VectorMap)
      {
        VectorMapControl.RunMapMatching(objectMap,
          locationObjects,
          topRightLongitudeCurrentDrawFrame,
          topRightLatitudeCurrentDrawFrame,
          bottomLeftLongitudeCurrentDrawFrame,
          bottomLeftLatitudeCurrentDrawFrame,
          objectToPixels,
          cancellationPending);
      }
    }

    /// <summary>
    /// Fills baseReportStreetMap with streets along the track, and only for vector maps.
    /// </summary>
    internal void DrawStreetsMap(DrawFrameMapOptions e, TrackPointDouble[] locationObjects, double topRightLongitudeCurrentDrawFrame,
      double topRightLatitudeCurrentDrawFrame, double bottomLeftLongitudeCurrentDrawFrame,
      double bottomLeftLatitudeCurrentDrawFrame, double objectToPixels, 
      List<ReportStreetsMap> baseReportStreetMap, CancellationPending cancellationPending)
    {
      object objectMap;

      objectMap = e.objectMap;

      if (e.agMapType == AGMapType.VectorMap)
      {
        VectorMapControl.ReportStreetsOnTrack(objectMap,
          locationObjects,
          topRightLongitudeCurrentDrawFrame,
          topRightLatitudeCurrentDrawFrame,
          bottomLeftLongitudeCurrentDrawFrame,
          bottomLeftLatitudeCurrentDrawFrame,
          objectToPixels,
          baseReportStreetMap,
          cancellationPending);
      }
    }

    /// <summary>
    /// Returns null for any map type other than a vector map, so callers must handle a missing
    /// street set.
    /// </summary>
    internal VectorMapStreets GetVectorMapStreets(DrawFrameMapOptions e)
    {
      object objectMap;

      objectMap = e.objectMap;

      if (e.agMapType == AGMapType.VectorMap)
      {
        return VectorMapControl.CreateVectorMapStreets(objectMap);
      }

      return null;
    }

    /// <summary>
    /// Routing needs a vector map. Other map types return null without computing anything.
    /// </summary>
    internal RoutingPointDouble[] GetRoutingPoints(DrawFrameMapOptions e, double longitudeStart, double latitudeStart,
        double longitudeFinish, double latitudeFinish, SettingsRouteVectorMap settingsRoute,
        CancellationPending cancellationPending)
    {
      object objectMap;

      objectMap = e.objectMap;

      if (e.agMapType == AGMapType.VectorMap)
      {
        return VectorMapControl.GetRoutingPoints(objectMap,
          longitudeStart, latitudeStart, longitudeFinish, latitudeFinish, settingsRoute, cancellationPending);
      }

      return null;
    }

    /// <summary>
    /// Labels are enabled only while the checkpoint view, map settings and frame settings panels
    /// are all inactive.
    /// </summary>
    internal bool AreLabelsEnabled()
    {
      return !this.chpView.IsActive && !this.mapSettings.IsActive && !this.frameSettings.IsActive;
    }

    internal bool CanDrawChp()
    {
      return !this.chpView.IsActive;
    }

    internal bool CanDrawTrack()
    {
      return !this.chpView.IsActive;
    }

    /// <summary>
    /// Returns true when any layer listed after the given one is active. With layers [A, B, C] and
    /// only C active, A or B gives true, while C, the last layer, gives false. A layer not in the
    /// array gives false.
    /// </summary>
    internal bool ContainsSegment(ShellHost layer)
    {
      int layerIndex = Array.IndexOf(this.mapLayers, layer);

      if (layerIndex == -1)
        return false;

      for (layerIndex++; layerIndex < this.mapLayers.Length; layerIndex++)
      {
        if (this.mapLayers[layerIndex].IsActive)
          return true;
      }
      return false;
    }

    internal bool IsMapItemVisible(Guid checkGuid)
    {
      return this.chpView.IsActiveItem(checkGuid, this.MapViewport);
    }

    internal void SetExtraMapObjects(object[] infoForSynchronizeCompositeMaps)
    {
      this.cachedItems = infoForSynchronizeCompositeMaps;
    }
    
    /// <summary>
    /// Turns transparency into an opacity level, so a transparency of 55 gives 255 - 55 = 200.
    /// </summary>
    internal void SetAlphaLevel(int transparency)
    {
      this.alphaLevel = 255 - transparency;

      if (this.HasExtraMapObjects())
      {
        // Clearing isEnabled stops PaintMap from treating the cached bitmap as reusable, so the
        // invalidate leads to a fresh render at the new alpha.
        this.isEnabled = false;
        this.Invalidate();
      }
    }

    internal bool HasExtraMapObjects()
    {
      // Extra map objects count only for tile and raster viewports. A vector viewport always
      // reports false, even when cachedItems is set.
      if (this.MapViewport is MapTileLoader || this.MapViewport is RasterMapLayer)
        return this.cachedItems != null;

      return false;
    }

    /// <summary>
    /// With driver information shown, the checkpoint view gets the current UTC time. Otherwise it
    /// gets the start time of the selected car's route. With no car or no route the method returns
    /// false.
    /// </summary>
    internal bool IsUpdateDue(bool showInformationOnDrivers)
    {
      if (showInformationOnDrivers)
      {
        return this.chpView.SetLastUpdate(DateTime.UtcNow);
      }
      if (this.Context.SelectedCar != null)
      {
        if (this.Context.SelectedCar.RouteData != null)
        {
          return this.chpView.SetLastUpdate(this.Context.SelectedCar.RouteData.StartTime);
        }
      }
      return false;
    }

    internal bool RefreshCarPosition(bool setLastLocationCar)
    {
      CarInfoForMap carMapInfo = this.Context.SelectedCar;

      if (carMapInfo == null)
        return false;

      TripSegment tripSegment = this.Context.SelectedCar.RouteData;

      if (tripSegment == null)
        return false;

      // The flag picks the test: whether the viewport can move to the route coordinates, or
      // whether they are near a route point. The control repaints only when the chosen test
      // passes.
      if (setLastLocationCar)
      {
        if (!this.MapViewport.CanMoveToPoint(tripSegment.Coordinates))
          return false;

        this.Invalidate();
        return true;
      }

      if (!this.MapViewport.IsNearRoutePoint(tripSegment.Coordinates))
        return false;

      this.Invalidate();
      return true;
    }

    internal ExternalMapOptions GetExternalMapOptions()
    {
      if (this.generalInfoMap != null)
        return new ExternalMapOptions()
        {
            FileName = this.generalInfoMap.AbsFileName
        };
      return null;
    }

    internal SettingsFrameMap GetSettingsFrameMap()
    {
      BorderFrameMap borderFrameMap;

      // No settings are built unless the viewport has pending changes and the control has a
      // positive size.
      if (!this.MapViewport.HasPendingChanges() || this.Width <= 0 || this.Height <= 0)
        return null;

      borderFrameMap = this.MapViewport.CreateDefaultBorderFrame(this.Width, this.Height);

      if (borderFrameMap != null)
      {
        return new SettingsFrameMap()
        {
            IsDrawCar = true,
            IsDrawTrack = true,
            IsDrawGeoFences = true,
            autoScalingBorder = borderFrameMap
        };
      }

      return null;
    }

    /// <summary>
    /// The timer is stopped on both paths. A pending selection also resets the interval to 1500 ms
    /// and clears the flag, and the return value tells the caller whether a selection was pending.
    /// </summary>
    internal bool ProcessRefreshTimer()
    {
      bool hasSelection = this.Context.HasSelection;

      if (hasSelection)
      {
        this.autoScrollTimer.Interval = 1500;
        this.Context.HasSelection = false;
        this.autoScrollTimer.Enabled = false;
        return true;
      }

      this.autoScrollTimer.Enabled = false;
      return false;
    }
    
    internal bool TryStartRefresh()
    {
      // The timer is stopped before the interval changes and then enabled again, which restarts
      // the 1500 ms countdown from zero. The method always returns true.
      this.autoScrollTimer.Enabled = false;
      this.autoScrollTimer.Interval = 1500;
      this.Context.HasSelection = false;
      this.autoScrollTimer.Enabled = true;

      return true;
    }

    internal void LogError(string cannotDrawMap_s)
    {
      this.Shell.Logger.LogError(cannotDrawMap_s);
    }

    internal static string GetDevPrmLabel(DevPrmInfo devPrmInfo, bool useVariations)
    {
      // With variations, resource string 10979 is inserted between the parameter name and its
      // value type.
      if (useVariations)
        return devPrmInfo.name + ResourceStringTable.GetString(10979) + devPrmInfo.addValueType.ToString();
      return devPrmInfo.name + devPrmInfo.addValueType.ToString();
    }

    private void PaintMap(Rectangle rectangle)
    {
      bool viewNotGrown, canReuseCache, viewUnchanged;

      // Localized unit and caption texts are pushed to the sub-components once per frame change,
      // and the flag is cleared at once so later paints skip this step.
      if (this.isFrameChanged)
      {
        this.isFrameChanged = false;

        this.Context.SpeedUnit = titleKiloMeterHour;
        this.Context.BehindLabel = titleTo;
        this.Context.AheadLabel = titleAfter;
        this.Context.KmUnit = titleKiloMeter;
        this.SelectionState.LabelPrimary = titleStStart + ResourceStringTable.GetString(10989);
        this.SelectionState.EndLabel = titleStEnd + ResourceStringTable.GetString(10989);
        this.SelectionState.DurationLabel = titleStDuration + ResourceStringTable.GetString(10989);
        this.chpView.ResourceTextSecondary = titleMeter;
        this.chpView.LabelText = titleKiloMeter;
        this.frameSettings.KilometreLabel = titleKiloMeter;
        this.frameSettings.TotalLabel = titleMeter;
        this.frameSettings.MetreLabel = titleCentiMeter;
      }

      if (this.MapViewport.HasPendingChanges())
      {
        viewNotGrown = true;

        // If the viewport was smaller than the control in either dimension, the cache cannot cover
        // the new area. For example, a viewport of 800x600 in a 1024x600 control blocks reuse.
        if (this.MapViewport.ViewWidth < this.Width || this.MapViewport.ViewHeight < this.Height)
        {
          viewNotGrown = false;
        }

        this.MapViewport.ViewWidth = this.Width;
        this.MapViewport.ViewHeight = this.Height;

        // A zero width or height skips recentering and rendering, but the viewport size is still
        // updated above.
        if (this.Width != 0 && this.Height != 0)
        {
          this.MapViewport.RecenterContent();
          this.MapViewport.ResetRoute();

          canReuseCache = false;
          viewUnchanged = this.MapViewport.IsViewUnchanged();

          if (viewUnchanged && this.isEnabled && viewNotGrown)
          {
            canReuseCache = true;
          }

          // A fast path copies only the invalidated rectangle from the cached bitmap to the screen
          // and skips rendering entirely.
          if (this.bufferBitmap != null && this.isImageCached && canReuseCache)
          {
            using (Graphics controlGraphics = this.CreateGraphics())
              controlGraphics.DrawImage(this.bufferBitmap, rectangle, rectangle, GraphicsUnit.Pixel);
            return;
          }

          // A new render starts only when none is running. A running render is asked to cancel
          // unless the cache is reusable, and isImageCached is set true either way.
          if (this.mapDrawer == null)
          {
            this.StartMapRender(canReuseCache, viewUnchanged);
          }
          else
          {
            if (!(this.isImageCached && canReuseCache))
            {
              this.mapDrawer.RequestCancel();
            }
          }

          this.isImageCached = true;
        }
        return;
      }

      // When the viewport has no pending changes, the control is just cleared to its background
      // color.
      using (Graphics controlGraphics = this.CreateGraphics())
        controlGraphics.Clear(this.backgroundColor);
    }
  }
}
