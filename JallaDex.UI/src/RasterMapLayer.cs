/*
 * Wraps one loaded raster map as a map viewport layer and keeps its pan and zoom state in step
 * with it. The state is the loaded map, an index into the shared zoom table and the detail level
 * derived from it, and the content offsets kept by the base viewport. Most methods build a
 * SettingsRasterMaps from that state and hand it to the map's GeoToScreen, ScreenToGeo or DrawMap.
 * Zoom and recentre methods change the index, the detail level and the offsets together.
 * GetLayerData snapshots the state into a RasterMapState so that RenderTile and the per-point
 * methods can work apart from the live viewport, and the static RenderMapFrame builds such a
 * snapshot for a single frame.
 */
using AGInterfaces;
using JallaDex;
using JallaDex.UI;
using DevExpress.XtraBars;
using GeoClasses;
using RasterMaps;
using System;
using System.Drawing;

internal sealed partial class RasterMapLayer : MapViewport
{
    /// <summary>
    /// Snapshot passed around as an untyped layer-data object; every layerData overload below casts
    /// back to it.
    /// </summary>
    class RasterMapState
    {
        internal RasterMaps.IRasterMap Map;
        internal RasterMaps.SettingsRasterMaps Settings;
        internal RasterMaps.SettingsRasterMaps ClonedSettings;
        /// <summary>
        /// OffsetX and OffsetY are never assigned in this file, so they stay zero and RenderTile
        /// passes 0,0 to DrawMap.
        /// </summary>
        internal int OffsetX;
        internal int OffsetY;
    }

    internal const string MapFileExtension = ".map";
    RasterMaps.IRasterMap currentMap;
    /// <summary>
    /// Index into zoomLevels; it must stay within 0..Length-1, since IsWithinBounds,
    /// ApplyLayerSettings and SetScale read zoomLevels through it.
    /// </summary>
    int levelIndex = 3;
    /// <summary>
    /// IsViewUnchanged compares against this. Nothing in this file changes it, and CloneViewport
    /// does not copy it, so clones keep this same value.
    /// </summary>
    int defaultLevelIndex = 3;

    /// <summary>
    /// Refers to the shared zoom table itself, so both names see the same array.
    /// </summary>
    double[] zoomLevels = RasterMaps.RasterMapsInfo.arrayZoomRasterMaps;

    /// <summary>
    /// Starts at the same table entry as levelIndex (3). Every later change recomputes it as
    /// zoomLevels[levelIndex] / 100, so the two stay paired.
    /// </summary>
    double detailLevel = RasterMaps.RasterMapsInfo.arrayZoomRasterMaps[3] / 100;

    internal static string[] MenuCaptions = new string[] { 
            "rm",
            "sxf",
            "tdf"};

    /// <summary>
    /// True only for the exact string "SRT"; any other value, including null, gives false.
    /// </summary>
    public static bool IsEmptyName(string param)
    {
        return param == "SRT";
    }

    internal RasterMapLayer(int ncs, int codeImportDataType)
        : base(ncs, codeImportDataType)
    {
        this.MapType = AGMapType.RasterMap;
    }

    internal RasterMapLayer(MapViewport prm)
        : base(prm)
    {
        this.MapType = AGMapType.RasterMap;
    }

    /// <summary>
    /// Captures the current map, offsets and detail level. Settings and ClonedSettings get the same
    /// values, but ClonedSettings is the Clone() result, so later changes to Settings, such as the
    /// abort delegate set in RenderTile, do not reach it.
    /// </summary>
    internal override object GetLayerData()
    {
        return new RasterMapState()
        {
            Map = this.currentMap,
            Settings = new RasterMaps.SettingsRasterMaps
            {
                DeltaMouseX = this.contentLeft,
                DeltaMouseY = this.contentTop,
                levelOfDetail = this.detailLevel,

                abortDrawEvent = null,
                ExternalAbortDelegate = null
            },
            ClonedSettings = (RasterMaps.SettingsRasterMaps)new RasterMaps.SettingsRasterMaps
            {
                DeltaMouseX = this.contentLeft,
                DeltaMouseY = this.contentTop,
                levelOfDetail = this.detailLevel,

                abortDrawEvent = null,
                ExternalAbortDelegate = null
            }.Clone()
        };
    }

