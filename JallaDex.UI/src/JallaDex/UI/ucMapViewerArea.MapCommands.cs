/*
 * Holds the map-area commands of the viewer control. They pick a map file for the selected car's
 * route, manage the off-screen bitmaps and their repaint throttle, export the rendered image, and
 * change painter or viewport settings that need a redraw. FindBestMapCandidate checks each
 * candidate against the current zoom and against type-specific coverage of the route coordinates,
 * and keeps the most detailed match. Address maps are never returned; the best one goes to
 * ZoomTool instead. DisposeBitmaps clears the buffers and cached render state together, and
 * TryRefresh repaints only while mapBuffer exists. Most setters compare before writing, then clear
 * isEnabled and call Invalidate so the next paint rebuilds.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using GeoClasses;
using InternetMaps;
using Maler;
using RasterMaps;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using static System.Drawing.Imaging.ImageFormat;
using static System.Windows.Forms.Clipboard;

namespace JallaDex.UI
{
    public partial class ucMapViewerArea : UserControl
    {
        /// <summary>
        /// Returns null unless module info exists, map types are available, the control is
        /// interactive, the selected car has a route and the list is non-empty. Each entry is
        /// judged by the detail info at its own Level index. It also returns null when the chosen
        /// array map is already the viewport's layer source.
        /// </summary>
        internal MapFileEntry FindBestMapCandidate(setModuleCommon moduleModuleMapInfo, List<MapFileEntry> listGODMapObjectModules1)
        {
            MapFileEntry choosenModule = null;
            ClassWithGeneralInformationMap choosenGODMapObject = null;
            object choosenArrayMap = null;  //выбранный массив карты
            CarInfoForMap data = Context.SelectedCar;
            TripSegment track = data != null ? data.RouteData : null;
            if (moduleModuleMapInfo != null && availableMapTypes.Count > 0 && IsInteractive && track != null && listGODMapObjectModules1.Count > 0)
            {
                ClassWithGeneralInformationMap GodObject_choosenExternalMap = null;
                bool needAddressMap = true;
                IntermediateCoordinates godCoords = track.Coordinates;
                // True when the current non-tile map already covers the track; then a first
                // candidate must be more detailed than generalInfoMap to be taken.
                bool currentMapContains = !MapViewport.IsTileLayer && MapViewport.CanRemoveIntermediate(godCoords);
                // Internet maps are candidates only while the viewport is not on a tile layer.
                // Each map type must also appear in availableMapTypes.
                bool haveVectorMaps = availableMapTypes.Contains(AGMapType.typeMapVectorMaps);
                bool haveInternetMap = availableMapTypes.Contains(AGMapType.typeMapInternet) && !MapViewport.IsTileLayer;
                bool haveRasterMaps = availableMapTypes.Contains(AGMapType.typeMapRaster);
                for (int i = 0; i < listGODMapObjectModules1.Count; i++)
                {
                    MapFileEntry moduleCommon = listGODMapObjectModules1[i];
                    ClassWithGeneralInformationMap GodObject_map = moduleCommon.GeneralInfoClasses[moduleCommon.Level];
                    // Candidates more detailed than the current zoom are skipped, so LevelOfDetail
                    // 5 at ZoomIndex 3 is ignored while LevelOfDetail 3 passes.
                    if (GodObject_map.LevelOfDetail > ZoomIndex)
                        continue;

                    AGMapType mapType = GodObject_map.typeMapFile;
                    object arrayMap;

                    switch (mapType)
                    {
                        case AGMapType.typeMapVectorMaps:
                            // Each vector, internet and raster case indexes its own array in
                            // moduleModuleMapInfo by IndexArrayHandle. IndexBorderMap == 2 is
                            // passed on as a flag to the coverage test.
                            arrayMap = moduleModuleMapInfo.arrayVectorMaps[GodObject_map.IndexArrayHandle].objectMap;
                            if (!haveVectorMaps || !OverviewMap.IsCoordinateInsideMap(arrayMap, GodObject_map.IndexBorderMap == 2, godCoords))
                                continue;
                            break;
                        case AGMapType.typeMapInternet:
                            arrayMap = moduleModuleMapInfo.arrayInternetMaps[GodObject_map.IndexArrayHandle].objectMap;
                            if (!haveInternetMap || !MapPainter.CanRemoveIntermediate(godCoords))
                                continue;
                            break;
                        case AGMapType.typeMapRaster:
                            arrayMap = moduleModuleMapInfo.arrayRasterMaps[GodObject_map.IndexArrayHandle].objectMap;
                            if (!haveRasterMaps || !rasterLayer.IsInsideCardBorderIntermediate(arrayMap, GodObject_map.IndexBorderMap == 2, godCoords))
                                continue;
                            break;
                        // A loaded address map is never a return candidate. Only the most detailed
                        // loaded one is remembered, to be sent to ZoomTool after the loop.
                        case AGMapType.typeMapAddress:
                            if (!MapViewport.LoadIntermediateFile(moduleCommon.AbsFileName, godCoords, RunAutoSelectMaps))
                                continue;
                            if (GodObject_choosenExternalMap == null || GodObject_choosenExternalMap.LevelOfDetail < GodObject_map.LevelOfDetail)
                                GodObject_choosenExternalMap = GodObject_map;
                            continue;
                        // One 3D map that loads for the route coordinates is enough to cancel the
                        // ZoomTool call for address maps.
                        case AGMapType.typeMapMaps3D:
                            if (MapViewport.LoadIntermediateFile(moduleCommon.AbsFileName, godCoords, RunAutoSelectMaps))
                                needAddressMap = false;
                            continue;
                        default:
                            continue;
                    }

                    // A later match replaces the current choice when it is more detailed, or when
                    // the current choice is an internet map. A chosen raster at detail 4 gives way
                    // to a vector at detail 6, and a chosen internet map at detail 8 gives way
                    // even to a raster at detail 2.
                    if (choosenModule != null)
                    {
                        if (choosenGODMapObject.LevelOfDetail < GodObject_map.LevelOfDetail ||
                            choosenGODMapObject.typeMapFile == AGMapType.typeMapInternet)
                        {
                            choosenModule = moduleCommon;
                            choosenGODMapObject = GodObject_map;
                            choosenArrayMap = arrayMap;
                        }
                    }
                    else if (!currentMapContains || generalInfoMap == null || generalInfoMap.LevelOfDetail < GodObject_map.LevelOfDetail)
                    {
                        choosenModule = moduleCommon;
                        choosenGODMapObject = GodObject_map;
                        choosenArrayMap = arrayMap;
                    }
                }

                // The address map is handed to ZoomTool under the same comparison used for
                // candidates. It is compared with the chosen module when there is one, otherwise
                // with the current map.
                if (GodObject_choosenExternalMap != null && needAddressMap)
                {
                    if (choosenModule != null)
                    {
                        if ((choosenGODMapObject.LevelOfDetail < GodObject_choosenExternalMap.LevelOfDetail ||
                             choosenGODMapObject.typeMapFile == AGMapType.typeMapInternet) && ZoomTool != null)
                        {
                            ZoomTool(GodObject_choosenExternalMap);
                        }
                    }
                    else if ((!currentMapContains || generalInfoMap == null || generalInfoMap.LevelOfDetail < GodObject_choosenExternalMap.LevelOfDetail) && ZoomTool != null)
                    {
                        ZoomTool(GodObject_choosenExternalMap);
                    }
                }
            }

            // A candidate whose array map the viewport already uses as its layer source is
            // reported as null, the same as no match.
            if (MapViewport.IsLayerSource(choosenArrayMap))
                return null;
            return choosenModule;
        }

        /// <summary>
        /// True only when a car with a route is selected and the viewport reports a route point
        /// near the route coordinates.
        /// </summary>
        internal bool HasCarInfoMapReady()
        {
            CarInfoForMap data = Context.SelectedCar;
            TripSegment track = data != null ? data.RouteData : null;
            return track != null && MapViewport.IsNearRoutePoint(track.Coordinates);
        }
        /// <summary>
        /// Falls back to Context.GetFirstCarId when no car is selected.
        /// </summary>
        internal Guid GetMapId()
        {
            CarInfoForMap data = Context.SelectedCar;
            if (data == null)
                return Context.GetFirstCarId();
            return data.VehicleId;
        }
        internal void SetBackColor(Color color)
        {
            // backgroundColor is later copied into the draw options by FillDrawOptions.
            backgroundColor = color;
            LoadingPanel.BackColor = color;
        }
        internal void SetEditValues()
        {
            measureDistanceItem.EditValue = chpView.CountVertex;
            routeWidthItem.EditValue = mapSettings.RouteWidth;
        }
        /// <summary>
        /// Drops both render bitmaps and resets the cached render state, stopwatch and dirty flag.
        /// Until mapBuffer is rebuilt, TryRefresh returns false without painting.
        /// </summary>
        internal void DisposeBitmaps()
        {
            if (mapBuffer != null)
                mapBuffer.Dispose();
            mapBuffer = null;
            if (overlayBitmap != null)
                overlayBitmap.Dispose();
            overlayBitmap = null;
            cachedState = null;
            activeViewport = null;
            renderStopwatch = null;
            isDirty = false;
        }

        /// <summary>
        /// Throttles repaints. It paints when there is no stopwatch yet, when more than 100 ms have
        /// passed, when force is set or when isDirty is set, then restarts the stopwatch. A call 40
        /// ms after the last paint, with neither flag set, paints nothing but still returns true.
        /// </summary>
        internal bool TryRefresh(bool force)
        {
            if (mapBuffer != null)
            {
                bool expired = renderStopwatch == null || renderStopwatch.ElapsedMilliseconds > 100 || force;
                if (expired || isDirty)
                {
                    PaintMapToScreen();
                    renderStopwatch = Stopwatch.StartNew();
                }
            }
            return mapBuffer != null;
        }
        /// <summary>
        /// Only enables pickup and discards the bitmaps; the actual rebuild happens on a later
        /// render.
        /// </summary>
        internal void MarkDirtyAndRender()
        {
            Context.AllowPickup = true;
            DisposeBitmaps();
        }

        /// <summary>
        /// Does nothing when bufferBitmap is null. Clipboard failures are swallowed, so the caller
        /// gets no error.
        /// </summary>
        internal void CopyImageToClipboard()
        {
            if (bufferBitmap != null)
            {
                try
                {
                    SetImage(bufferBitmap);
                }
                catch { }
            }
        }
        /// <summary>
        /// Write failures are passed on to the caller.
        /// </summary>
        internal void SaveImage(string fileName)
        {
            // Does nothing when bufferBitmap is null. The image is always written as PNG, whatever
            // extension fileName has.
            if (bufferBitmap != null)
            {
                try
                {
                    bufferBitmap.Save(fileName, Png);
                }
                catch { throw; }
            }
        }
        /// <summary>
        /// Changes the painter interval only when it differs. Unlike the layer setters below, it
        /// does not request a redraw.
        /// </summary>
        internal void SetRasterLevel(int mapIDSelected)
        {
            if (MapPainter.GetInterval() != mapIDSelected)
            {
                MapPainter.SetInterval(mapIDSelected);
            }
        }
        internal void ResetInternetLayer()
        {
            MapPainter.RunRefreshTick();
        }

        /// <summary>
        /// On a real change it clears isEnabled and invalidates, so the next paint rebuilds with
        /// the new load mode. Repeating the same value costs nothing.
        /// </summary>
        internal void ApplyLayerState(int loadMode)
        {
            if (MapPainter.GetLoadMode() != loadMode)
            {
                MapPainter.SetLoadMode(loadMode);
                isEnabled = false;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Follows the same compare, write and redraw pattern as ApplyLayerState, applied to
        /// MapPainter.IsScaleVisible.
        /// </summary>
        internal void SetRasterVisible(bool visible)
        {
            if (MapPainter.IsScaleVisible != visible)
            {
                MapPainter.IsScaleVisible = visible;
                isEnabled = false;
                this.Invalidate();
            }
        }
        /// <summary>
        /// The interactive argument is written to MapPainter.IsGridVisible, and a redraw is
        /// requested only on change.
        /// </summary>
        internal void SetRasterInteractive(bool interactive)
        {
            if (MapPainter.IsGridVisible != interactive)
            {
                MapPainter.IsGridVisible = interactive;
                isEnabled = false;
                this.Invalidate();
            }
        }
        internal void RefreshIfChanged()
        {
            // A redraw is requested only while the viewport has a route; otherwise the call does
            // nothing.
            if (MapViewport.HasRoute())
            {
                isEnabled = false;
                this.Invalidate();
            }
        }
        internal bool IsOnline()
        {
            // True exactly when the viewport is not on a tile layer.
            return !MapViewport.IsTileLayer;
        }
        /// <summary>
        /// Hint state is reset first, even when the method then returns early. It returns early
        /// when the viewport has no pending changes or cannot move to the given coordinates.
        /// </summary>
        internal void DrawPoint(double Dolgota, double Shirota, string titleMessage)
        {
            ResetHintState();
            if (!MapViewport.HasPendingChanges())
                return;
            if (!MapViewport.CanMoveTo(Dolgota, Shirota))
                return;
            MapViewport.RecenterContent();
            PointDouble SelectUserAddress = new PointDouble();
            // DrawPoint fills SelectUserAddress with the coordinates used for the tooltip. They
            // are narrowed to float before ShowToolTip.
            MapViewport.DrawPoint(Dolgota, Shirota, SelectUserAddress, MapViewport.GetLayerData());
            float longitude = (float)SelectUserAddress.Longitude, latitude = (float)SelectUserAddress.Latitude;
            ShowToolTip(null, titleMessage, titleToolTipAddress, longitude, latitude);
            SetPanelState(false);
            this.Invalidate();
        }
        internal bool IsGsViewerPresent()
        {
            // Both casts throw InvalidCastException if Shell or its Viewer does not implement the
            // expected interface.
            return ((IViewerProvider)((AGInterfaces.IAutoGRAPHShell)Shell).Viewer).IsGSPresent();
        }
        internal void SetTitleAddressValue()
        {
            // drawNameNullText must have at least two entries: index 0 feeds scaleItem here and
            // index 1 feeds drawNameItem below.
            scaleItem.EditValue = drawNameNullText[0];
        }
        internal void SetDrawNameValue()
        {
            drawNameItem.EditValue = drawNameNullText[1];
        }

        /// <summary>
        /// Each setup is filled only when its matching flag in ad is on and is set to null
        /// otherwise. This way a disabled feature overwrites any value left in options from an
        /// earlier fill.
        /// </summary>
        void FillDrawOptions(DrawFrameMapOptions options, TrackRenderSettings ad)
        {
            // The car, track and geofence setups each come from their own owner's
            // ResolveDefaultValue, using the same mapScale and settings.
            options.carsSetup = ad.IsDrawCar ? Context.ResolveDefaultValue(mapScale, ad) : null;
            options.trackSetup = ad.IsDrawTrack ? SelectionState.ResolveDefaultValue(mapScale, ad) : null;
            options.chpSetup = ad.IsDrawGeoFences ? chpView.ResolveDefaultValue(mapScale, ad) : null;
            options.backgroundMapColor = backgroundColor;
            options.aExternalVectorMap = alphaLevel;
            options.enabledMapPoi = OverviewMap.IsLabelVisible;
            options.arrayExternalVectorMap = ad.IsDrawBorder ? cachedItems : null;
            options.objectAdditionalMaps = ad.IsDrawTrackNames ? MapPainter.GetAvailableMapTypes() : null;
        }
    }
}
