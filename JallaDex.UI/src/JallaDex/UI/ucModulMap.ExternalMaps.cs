/*
 * Exposes the map module's rendering and lookup services to outside callers: a map bitmap for a
 * frame, coordinates redrawn on a vector map, speed limits for each point, and street data for
 * reports. Most methods build a small helper object, set its Owner to this control, run one of its
 * methods through the shell's InvokeMethod, and read the helper's fields as soon as that call
 * returns. Map selection follows one pattern. Draw options with IsLoadMap set are used as they
 * are. Otherwise, when IsFindMap is set, the map is read from cachePath, and if that layer is not
 * visible its Tag and MapType are copied into the options, which are then marked as loaded. The
 * coordinate methods also share a pattern: each builds a bounding box and a TrackPointDouble array
 * from its input and passes both to the viewer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using AGInterfaces;
using AGInterfaces.UI;

using GeoClasses;

namespace JallaDex.UI
{
    public partial class ucModulMap : ModuleControl
    {
        /// <summary>
        /// get custom map bitmap
        /// </summary>
        internal Bitmap CreateMapBitmap(ExternalMapOptions e, int widthPixel, int heightPixel, int koefPixelToMeter,
            SettingsFrameMap s, bool isDrawGridStreet,
            bool isDrawPoints, bool isDrawVectorPolyline, bool isDrawVectorPolygon, bool isDrawVehicleEdgesByColor)
        {
            // The loader is created and owned before any input check, but it is only used when e
            // is non-null.
            DrawOptionsLoader loader = new DrawOptionsLoader();
            loader.Owner = this;

            if (e != null)
            {
                // The frame settings supply the centre point and the width in meters, so s must be
                // non-null whenever e is.
                double cLat = s.cLat;
                double cLng = s.cLng;
                double szMeterWidth = s.widthMeter;

                loader.OptionName = e.FileName;
                // DrawOptions is cleared before loading so that the null check below can tell that
                // the shell call found no options for this file name.
                loader.DrawOptions = null;
                // The same filter object that the loader receives is later passed to
                // RenderMapBitmap, so whatever the loader does to it reaches the render.
                loader.Filter = new TrackRenderSettings(s, isDrawPoints, isDrawVectorPolyline, isDrawVectorPolygon, isDrawVehicleEdgesByColor);

                ((IAutoGRAPHShell)mapViewer.Shell).InvokeMethod(new Action(loader.LoadDrawOptions));

                // No options were found for the file name, so the method falls through and returns
                // null.
                if (loader.DrawOptions != null)
                {
                    if (loader.DrawOptions.IsLoadMap)
                    {
                        return mapViewer.RenderMapBitmap(loader.DrawOptions, cLat, cLng, widthPixel, heightPixel, koefPixelToMeter, szMeterWidth,
                            isDrawGridStreet, loader.Filter);
                    }

                    // Fallback path: the options only point at a cached map file, which must be
                    // loaded before anything can be rendered.
                    if (loader.DrawOptions.IsFindMap)
                    {
                        MapLayerOptions b = MapViewport.LoadMapFromFile(loader.DrawOptions.cachePath);

                        // Only a layer whose IsVisible is false is turned into loaded options; a
                        // visible layer leaves the method returning null.
                        if (!b.IsVisible)
                        {
                            // These three assignments change the loader's options object so that
                            // RenderMapBitmap treats it as an already loaded map of the cached
                            // type.
                            loader.DrawOptions.IsLoadMap = true;
                            loader.DrawOptions.objectMap = b.Tag;
                            loader.DrawOptions.agMapType = b.MapType;

                            return mapViewer.RenderMapBitmap(loader.DrawOptions, cLat, cLng, widthPixel, heightPixel, koefPixelToMeter, szMeterWidth,
                                isDrawGridStreet, loader.Filter);
                        }
                    }
                }
            }

            // Reached when e is null, no options were loaded, or neither the loaded path nor the
            // cached-map path produced a render.
            return null;
        }

        /// <summary>
        /// draw the coordinates on the map and write the adjusted coordinates back
        /// </summary>
        internal void FillCoordinates(ExternalMapOptions e, Coordinates[] coord, double zoom)
        {
            DrawOptionsNameLoader loader = new DrawOptionsNameLoader();
            loader.Owner = this;

            // Each nested guard (null e, non-vector map, null or empty coord) ends the method
            // without touching coord.
            if (e != null)
            {
                if (e.IsVectorMap)
                {
                    if (coord != null)
                    {
                        if (coord.Length > 0)
                        {
                            loader.DrawOptions = null;
                            // This loader looks options up by name, unlike the loaders used for
                            // the bitmap and for speed limits.
                            loader.OptionName = e.FileName;

                            ((IAutoGRAPHShell)mapViewer.Shell).InvokeMethod(new Action(loader.LoadDrawOptionsByName));

                            if (loader.DrawOptions == null)
                            {
                                return;
                            }

                            TrackPointDouble[] tr = new TrackPointDouble[coord.Length];

                            // The minimums start at MaxValue and the maximums at MinValue, so the
                            // first point sets all four; points (55.1, 37.5) and (55.3, 37.2) give
                            // WLat 55.1, SLng 37.2, WLat_N 55.3, SLng_N 37.5.
                            double WLat = double.MaxValue, SLng = double.MaxValue, WLat_N = double.MinValue, SLng_N = double.MinValue;

                            for (int i = 0; i < coord.Length; i++)
                            {
                                double cLat = coord[i].latitude;
                                double cLng = coord[i].longitude;

                                if (WLat > cLat) WLat = cLat;
                                if (SLng > cLng) SLng = cLng;
                                if (WLat_N < cLat) WLat_N = cLat;
                                if (SLng_N < cLng) SLng_N = cLng;

                                tr[i] = new TrackPointDouble(cLat, cLng, true);
                            }

                            if (loader.DrawOptions.IsLoadMap)
                            {
                                // The viewer receives the points together with their bounding box
                                // and the zoom; the point values it leaves in tr are copied back
                                // into coord below.
                                mapViewer.DrawTrackPoints(loader.DrawOptions, tr, WLat, SLng, WLat_N, SLng_N, zoom, null);
                            }
                            else
                            {
                                if (loader.DrawOptions.IsFindMap)
                                {
                                    MapLayerOptions b = MapViewport.LoadMapFromFile(loader.DrawOptions.cachePath);

                                    if (!b.IsVisible)
                                    {
                                        loader.DrawOptions.IsLoadMap = true;
                                        loader.DrawOptions.objectMap = b.Tag;
                                        loader.DrawOptions.agMapType = b.MapType;

                                        // Same cached-map fallback as in CreateMapBitmap, except
                                        // that here it draws points instead of returning a bitmap.
                                        mapViewer.DrawTrackPoints(loader.DrawOptions, tr, WLat, SLng, WLat_N, SLng_N, zoom, null);
                                    }
                                }
                            }

                            // The copy-back runs whether or not a draw happened, and indexes stay
                            // aligned, so coord[i] always receives tr[i]'s latitude and longitude.
                            for (int i = 0; i < tr.Length; i++)
                            {
                                TrackPointDouble t = tr[i];

                                coord[i].latitude = t.Latitude;
                                coord[i].longitude = t.Longitude;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// get SpeedLineKmH by selected coordinates
        /// </summary>
        internal int[] GetSpeedLimits(ExternalMapOptions e, Coordinates[] coord, double zoom)
        {
            // Default draw options are loaded here, so the speed limits come from that map rather
            // than from the one named for drawing.
            DrawOptionsDefaultLoader loader = new DrawOptionsDefaultLoader();
            loader.Owner = this;

            if (e != null)
            {
                if (e.IsVectorMap)
                {
                    if (coord != null)
                    {
                        if (coord.Length > 0)
                        {
                            loader.DrawOptions = null;
                            loader.OptionName = e.FileName;

                            ((IAutoGRAPHShell)mapViewer.Shell).InvokeMethod(new Action(loader.LoadDefaultDrawOptions));

                            if (loader.DrawOptions == null)
                            {
                                // Null signals that no options were found; callers must also
                                // expect null from the guards above.
                                return null;
                            }

                            TrackPointDouble[] tr = new TrackPointDouble[coord.Length];

                            double WLat = double.MaxValue, SLng = double.MaxValue, WLat_N = double.MinValue, SLng_N = double.MinValue;

                            for (int i = 0; i < coord.Length; i++)
                            {
                                double cLat = coord[i].latitude;
                                double cLng = coord[i].longitude;

                                if (WLat > cLat) WLat = cLat;
                                if (SLng > cLng) SLng = cLng;
                                if (WLat_N < cLat) WLat_N = cLat;
                                if (SLng_N < cLng) SLng_N = cLng;

                                tr[i] = new TrackPointDouble(cLat, cLng, true);
                            }

                            // Drawing the points is what fills in SpeedLineKmH on each
                            // TrackPointDouble, so this step must come before the result loop.
                            if (loader.DrawOptions.IsLoadMap)
                            {
                                mapViewer.DrawTrackPoints(loader.DrawOptions, tr, WLat, SLng, WLat_N, SLng_N, zoom, null);
                            }
                            else
                            {
                                if (loader.DrawOptions.IsFindMap)
                                {
                                    MapLayerOptions b = MapViewport.LoadMapFromFile(loader.DrawOptions.cachePath);

                                    if (!b.IsVisible)
                                    {
                                        loader.DrawOptions.IsLoadMap = true;
                                        loader.DrawOptions.objectMap = b.Tag;
                                        loader.DrawOptions.agMapType = b.MapType;

                                        mapViewer.DrawTrackPoints(loader.DrawOptions, tr, WLat, SLng, WLat_N, SLng_N, zoom, null);
                                    }
                                }
                            }

                            // One result per input coordinate in the same order; if no draw ran,
                            // each entry is whatever SpeedLineKmH holds on a freshly built point.
                            int[] res = new int[coord.Length];

                            //get SpeedLineKmH a last with coordinates object tr
                            for (int i = 0; i < coord.Length; i++)
                            {
                                int speedLine = tr[i].SpeedLineKmH;

                                res[i] = speedLine;
                            }

                            return res;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Stores the bar item and, when it is non-null, attaches TriggerToggle to its ItemClick
        /// through an AGBarButton cast.
        /// </summary>
        internal void SetBarCheck(AGBarCheck e)
        {
            barCheck = e;

            if (barCheck != null)
            {
                ((AGBarButton)barCheck).ItemClick += new AGBarEventHandler(TriggerToggle);
            }
        }

        /// <summary>
        /// The string is handed to MapSectionsApplier as SectionNames and applied on the shell
        /// through InvokeMethod.
        /// </summary>
        internal void SetStatusText(string e)
        {
            MapSectionsApplier applier = new MapSectionsApplier();
            applier.Owner = this;
            applier.SectionNames = e;

            ((IAutoGRAPHShell)mapViewer.Shell).InvokeMethod(new Action(applier.ApplyMapSections));
        }

        /// <summary>
        /// The string is used as the LayerName that MapLayerLoader loads through the shell.
        /// </summary>
        internal void SetWarningText(string e)
        {
            MapLayerLoader loader = new MapLayerLoader();
            loader.Owner = this;
            loader.LayerName = e;

            ((IAutoGRAPHShell)mapViewer.Shell).InvokeMethod(new Action(loader.LoadMapLayer));
        }

        internal void RefreshView()
        {
            ((IAutoGRAPHShell)mapViewer.Shell).InvokeMethod(new Action(RefreshMapState));
        }

        /// <summary>
        /// The notice appears only when the shell reports panel 0 as visible; a null or empty file
        /// name is shown as an empty string.
        /// </summary>
        internal void ShowGeofenceNotice(string fileName)
        {
            if (mapViewer.Shell.GetPanelVisibility(0, false))
            {
                mapViewer.ShowMessage(strGeofenceNotInclude, (string.IsNullOrEmpty(fileName)) ? (string.Empty) : (fileName));
            }
        }

        internal void ShowVehicleNotice(string fileName)
        {
            if (mapViewer.Shell.GetPanelVisibility(0, false))
            {
                mapViewer.ShowMessage(strVehicleNotInclude, (string.IsNullOrEmpty(fileName)) ? (string.Empty) : (fileName));
            }
        }

        /// <summary>
        /// IsActive is preset to false, so the result stays false unless UpdateActiveState sets it
        /// during the shell call.
        /// </summary>
        internal bool IsMapReportEnabled(bool e)
        {
            MapActiveChecker checker = new MapActiveChecker();
            checker.Owner = this;
            checker.Flag = e;
            checker.IsActive = false;

            ((IAutoGRAPHShell)mapViewer.Shell).InvokeMethod(new Action(checker.UpdateActiveState));

            return checker.IsActive;
        }

        /// <summary>
        /// Returns an enabled ReportPlatonOptions only for a Map3Vector map, whether it is already
        /// loaded or found in the cache; every other case gets a default instance.
        /// </summary>
        internal ReportPlatonOptions GetReportPlatonOptions()
        {
            DrawOptionsCurrentLoader loader = new DrawOptionsCurrentLoader();
            loader.Owner = this;
            loader.DrawOptions = null;

            ((IAutoGRAPHShell)mapViewer.Shell).InvokeMethod(new Action(loader.LoadCurrentDrawOptions));

            if (loader.DrawOptions.IsLoadMap)
            {
                // For a loaded map the vector handle comes from objectMap; other map types yield
                // default options.
                if (loader.DrawOptions.agMapType == AGMapType.Map3Vector)
                {
                    return new ReportPlatonOptions() { IsReportPlaton = true, HandleVectorMap = loader.DrawOptions.objectMap };
                }
                else
                {
                    return new ReportPlatonOptions();
                }
            }
            else
            {
                // Unlike the other methods, this fallback reads the cached layer without changing
                // the loader's draw options.
                if (loader.DrawOptions.IsFindMap)
                {
                    MapLayerOptions mapBitmap = MapViewport.LoadMapFromFile(loader.DrawOptions.cachePath);

                    // Both conditions are needed: the layer must not be visible and must be
                    // Map3Vector before its Tag is used as the vector handle.
                    if (!mapBitmap.IsVisible && mapBitmap.MapType == AGMapType.Map3Vector)
                    {
                        return new ReportPlatonOptions() { IsReportPlaton = true, HandleVectorMap = mapBitmap.Tag };
                    }

                    return new ReportPlatonOptions();
                }

                return new ReportPlatonOptions();
            }
        }

        /// <summary>
        /// Nested guards mean that a null options object, a disabled report, or null or empty
        /// coordinates all lead to the empty-list result at the end.
        /// </summary>
        internal ReportStreetsMap[] GetReportStreetsMaps(ReportPlatonOptions options, Coordinates[] inCoords, double zoomFactorMPPx, CancellationPending OnCancellationPending)
        {
            List<ReportStreetsMap> reportStreetsMaps = new List<ReportStreetsMap>();

            if (options != null)
            {
                if (options.IsReportPlaton)
                {
                    if (inCoords != null)
                    {
                        if (inCoords.Length > 0)
                        {
                            TrackPointDouble[] tr = new TrackPointDouble[inCoords.Length];

                            double WLat = double.MaxValue, SLng = double.MaxValue, WLat_N = double.MinValue, SLng_N = double.MinValue;

                            for (int i = 0; i < inCoords.Length; i++)
                            {
                                double cLat = inCoords[i].latitude;
                                double cLng = inCoords[i].longitude;

                                if (WLat > cLat) WLat = cLat;
                                if (SLng > cLng) SLng = cLng;
                                if (WLat_N < cLat) WLat_N = cLat;
                                if (SLng_N < cLng) SLng_N = cLng;

                                tr[i] = new TrackPointDouble(cLat, cLng, true);
                            }

                            // Fresh draw options are built from the handle alone, forcing
                            // IsLoadMap and Map3Vector, so no loader or shell call is needed here.
                            DrawFrameMapOptions frameMapOptions = new DrawFrameMapOptions()
                            {
                                IsLoadMap = true,
                                objectMap = options.HandleVectorMap,
                                agMapType = AGMapType.Map3Vector
                            };

                            // The viewer appends its results to reportStreetsMaps and receives the
                            // cancellation callback, so a cancelled run can leave the list partly
                            // filled or empty.
                            mapViewer.DrawStreetsMap(frameMapOptions, tr, WLat, SLng, WLat_N, SLng_N, zoomFactorMPPx, reportStreetsMaps, OnCancellationPending);
                        }
                    }
                }
            }

            // An empty list is returned as null rather than as an empty array.
            if (reportStreetsMaps.Count > 0)
            {
                return reportStreetsMaps.ToArray();
            }

            return null;
        }
    }
}