    /// <summary>
    /// Draws only when layerData is a RasterMapState; otherwise it does nothing. It returns null in
    /// both cases.
    /// </summary>
    internal override object RenderTile(Bitmap img, object layerData, ProgressWorker worker)
    {
        RasterMapState state = layerData as RasterMapState;
        if (state != null)
        {
            // Hooks the worker's cancellation poll into the settings DrawMap receives. This writes
            // into the shared snapshot, so the delegate stays on it for any later use.
            if (worker != null)
                state.Settings.ExternalAbortDelegate = worker.PollCancellation;

            state.Map.DrawMap(img, state.OffsetX, state.OffsetY, state.Settings);
        }

        return null;
    }

    /// <summary>
    /// True whenever a map is loaded, false after ReleaseShell or ApplyModification with a non-map
    /// value.
    /// </summary>
    internal override bool HasPendingChanges()
    {
        return this.currentMap != null;
    }

    internal override void ApplyModification(object param)
    {
        // The as cast means any argument that is not an IRasterMap, null included, unloads the
        // current map.
        this.currentMap = param as RasterMaps.IRasterMap;
    }

    /// <summary>
    /// No null check: layerData must be a RasterMapState, or the cast gives null and the call
    /// throws. The same holds for the next two methods and for GetZoomFactorFor and
    /// GetProjection(layerData).
    /// </summary>
    internal override void DrawPoint(double lat, double lng, PointDouble pt, object layerData)
    {
        RasterMapState state = layerData as RasterMapState;
        state.Map.GeoToScreen(lat, lng, pt, state.Settings);
    }

    internal override void DrawIntermediatePoint(IntermediateCoordinates coor, PointDouble pt, object layerData)
    {
        RasterMapState state = layerData as RasterMapState;
        state.Map.GeoToScreen(coor, pt, state.Settings);
    }

    /// <summary>
    /// The reverse direction: turns screen x,y into geographic coordinates written into pt.
    /// </summary>
    internal override void DrawRoutePoint(double x, double y, PointDouble pt, object layerData)
    {
        RasterMapState state = layerData as RasterMapState;
        state.Map.ScreenToGeo(pt, x, y, state.Settings);
    }

    /// <summary>
    /// Never throws. On success the message is empty; on any exception the value is null and the
    /// message is the exception's text.
    /// </summary>
    internal static NamedValue LoadMap(string param)
    { // param - full path to file
        try
        {
            return new NamedValue(RasterMaps.BaseLoader.CreateMap(param), String.Empty);
        }
        catch (Exception e)
        {
            return new NamedValue(null, e.Message);
        }
    }

    /// <summary>
    /// Zooms one step around an anchor. The anchor is the view centre, halved with a shift (a width
    /// of 801 gives 400), unless the car's route point lies on the map and projects strictly inside
    /// the view. Then it zooms around the car's screen position.
    /// </summary>
    internal override bool IsCarInRange(double param, CarInfoForMap car)
    {
        double anchorX = this.ViewWidth >> 1;
        double anchorY = this.ViewHeight >> 1;
        if (car != null && car.RouteData != null && this.currentMap != null && CanRemoveIntermediate(car.RouteData.Coordinates))
        {
            SettingsRasterMaps settingsRasterMaps = new SettingsRasterMaps
            {
                DeltaMouseX = this.contentLeft,
                DeltaMouseY = this.contentTop,
                levelOfDetail = this.detailLevel
            };
            PointDouble pointDouble = new PointDouble();
            this.currentMap.GeoToScreen(car.RouteData.Coordinates, pointDouble, settingsRasterMaps);
            if (pointDouble.Latitude > 0.0 && pointDouble.Longitude > 0.0 && pointDouble.Latitude < this.ViewHeight && pointDouble.Longitude < this.ViewWidth)
            {
                // PointDouble holds screen coordinates here: Longitude is x and Latitude is y.
                anchorX = pointDouble.Longitude;
                anchorY = pointDouble.Latitude;
            }
        }

        return this.IsWithinBounds(param, anchorX, anchorY, false);
    }

    /// <summary>
    /// Zooms exactly one table step in the sign of step; its size does not matter, and zero changes
    /// nothing. The step is clamped at both ends of the table. The return value says whether the
    /// level changed. The point x,y stays at the same screen position.
    /// </summary>
    internal override bool IsWithinBounds(double step, double x, double y, bool useZoomLevel)
    {
        if (this.currentMap != null)
        {
            bool changed = false;
            if (useZoomLevel)
                step *= this.ZoomLevel;

            // Width at the old level, captured before the index moves. Only the ratio to newWidth
            // is used below, so widthImage cancels out.
            double oldWidth = this.currentMap.widthImage * this.zoomLevels[this.levelIndex];

            if (step > 0.0 && this.levelIndex < this.zoomLevels.Length - 1)
            {
                this.levelIndex++;
                changed = true;
            }
            else if (step < 0.0 && this.levelIndex > 0)
            {
                this.levelIndex--;
                changed = true;
            }

            if (changed)
            {
                this.detailLevel = this.zoomLevels[this.levelIndex] / 100.0;
                double newWidth = this.currentMap.widthImage * this.zoomLevels[this.levelIndex];
                // Scales the distance from x to the content edge by the zoom ratio. Example: the
                // ratio is 2 when the table value doubles. With x = 400 and contentLeft = 100,
                // left = 400 - 2 * 300 = -200, so the pixel under x stays there.
                double left = x - newWidth / oldWidth * (x - this.contentLeft);
                double top = y - newWidth / oldWidth * (y - this.contentTop);

                this.offsetX = (int)Math.Round(left, MidpointRounding.AwayFromZero);
                this.offsetY = (int)Math.Round(top, MidpointRounding.AwayFromZero);

                // CenterContent receives contentLeft and contentTop by reference and can rewrite
                // them after offsetX and offsetY are stored.
                this.CenterContent(this.offsetX, this.offsetY, ref this.contentLeft, ref this.contentTop);
            }

            return changed;
        }

        return false;
    }

    /// <summary>
    /// Scaled image size, truncated: a widthImage of 2000 at detail level 0.5 gives 1000. Empty
    /// when no map is loaded.
    /// </summary>
    internal override Size GetContentSize()
    {
        if (this.currentMap != null)
        {
            int width = (int)(this.currentMap.widthImage * this.detailLevel);
            int height = (int)(this.currentMap.heigthImage * this.detailLevel);
            return new Size(width, height);
        }

        return Size.Empty;
    }

    /// <summary>
    /// True only when the content position equals the saved one and the zoom index is back at its
    /// default.
    /// </summary>
    internal override bool IsViewUnchanged()
    {
        int savedLeft = this.savedContentLeft;
        int left = this.contentLeft;
        if (savedLeft == left && this.savedContentTop == this.contentTop)
        {
            return this.levelIndex == this.defaultLevelIndex;
        }

        return false;
    }

    /// <summary>
    /// GetLayerSettings and ApplyLayerSettings round-trip position and zoom index. The detail level
    /// is rebuilt from the index, not stored.
    /// </summary>
    internal SettingsRasterMapLayer GetLayerSettings()
    {
        return new SettingsRasterMapLayer
        {
            Dx = this.contentLeft,
            Dy = this.contentTop,
            LevelIndex = this.levelIndex
        };
    }

    internal void ApplyLayerSettings(SettingsRasterMapLayer settings)
    {
        if (settings != null)
        {
            int num = this.offsetX = (this.contentLeft = settings.Dx);
            num = (this.offsetY = (this.contentTop = settings.Dy));
            // LevelIndex is used directly as an index into zoomLevels, so it must fall within the
            // table's range.
            this.levelIndex = settings.LevelIndex;
            this.detailLevel = this.zoomLevels[this.levelIndex] / 100.0;
        }
    }

    /// <summary>
    /// Turns the detail level back into its table value (detail level × 100, truncated). Gives 0
    /// when layerData is not a RasterMapState.
    /// </summary>
    internal override int GetLayerOrder(object layerData)
    {
        RasterMapState state = layerData as RasterMapState;
        if (state == null)
            return 0;

        return (int)(state.Settings.levelOfDetail * 100.0);
    }

    /// <summary>
    /// Reports the map's deviationAngleParallel, or 90 when there is no snapshot. GetMinLatitude
    /// does the same with deviationAngleMeridian and 0.
    /// </summary>
    internal override double GetMaxLatitude(object layerData)
    {
        RasterMapState state = layerData as RasterMapState;
        if (state == null)
            return 90.0;

        return state.Map.deviationAngleParallel;
    }

    internal override double GetMinLatitude(object layerData)
    {
        RasterMapState state = layerData as RasterMapState;
        if (state == null)
            return 0;

        return state.Map.deviationAngleMeridian;
    }

    /// <summary>
    /// Geographic point under the centre of the view at the current offsets, or null when no map is
    /// loaded.
    /// </summary>
    internal override PointDouble GetCursorPoint()
    {
        if (this.currentMap != null)
        {
            PointDouble pointDouble = new PointDouble();
            SettingsRasterMaps settingsRasterMaps = new SettingsRasterMaps
            {
                DeltaMouseX = this.contentLeft,
                DeltaMouseY = this.contentTop,
                levelOfDetail = this.detailLevel
            };

            this.currentMap.ScreenToGeo(pointDouble, this.ViewWidth / 2.0, this.ViewHeight / 2.0, settingsRasterMaps);
            return pointDouble;
        }

        return null;
    }

    /// <summary>
    /// Centres the view on a point that passes CanRemovePoint. Projecting with zero offsets gives
    /// the point's position in the unshifted content, and the offset is set so that position lands
    /// in the middle. Example: view width 800 and x = 1500 give contentLeft = -1100.
    /// </summary>
    internal override bool CanMoveTo(double lat, double lng)
    {
        if (this.currentMap != null && CanRemovePoint(lat, lng))
        {
            PointDouble screen = new PointDouble();
            SettingsRasterMaps zeroOffsetSettings = new SettingsRasterMaps
            {
                DeltaMouseX = 0,
                DeltaMouseY = 0,
                levelOfDetail = this.detailLevel
            };

            this.currentMap.GeoToScreen(lat, lng, screen, zeroOffsetSettings);
            this.offsetX = (this.contentLeft = (int)(this.ViewWidth / 2.0 - screen.Longitude));
            this.offsetY = (this.contentTop = (int)(this.ViewHeight / 2.0 - screen.Latitude));

            return true;
        }

        return false;
    }

    /// <summary>
    /// The same centring as CanMoveTo, for intermediate coordinates checked with
    /// CanRemoveIntermediate.
    /// </summary>
    internal override bool CanMoveToPoint(IntermediateCoordinates coors)
    {
        if (this.currentMap != null && CanRemoveIntermediate(coors))
        {
            PointDouble screen = new PointDouble();
            SettingsRasterMaps zeroOffsetSettings = new SettingsRasterMaps
            {
                DeltaMouseX = 0,
                DeltaMouseY = 0,
                levelOfDetail = this.detailLevel
            };

            this.currentMap.GeoToScreen(coors, screen, zeroOffsetSettings);
            this.offsetX = (this.contentLeft = (int)(this.ViewWidth / 2.0 - screen.Longitude));
            this.offsetY = (this.contentTop = (int)(this.ViewHeight / 2.0 - screen.Latitude));

            return true;
        }

        return false;
    }

    /// <summary>
    /// Recentres only when the point projects outside the view, and returns true only then. It
    /// shifts the current offset by the point's distance from the centre. Points exactly on an edge
    /// count as visible here, while IsPointInRange uses strict bounds.
    /// </summary>
    internal override bool IsNearPoint(double lat, double lng)
    {
        if (this.currentMap != null && CanRemovePoint(lat, lng))
        {
            SettingsRasterMaps settingsRasterMaps = new SettingsRasterMaps
            {
                DeltaMouseX = this.contentLeft,
                DeltaMouseY = this.contentTop,
                levelOfDetail = this.detailLevel
            };
            PointDouble pointDouble = new PointDouble();

            this.currentMap.GeoToScreen(lat, lng, pointDouble, settingsRasterMaps);
            if (pointDouble.Latitude < 0.0 || pointDouble.Longitude < 0.0 || pointDouble.Latitude > ViewHeight || pointDouble.Longitude > ViewWidth)
            {
                this.offsetX = (this.contentLeft = (int)(this.contentLeft + this.ViewWidth / 2 - pointDouble.Longitude));
                this.offsetY = (this.contentTop = (int)(this.contentTop + this.ViewHeight / 2 - pointDouble.Latitude));
                return true;
            }

            return false;
        }

        return false;
    }

    /// <summary>
    /// The same off-screen recentring as IsNearPoint, for intermediate coordinates.
    /// </summary>
    internal override bool IsNearRoutePoint(IntermediateCoordinates coors)
    {
        if (this.currentMap != null && CanRemoveIntermediate(coors))
        {
            SettingsRasterMaps settingsRasterMaps = new SettingsRasterMaps
            {
                DeltaMouseX = this.contentLeft,
                DeltaMouseY = this.contentTop,
                levelOfDetail = this.detailLevel
            };
            PointDouble pointDouble = new PointDouble();

            this.currentMap.GeoToScreen(coors, pointDouble, settingsRasterMaps);
            if (pointDouble.Latitude < 0.0 || pointDouble.Longitude < 0.0 || pointDouble.Latitude > ViewHeight || pointDouble.Longitude > ViewWidth)
            {
                this.offsetX = (this.contentLeft = (int)(this.contentLeft + this.ViewWidth / 2 - pointDouble.Longitude));
                this.offsetY = (this.contentTop = (int)(this.contentTop + this.ViewHeight / 2 - pointDouble.Latitude));
                return true;
            }

            return false;
        }

        return false;
    }

    /// <summary>
    /// Degrees per pixel at the current detail level. No offsets are needed because scale does not
    /// depend on position. Gives 0 without a map.
    /// </summary>
    internal override double GetZoomFactor()
    {
        if (this.currentMap != null)
        {
            return this.currentMap.GetDegreePerPixel(new SettingsRasterMaps
            {
                levelOfDetail = this.detailLevel
            });
        }

        return 0.0;
    }

    internal override double GetZoomFactorFor(object layerData)
    {
        RasterMapState state = layerData as RasterMapState;
        return state.Map.GetDegreePerPixel(state.Settings);
    }

    /// <summary>
    /// The map converts the scale into a table index; that index is used as is, with no range check
    /// here.
    /// </summary>
    internal override void SetScale(double param)
    {
        if (this.currentMap != null)
        {
            this.levelIndex = this.currentMap.ZoomConverter(param);
            this.detailLevel = this.zoomLevels[this.levelIndex] / 100.0;
        }
    }

    /// <summary>
    /// Fills the status bar with the map caption from key[5], the projection name and the four map
    /// bounds at 7 decimals. It writes them into items named zoom, coordinates, time and scale, in
    /// that order. key must hold at least six entries and main at least one.
    /// </summary>
    internal override bool ApplyMapTypeCaptions(ucModulMap module, string[] section, string[] key, string[] main, AGMapType mapType)
    {
        if (this.currentMap != null)
        {
            ((BarItem)module.mapNameStatus).Caption = key[5];
            ((BarItem)module.addressStatus).Caption = GetProjectionName(this.currentMap.TypeFormatProjection, section);
            ((BarItem)module.zoomStatus).Caption = string.Format("{0:f7}", this.currentMap.MinLat);
            ((BarItem)module.coordinatesStatus).Caption = string.Format("{0:f7}", this.currentMap.MinLng);
            ((BarItem)module.timeStatus).Caption = string.Format("{0:f7}", this.currentMap.MaxLat);
            ((BarItem)module.scaleStatus).Caption = string.Format("{0:f7}", this.currentMap.MaxLng);
            ((BarItem)module.pointStatus).Caption = main[0];

            return true;
        }

        return false;
    }

    internal override MapProjection GetProjection(object layerData)
    {
        return (layerData as RasterMapState).Map.TypeFormatProjection;
    }

    internal override MapProjection GetProjection()
    {
        if (this.currentMap == null)
            return default(MapProjection);

        return this.currentMap.TypeFormatProjection;
    }

    /// <summary>
    /// Name of the map when annot is an IRasterMap, otherwise an empty string.
    /// </summary>
    internal static string GetMapName(object annot)
    {
        RasterMaps.IRasterMap rasterMap = (annot as RasterMaps.IRasterMap);
        if (rasterMap != null)
            return rasterMap.lpMapName;

        return String.Empty;
    }

    /// <summary>
    /// Containment test used to gate most moves and projections. Once IsMapReady is set it uses
    /// InsideCardBorder; before that it uses InsideCard. False without a map.
    /// </summary>
    internal override bool CanRemovePoint(double lat, double lng)
    {
        if (this.currentMap != null)
        {
            if (this.IsMapReady)
                return this.currentMap.InsideCardBorder(lat, lng);
            else
                return this.currentMap.InsideCard(lat, lng);
        }

        return false;
    }

    internal override bool CanRemoveIntermediate(IntermediateCoordinates coors)
    {
        if (this.currentMap != null)
        {
            if (this.IsMapReady)
                return this.currentMap.InsideCardBorder(coors);
            else
                return this.currentMap.InsideCard(coors);
        }

        return false;
    }

    /// <summary>
    /// Reference comparison: true only for the very map instance this layer holds.
    /// </summary>
    internal override bool IsLayerSource(object layerData)
    {
        RasterMaps.IRasterMap rasterMap = layerData as RasterMaps.IRasterMap;
        if (rasterMap != null && rasterMap == this.currentMap)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Fits a lat/lng box to an image size. Each axis yields a candidate through ZoomConverterDbl,
    /// or double.MaxValue when that axis has zero span. The smaller candidate wins. MaxValue comes
    /// back only when both spans are zero.
    /// </summary>
    static double CalculateZoom(RasterMaps.IRasterMap oholder, double latBottom, double latTop, double hImage, double lngLeft, double lngRight, double wImage)
    {
        double width_w = lngRight != lngLeft ? oholder.ZoomConverterDbl((lngRight - lngLeft) / wImage) : double.MaxValue;
        double width_h = latBottom != latTop ? oholder.ZoomConverterDbl(latBottom, latTop, hImage, (lngRight + lngLeft) / 2.0) : double.MaxValue;
        if (width_h > width_w)
        {
            return width_w;
        }

        return width_h;
    }

    /// <summary>
    /// Changes the zoom so the box fits, then returns the box centre at that level. A zero-size box
    /// leaves the zoom unchanged and returns its top-right corner. Gives null without a map.
    /// </summary>
    internal override PointDouble ProjectPoint(double latBottom, double latTop, double heightImage, double lngLeft, double lngRight, double widthImage)
    {
        if (this.currentMap != null)
        {
            double fittedZoom = CalculateZoom(this.currentMap, latBottom, latTop, heightImage, lngLeft, lngRight, widthImage);
            if (fittedZoom != double.MaxValue)
            {
                levelIndex = currentMap.SearchNearestLevel(fittedZoom);
                detailLevel = zoomLevels[levelIndex] / 100.0;

                return GetCenterPoint(currentMap, latBottom, latTop, lngLeft, lngRight, detailLevel);
            }

            return new PointDouble()
            {
                Latitude = latTop,
                Longitude = lngRight
            };
        }

        return null;
    }

    /// <summary>
    /// Unlike ProjectPoint, this leaves the zoom unchanged. It returns the centre only when the
    /// current table value is at most the fitted one; otherwise it returns null. A zero-size box
    /// still returns the top-right corner.
    /// </summary>
    internal override PointDouble ProjectPointInverse(double latBottom, double latTop, double heightImage, double lngLeft, double lngRight, double widthImage)
    {
        if (this.currentMap != null)
        {
            double fittedZoom = CalculateZoom(this.currentMap, latBottom, latTop, heightImage, lngLeft, lngRight, widthImage);
            if (fittedZoom == double.MaxValue)
            {
                return new PointDouble()
                {
                    Latitude = latTop,
                    Longitude = lngRight
                };
            }

            if (zoomLevels[levelIndex] <= fittedZoom)
            {
                return GetCenterPoint(currentMap, latBottom, latTop, lngLeft, lngRight, detailLevel);
            }
        }

        return null;
    }

    /// <summary>
    /// True only when the point is on the map and projects strictly inside the view at the current
    /// offsets.
    /// </summary>
    internal override bool IsPointInRange(double lat, double lng)
    {
        if (this.currentMap != null && CanRemovePoint(lat, lng))
        {
            SettingsRasterMaps settingsRasterMaps = new SettingsRasterMaps
            {
                DeltaMouseX = this.contentLeft,
                DeltaMouseY = this.contentTop,
                levelOfDetail = this.detailLevel
            };

            PointDouble pointDouble = new PointDouble();
            this.currentMap.GeoToScreen(lat, lng, pointDouble, settingsRasterMaps);
            return pointDouble.Latitude > 0.0 && pointDouble.Longitude > 0.0 && pointDouble.Latitude < ViewHeight && pointDouble.Longitude < ViewWidth;
        }
        
        return false;
    }

    /// <summary>
    /// Same choice as CanRemovePoint, but for any map object and with the border test chosen by the
    /// caller. Non-map input gives false.
    /// </summary>
    internal bool IsInsideCardBorderAt(object maps, bool original, double latitude, double longitude)
    {
        RasterMaps.IRasterMap rasterMap = maps as RasterMaps.IRasterMap;
        if (rasterMap != null)
        {
            if (original)
                return rasterMap.InsideCardBorder(latitude, longitude);
            else
                return rasterMap.InsideCard(latitude, longitude);
        }

        return false;
    }

    internal bool IsInsideCardBorderIntermediate(object maps, bool original, IntermediateCoordinates coors)
    {
        RasterMaps.IRasterMap rasterMap = maps as RasterMaps.IRasterMap;
        if (rasterMap != null)
        {
            if (original)
                return rasterMap.InsideCardBorder(coors);
            else
                return rasterMap.InsideCard(coors);
        }

        return false;
    }

    /// <summary>
    /// The base copy constructor copies the rest; here the zoom pair and the map reference are
    /// carried over, so both viewports share one map object.
    /// </summary>
    internal override MapViewport CloneViewport()
    {
        return new RasterMapLayer(this)
        {
            detailLevel = this.detailLevel,
            levelIndex = this.levelIndex,
            currentMap = this.currentMap
        };
    }

    /// <summary>
    /// Drops the map after the base release, so HasPendingChanges and every map-dependent method
    /// then return false or null.
    /// </summary>
    internal override void ReleaseShell()
    {
        base.ReleaseShell();
        if (this.currentMap != null)
        {
            this.currentMap = null;
        }
    }

    /// <summary>
    /// Draws one framed map image without a viewport. The scale comes either from fitting a border
    /// box or from a degree belt around latitude/longitude. The point is then centred and drawn. It
    /// returns a snapshot only when DrawMap reports success; ClonedSettings and the offsets stay
    /// unset. noDataColor is always black.
    /// </summary>
    internal static object RenderMapFrame(Bitmap image, object source, double latitude, double longitude, double degreeBelt, bool byDegreeBelt, BorderFrameMap borderFrameMap, out System.Drawing.Color noDataColor, bool autoZoom)
    {
        noDataColor = System.Drawing.Color.Black;

        double minLat = 0;
        double minLng = 0;
        double maxLat = 0;
        double maxLng = 0;

        // With no border frame all four bounds stay zero, so the box is treated as empty and only
        // the belt path can apply.
        if (borderFrameMap != null)
        {
            minLat = borderFrameMap.minLat;
            minLng = borderFrameMap.minLng;
            maxLat = borderFrameMap.maxLat;
            maxLng = borderFrameMap.maxLng;
        }

        if ((degreeBelt > 0 || (minLat != maxLat && minLng != maxLng)) && (source as RasterMaps.IRasterMap) != null)
        {
            RasterMaps.IRasterMap sender = source as RasterMaps.IRasterMap;
            PointDouble ptScreen = new PointDouble(); // попиксельные экранные координаты

            double degreePerPixel, heightPixel, widthPixel;
            double newWidthImage;
            int nearestLevel;
            SettingsRasterMaps settings;
            
            if (minLat != maxLat && minLng != maxLng)
            {
                // autoZoom leaves a 5% margin: a 1000-pixel image is fitted as 950.
                if (autoZoom)
                {
                    heightPixel = image.Height - image.Height * 0.05;
                    widthPixel = image.Width - image.Width * 0.05;
                }
                else
                {
                    heightPixel = image.Height;
                    widthPixel = image.Width;
                }

                newWidthImage = CalculateZoom(sender, minLat, maxLat, heightPixel, minLng, maxLng, widthPixel);
                // A degenerate fit leaves degreePerPixel at zero, which skips drawing below.
                if (newWidthImage == double.MaxValue)
                {
                    degreePerPixel = 0;
                }
                else
                {
                    nearestLevel = sender.SearchNearestLevel(newWidthImage);
                    degreePerPixel = RasterMaps.RasterMapsInfo.arrayZoomRasterMaps[nearestLevel] / 100.0;

                    // The box centre replaces the caller's latitude and longitude as the point to
                    // centre on.
                    PointDouble ptLatLng = GetCenterPoint(sender, minLat, maxLat, minLng, maxLng, degreePerPixel);
                    latitude = ptLatLng.Latitude;
                    longitude = ptLatLng.Longitude;
                }
            }
            else
            {
                if (byDegreeBelt)
                {
                    degreePerPixel = RasterMaps.RasterMapsInfo.arrayZoomRasterMaps[sender.ZoomConverter(degreeBelt)] / 100.0;
                }
                else
                {
                    // Half the belt on each side: the longitude difference between the points from
                    // GetNewGeoPoint90 and GetNewGeoPoint270 spans the full belt. ptScreen holds
                    // geographic results here before it is reused for screen coordinates.
                    degreeBelt = degreeBelt / 2.0;

                    JallaDex.Mathematics.GetNewGeoPoint90(latitude, longitude, degreeBelt, ptScreen);
                    degreePerPixel = ptScreen.Longitude;

                    JallaDex.Mathematics.GetNewGeoPoint270(latitude, longitude, degreeBelt, ptScreen);
                    degreePerPixel -= ptScreen.Longitude;

                    widthPixel = sender.GetPixParallelCutRectangle(image.Width, image.Height);
                    if (widthPixel > 0)
                    {
                        degreePerPixel = degreePerPixel / widthPixel;
                        // Snaps the raw degrees per pixel to a table level, so the image uses a
                        // standard zoom step.
                        if (degreePerPixel > 0)
                            degreePerPixel = RasterMaps.RasterMapsInfo.arrayZoomRasterMaps[sender.ZoomConverter(degreePerPixel)] / 100.0;
                    }
                    else
                    {
                        degreePerPixel = 0;
                    }
                }
            }

            // Drawing needs a positive scale and a centre inside the map; otherwise the method
            // returns null.
            if (degreePerPixel > 0 && sender.InsideCard(latitude, longitude))
            {
                settings = new SettingsRasterMaps
                {
                    levelOfDetail = degreePerPixel,
                    DeltaMouseX = 0,
                    DeltaMouseY = 0
                };

                // Projects with zero offsets, then sets the offsets so the point sits at the image
                // centre (half width and half height minus its position).
                sender.GeoToScreen(latitude, longitude, ptScreen, settings);
                settings.DeltaMouseX = (int)((image.Width >> 1) - ptScreen.Longitude);
                settings.DeltaMouseY = (int)((image.Height >> 1) - ptScreen.Latitude);

                if (sender.DrawMap(image, 0, 0, settings))
                {
                    return new RasterMapState() { Map = sender, Settings = settings };
                }
            }
        }

        return null;
    }
}
