/*
 * Connects a loaded Maler vector map to the MapViewport base, turning the shared view state
 * (contentLeft/contentTop, zoom, contentScale, meterPerCentimeter) into a fresh SettingsVectorMaps
 * for each call into the map engine. Instance members read that state, call GeoToScreen,
 * ScreenToGeo, InsideCard, DrawMap or FunctionSelectingObjects, and write new offsets or zoom
 * back. Until ApplyModification supplies a map, most of them return a neutral value. Static
 * helpers load, save and probe map files, render a map into a bitmap off screen, run routing and
 * track matching, and sync palette settings. The MapDrawContext returned by PrepareMapImage comes
 * back later as the object parameter of the drawing and projection overrides.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AGInterfaces;
using JallaDex.UI.Properties;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using GeoClasses;
using KML;
using Maler;
using Maler.SQLite;
using PointDouble = GeoClasses.PointDouble;

namespace JallaDex.UI
{
    internal sealed partial class VectorMapControl : MapViewport
    {
        #region Const.

        internal const string MapExtension = ".mp";
        internal const string AgvExtension = ".agv";
        internal const string AgvpExtension = ".agvp";
        internal const string ShpExtension = ".shp";
        internal const string MifExtension = ".mif";

        #endregion

        #region members.

        /// <summary>
        /// When false, CanRemovePoint and CanRemoveIntermediate skip the settings-based InsideCard
        /// test and use the plain bounds test.
        /// </summary>
        internal bool IsMapReady;
        /// <summary>
        /// Save mode for the map, held for callers and not read by this class.
        /// </summary>
        internal TypeSaveMap SaveMapType;
        /// <summary>
        /// Карта с которой мы проводим манипуляции.
        /// </summary>
        Maler.IVectorMap handleVectorMap;
        /// <summary>
        /// Active 3D mode, set by ApplyType3DSelection or ApplyLayerSettings and copied into
        /// new3dMode by SaveContentPosition.
        /// </summary>
        Maler.TypeMode3D cur3dMode;
        Maler.TypeMode3D new3dMode;
        internal MapProjection Projection = MapProjection.WGS84;
        internal bool IsZoomEnabled = true;
        internal bool IsDragEnabled = true;
        /// <summary>
        /// Metres per centimetre passed to the map engine; recomputed by ResetRoute from the map
        /// length and its width in pixels at the current zoom.
        /// </summary>
        double meterPerCentimeter = 1;
        /// <summary>
        /// Current map zoom; IsWithinBounds keeps it from falling below 5e-05 and ProjectPoint and
        /// SetScale replace it.
        /// </summary>
        double zoom = 0.01;
        /// <summary>
        /// Zoom recorded by SaveContentPosition; ResetRoute does nothing while zoom still equals
        /// it.
        /// </summary>
        double lastZoom = 0.001;
        /// <summary>
        /// Selection state kept between TryGetTooltip calls, so each hit test starts from the state
        /// the previous successful selection left.
        /// </summary>
        Maler.SettingsSelect settingsSelect = new Maler.SettingsSelect();

        #endregion

        #region consruct.

        /// <summary>
        /// Both constructors end in InitializeDefaults, so every instance starts as a vector map
        /// with contentScale -1.
        /// </summary>
        internal VectorMapControl(int widescreenOffsetX, int widescreenOffsetY)
            : base(widescreenOffsetX, widescreenOffsetY)
        {
            InitializeDefaults();
        }

        internal VectorMapControl(MapViewport copyCommunication)
            : base(copyCommunication)
        {
            InitializeDefaults();
        }

        private void InitializeDefaults()
        {
            MapType = AGMapType.VectorMap;
            // -1 is the level value that UpdateZoomMenuChecks never clamps; it maps to menu item
            // 0.
            contentScale = -1;
        }

        #endregion

        #region interface in IMap.

        /// <summary>
        /// Draws through a MapDrawContext such as one built by PrepareMapImage; any other parameter
        /// draws nothing. The result is always null.
        /// </summary>
        internal override object RenderTile(Bitmap bmp, object parameters, ProgressWorker handle)
        {
            MapDrawContext context = parameters as MapDrawContext;

            if (context != null)
            {
                // Lets the map engine poll the worker for cancellation during a long draw.
                if (handle != null)
                    context.Settings.ExternalAbortDelegate = new AbortDelegate(handle.PollCancellation);
                context.Map.DrawMap(bmp, context.OffsetX, context.OffsetY, context.Settings);
            }

            return null;
        }

        /// <summary>
        /// Hit-tests the mouse position against map objects using the full current view state. It
        /// returns the engine's text for the selected object, or an empty string when there is no
        /// map or no hit.
        /// </summary>
        internal override bool TryGetTooltip(object vmap, MouseEventArgs e, out string clipboardText)
        {
            Maler.IVectorMap vectorMap = handleVectorMap;
            if (vectorMap != null)
            {
                // The map language is English only when the shell language is "en"; any other
                // language selects Russian.
                var selEngLanguage = Shell.TwoLetterLang == "en";

                var settingsMalerMap = new SettingsVectorMaps
                {
                    DeltaMouseX = contentLeft,
                    DeltaMouseY = contentTop,
                    MeterPerCentimeter = meterPerCentimeter,
                    Zoom = zoom,
                    levelOfDetail = contentScale,
                    EnableDisableMalerPoi = IsLabelVisible,
                    mapLanguage = (selEngLanguage ? MapLanguage.en : MapLanguage.ru),
                    MapExternalDb = LoaderSQLite.CreateDb(),
                    abortDrawEvent = null
                };

                // The previous selection state goes in first. It is replaced only after a
                // successful hit, so a miss leaves settingsSelect unchanged.
                settingsMalerMap.SetSettingsSelect(settingsSelect);
                handleVectorMap.SetParameters(settingsMalerMap);

                if (handleVectorMap.FunctionSelectingObjects(ViewWidth, ViewHeight, e.X, e.Y, out clipboardText, settingsMalerMap))
                {
                    settingsSelect = settingsMalerMap.GetSettingsSelect();
                    return true;
                }
            }

            clipboardText = string.Empty;
            return false;
        }

        /// <summary>
        /// Returns the geographic point under the centre of the view, or null when no map is
        /// loaded.
        /// </summary>
        internal override PointDouble GetCursorPoint()
        {
            if (handleVectorMap == null)
                return null;

            SettingsVectorMaps settingsMalerMap = new SettingsVectorMaps
            {
                DeltaMouseX = contentLeft,
                DeltaMouseY = contentTop,
                Zoom = zoom,
            };

            PointDouble pt = new PointDouble();
            handleVectorMap.ScreenToGeo(pt, (ViewWidth >> 1), (ViewHeight >> 1), settingsMalerMap);

            return pt;
        }

        /// <summary>
        /// Changes zoom by (1 + Scale/100)^mouseMove around the screen point (x, y), keeping that
        /// point fixed. With Scale 10 and mouseMove 2, zoom grows by 1.21. When typingZoom is set,
        /// mouseMove is first multiplied by ZoomLevel. Returns true and moves the content when the
        /// new zoom is below the map's MaxZoomNonPositiveOffset.
        /// </summary>
        internal override bool IsWithinBounds(double mouseMove, double x, double y, bool typingZoom)
        {
            Maler.IVectorMap vectorMap = handleVectorMap;

            if (vectorMap == null)
                return false;

            if (typingZoom)
                mouseMove = mouseMove * ZoomLevel;

            double oldZoom = zoom;

            zoom *= Math.Pow(1d + Scale / 100d, mouseMove);

            if (zoom < 5e-05)
                zoom = 5e-05;

            // Zoom is accepted only while it stays under the map's limit.
            if (zoom < vectorMap.MaxZoomNonPositiveOffset)
            {
                double newZoom = zoom;
                double newX = contentLeft;
                double newY = contentTop;

                // Keeps the point under the cursor steady. For x = 400, contentLeft = 100 and a
                // zoom ratio of 2, newX = 400 - 2 * 300 = -200.
                newX = x - newZoom / oldZoom * (x - newX);
                newY = y - newZoom / oldZoom * (y - newY);

                // Rounds half away from zero: 2.6 gives 3 and -2.6 gives -3.
                offsetX = (int)(newX > 0d ? newX + 0.5 : newX - 0.5);
                offsetY = (int)(newY > 0d ? newY + 0.5 : newY - 0.5);
                CenterContent(offsetX, offsetY, ref contentLeft, ref contentTop);

                return true;
            }

            // On rejection only an increase is rolled back to oldZoom; a decrease that still fails
            // the limit stays in zoom.
            if (zoom > oldZoom)
                zoom = oldZoom;

            return false;
        }

        internal override void ResetRoute()
        {
            // Skipped when no map is loaded or zoom has not changed since SaveContentPosition
            // stored lastZoom.
            if (handleVectorMap == null || zoom == lastZoom)
                return;

            SettingsVectorMaps settingsMalerMap = new SettingsVectorMaps
            {
                DeltaMouseX = 0,
                DeltaMouseY = 0,
                Zoom = zoom
            };

            PointDouble pt = new PointDouble();
            // With zero offsets, projecting the corner at MinLat and MaxLng gives the map's full
            // width in pixels at this zoom in pt.Longitude, the screen x.
            handleVectorMap.GeoToScreen(handleVectorMap.MinLat, handleVectorMap.MaxLng, pt, settingsMalerMap);

            meterPerCentimeter = handleVectorMap.MapLengthInMeters / pt.Longitude * CenterLatitude;
        }

        /// <summary>
        /// Tests whether a coordinate lies on the map. While the map is not ready only the plain
        /// bounds test runs. Otherwise the engine tests with the live view settings: a result of 1
        /// means inside, 2 defers to the plain bounds test, and any other value means outside.
        /// </summary>
        internal override bool CanRemovePoint(double lat, double lon)
        {
            if (handleVectorMap == null)
                return false;

            if (!IsMapReady)
                return handleVectorMap.InsideCard(lat, lon);

            SettingsVectorMaps map = new SettingsVectorMaps
            {
                DeltaMouseX = contentLeft,
                DeltaMouseY = contentTop,
                Zoom = zoom,
                MeterPerCentimeter = meterPerCentimeter,
                levelOfDetail = contentScale,
            };

            handleVectorMap.SetParameters(map);

            int result = handleVectorMap.InsideCard(lat, lon, map);
            if (result == 2)
                return handleVectorMap.InsideCard(lat, lon);

            return result == 1;
        }

        /// <summary>
        /// Same three-way decision as CanRemovePoint, but for an IntermediateCoordinates value.
        /// </summary>
        internal override bool CanRemoveIntermediate(IntermediateCoordinates ci)
        {
            if (handleVectorMap == null)
                return false;

            if (!IsMapReady)
                return handleVectorMap.InsideCard(ci);

            SettingsVectorMaps map = new SettingsVectorMaps
            {
                DeltaMouseX = contentLeft,
                DeltaMouseY = contentTop,
                Zoom = zoom,
                MeterPerCentimeter = meterPerCentimeter,
                levelOfDetail = contentScale,
            };

            handleVectorMap.SetParameters(map);

            int result = handleVectorMap.InsideCard(ci, map);
            if (result == 2)
                return handleVectorMap.InsideCard(ci);

            return result == 1;
        }

        /// <summary>
        /// Like CanRemovePoint, but for any object that is a map and without using the view state.
        /// When useSettings is set it tests at zoom 1 and the map's MinMpZoom level, with the same
        /// 1 and 2 handling. A non-map argument gives false.
        /// </summary>
        internal bool IsPointInsideMap(object vectorMap, bool useSettings, double lat, double lon)
        {
            Maler.IVectorMap map = vectorMap as Maler.IVectorMap;

            if (map == null)
                return false;

            if (!useSettings)
                return map.InsideCard(lat, lon);

            SettingsVectorMaps settingsMalerMap = new SettingsVectorMaps
            {
                DeltaMouseX = 0,
                DeltaMouseY = 0,
                Zoom = 1d,
                levelOfDetail = map.MinMpZoom
            };

            int result = map.InsideCard(lat, lon, settingsMalerMap);
            if (result == 2)
                return map.InsideCard(lat, lon);

            return result == 1;
        }

        /// <summary>
        /// Counterpart of IsPointInsideMap for IntermediateCoordinates, with the same fallback when
        /// the engine returns 2.
        /// </summary>
        internal bool IsCoordinateInsideMap(object vectorMap, bool useSettings, IntermediateCoordinates ci)
        {
            Maler.IVectorMap map = vectorMap as Maler.IVectorMap;

            if (map == null)
                return false;

            if (!useSettings)
                return map.InsideCard(ci);

            SettingsVectorMaps settingsMalerMap = new SettingsVectorMaps
            {
                DeltaMouseX = 0,
                DeltaMouseY = 0,
                Zoom = 1d,
                levelOfDetail = map.MinMpZoom
            };

            int result = map.InsideCard(ci, settingsMalerMap);
            if (result == 2)
                return map.InsideCard(ci);

            return result == 1;
        }

        /// <summary>
        /// Centres the view on a coordinate that passes CanRemovePoint, and reports whether it
        /// moved.
        /// </summary>
        internal override bool CanMoveTo(double lat, double lon)
        {
            if (handleVectorMap == null || !CanRemovePoint(lat, lon))
                return false;

            PointDouble pt = new PointDouble();
            SettingsVectorMaps settingsMalerMap = new SettingsVectorMaps
            {
                DeltaMouseX = 0,
                DeltaMouseY = 0,
                Zoom = zoom
            };

            // With zero offsets the projection gives the point's pixel position inside the whole
            // map; pt.Longitude holds screen x and pt.Latitude screen y.
            handleVectorMap.GeoToScreen(lat, lon, pt, settingsMalerMap);

            // Shifts the content so the point sits at the view centre. With ViewWidth 800 and the
            // point at x 1000, contentLeft = 400 - 1000 = -600.
            contentLeft = offsetX = (int)(ViewWidth / 2d - pt.Longitude);
            contentTop = offsetY = (int)(ViewHeight / 2d - pt.Latitude);

            return true;
        }

        /// <summary>
        /// Counterpart of CanMoveTo for IntermediateCoordinates, centring the view the same way.
        /// </summary>
        internal override bool CanMoveToPoint(IntermediateCoordinates ci)
        {
            if (handleVectorMap == null || !CanRemoveIntermediate(ci))
                return false;

            PointDouble pt = new PointDouble();
            SettingsVectorMaps settingsMalerMap = new SettingsVectorMaps
            {
                DeltaMouseX = 0,
                DeltaMouseY = 0,
                Zoom = zoom
            };

            handleVectorMap.GeoToScreen(ci, pt, settingsMalerMap);

            contentLeft = offsetX = (int)(ViewWidth / 2d - pt.Longitude);
            contentTop = offsetY = (int)(ViewHeight / 2d - pt.Latitude);

            return true;
        }

        /// <summary>
        /// Recentres only when the coordinate lies on the map but projects outside the current
        /// view. Returns true only when the offsets were changed.
        /// </summary>
        internal override bool IsNearPoint(double lat, double lon)
        {
            if (handleVectorMap == null || !CanRemovePoint(lat, lon))
                return false;

            SettingsVectorMaps settingsMalerMap = new SettingsVectorMaps
            {
                DeltaMouseX = contentLeft,
                DeltaMouseY = contentTop,
                Zoom = zoom
            };

            PointDouble pd = new PointDouble();
            handleVectorMap.GeoToScreen(lat, lon, pd, settingsMalerMap);

            if (pd.Latitude < 0d || pd.Longitude < 0d || pd.Latitude > ViewHeight || pd.Longitude > ViewWidth)
            {
                // Adds the gap between the view centre and the point's current screen position to
                // the offsets. With contentLeft -100, ViewWidth 800 and the point at x 1000, the
                // new offset is -100 + 400 - 1000 = -700.
                contentLeft = offsetX = (int)(contentLeft + ViewWidth / 2 - pd.Longitude);
                contentTop = offsetY = (int)(contentTop + ViewHeight / 2 - pd.Latitude);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Counterpart of IsNearPoint for IntermediateCoordinates.
        /// </summary>
        internal override bool IsNearRoutePoint(IntermediateCoordinates ci)
        {
            if (handleVectorMap == null || !CanRemoveIntermediate(ci))
                return false;

            SettingsVectorMaps settingsMalerMap = new SettingsVectorMaps
            {
                DeltaMouseX = contentLeft,
                DeltaMouseY = contentTop,
                Zoom = zoom
            };

            PointDouble pd = new PointDouble();
            handleVectorMap.GeoToScreen(ci, pd, settingsMalerMap);

            if (pd.Latitude < 0d || pd.Longitude < 0d || pd.Latitude > ViewHeight || pd.Longitude > ViewWidth)
            {
                contentLeft = offsetX = (int)(contentLeft + ViewWidth / 2 - pd.Longitude);
                contentTop = offsetY = (int)(contentTop + ViewHeight / 2 - pd.Latitude);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Size of the whole map in pixels at the current zoom, or Size.Empty without a map.
        /// Projecting the corner at MinLat and MaxLng with zero offsets gives the far x and y
        /// extents.
        /// </summary>
        internal override Size GetContentSize()
        {
            if (handleVectorMap == null)
                return Size.Empty;

            SettingsVectorMaps settingsMalerMap = new SettingsVectorMaps
            {
                DeltaMouseX = 0,
                DeltaMouseY = 0,
                Zoom = zoom
            };

            PointDouble pt = new PointDouble();
            handleVectorMap.GeoToScreen(handleVectorMap.MinLat, handleVectorMap.MaxLng, pt, settingsMalerMap);

            return new Size((int)pt.Longitude, (int)pt.Latitude);
        }

        /// <summary>
        /// Stores the current position, zoom, level, 3D mode, view size and label flag in base and
        /// private fields. ResetRoute compares against the lastZoom stored here.
        /// </summary>
        internal override void SaveContentPosition()
        {
            savedContentLeft = contentLeft;
            savedContentTop = contentTop;
            lastZoom = zoom;
            new3dMode = cur3dMode;
            defaultIndex = contentScale;
            padding = ViewWidth;
            margin = ViewHeight;
            IsInteractive = IsLabelVisible;
        }

        /// <summary>
        /// A component that is not a vector map clears the handle, which turns most overrides into
        /// no-ops.
        /// </summary>
        internal override void ApplyModification(object component)
        {
            handleVectorMap = component as Maler.IVectorMap;
        }

        /// <summary>
        /// True only when the argument is the very map instance this control holds.
        /// </summary>
        internal override bool IsLayerSource(object vectorMap)
        {
            Maler.IVectorMap map = vectorMap as Maler.IVectorMap;

            return map != null && map == handleVectorMap;
        }

        /// <summary>
        /// The incoming value passes through the map's ZoomConverter before it becomes zoom;
        /// nothing changes without a map.
        /// </summary>
        internal override void SetScale(double zoom)
        {
            if (handleVectorMap != null)
                this.zoom = handleVectorMap.ZoomConverter(zoom);
        }

        /// <summary>
        /// Degrees per pixel at the current zoom, or 0 without a map.
        /// </summary>
        internal override double GetZoomFactor()
        {
            if (handleVectorMap != null)
                return handleVectorMap.GetDegreePerPixel(new SettingsVectorMaps()
                {
                    Zoom = zoom
                });
            return 0;
        }

        /// <summary>
        /// Reads the scale from a MapDrawContext's own map and settings instead of this control's
        /// state.
        /// </summary>
        internal override double GetZoomFactorFor(object vectorMap)
        {
            MapDrawContext prm = vectorMap as MapDrawContext;
            return prm.Map.GetDegreePerPixel(prm.Settings);
        }

        /// <summary>
        /// Zooms by mouseMove around the view centre, or around the car's screen position when the
        /// car is on the map and strictly inside the view. Zoom scaling comes from IsWithinBounds
        /// with typingZoom false.
        /// </summary>
        internal override bool IsCarInRange(double mouseMove, CarInfoForMap carInfoMap)
        {
            double x = ViewWidth >> 1;
            double y = ViewHeight >> 1;

            if (carInfoMap != null && carInfoMap.RouteData != null && handleVectorMap != null
                && CanRemoveIntermediate(carInfoMap.RouteData.Position))
            {
                SettingsVectorMaps settingsMalerMap = new SettingsVectorMaps
                {
                    DeltaMouseX = contentLeft,
                    DeltaMouseY = contentTop,
                    Zoom = zoom,
                };

                PointDouble pt = new PointDouble();
                handleVectorMap.GeoToScreen(carInfoMap.RouteData.Position, pt, settingsMalerMap);

                if (pt.Latitude > 0d && pt.Longitude > 0d && pt.Latitude < ViewHeight && pt.Longitude < ViewWidth)
                {
                    x = pt.Longitude;
                    y = pt.Latitude;
                }
            }

            return IsWithinBounds(mouseMove, x, y, false);
        }

        /// <summary>
        /// True whenever a map is loaded.
        /// </summary>
        internal override bool HasPendingChanges()
        {
            return handleVectorMap != null;
        }

        /// <summary>
        /// GetLayerIndex reads DisplaySettings and GetLayerOrder reads Settings. PrepareMapImage
        /// sets both to the same object, so for its contexts the two values match.
        /// </summary>
        internal override int GetLayerIndex(object parameters)
        {
            return (parameters as MapDrawContext).DisplaySettings.levelOfDetail;
        }

        internal override int GetLayerOrder(object parameters)
        {
            return (parameters as MapDrawContext).Settings.levelOfDetail;
        }

        /// <summary>
        /// Sets the detail level used by later settings and always reports success.
        /// </summary>
        internal override bool CanLoadLayers(int level)
        {
            contentScale = level;
            return true;
        }

        /// <summary>
        /// Syncs the level menu with the map's MinMpZoom..MaxMpZoom range; item i stands for level
        /// i-1, so item 0 stands for level -1. With min 2 and max 5, items 3 to 6 and item 0 stay
        /// enabled. An out-of-range level other than -1 is clamped to maxZoom first. Only the item
        /// for the current level is left checked.
        /// </summary>
        internal bool UpdateZoomMenuChecks(BarCheckItem[] miShowMapInfoItem)
        {
            if (handleVectorMap == null)
                return false;

            int minZoom = handleVectorMap.MinMpZoom;
            int maxZoom = handleVectorMap.MaxMpZoom;

            if (contentScale != -1 && (contentScale < minZoom || contentScale > maxZoom))
                contentScale = maxZoom;

            // Shifts the bounds to menu indexes, since item 0 is reserved for level -1.
            minZoom++;
            maxZoom++;

            for (int iCounter = 0; iCounter < miShowMapInfoItem.Length; iCounter++)
            {
                if ((iCounter < minZoom || iCounter > maxZoom) && iCounter != 0)
                    miShowMapInfoItem[iCounter].Enabled = false;
                else
                    miShowMapInfoItem[iCounter].Enabled = true;

                miShowMapInfoItem[iCounter].Checked = false;
            }

            miShowMapInfoItem[contentScale + 1].Checked = true;
            return true;
        }

        /// <summary>
        /// Captures the view state as a layer-settings object; ApplyLayerSettings restores it field
        /// for field.
        /// </summary>
        internal SettingsVectorMapLayer CreateLayerSettings()
        {
            return new SettingsVectorMapLayer()
            {
                Dx = contentLeft,
                Dy = contentTop,
                Zoom = zoom,
                Level = contentScale,
                Type3D = cur3dMode,
                enabledPointers = IsLabelVisible,
                MnaSm = meterPerCentimeter
            };
        }

        /// <summary>
        /// Restores offsets, zoom, level, 3D mode, scale and label visibility from a stored layer;
        /// a null argument leaves everything unchanged.
        /// </summary>
        internal void ApplyLayerSettings(SettingsVectorMapLayer smlv)
        {
            if (smlv != null)
            {
                contentLeft = offsetX = smlv.Dx;
                contentTop = offsetY = smlv.Dy;
                zoom = smlv.Zoom;
                contentScale = smlv.Level;
                cur3dMode = smlv.Type3D;
                meterPerCentimeter = smlv.MnaSm;
                IsLabelVisible = smlv.enabledPointers;
            }
        }

        /// <summary>
        /// Unchecking the clicked item resets the mode to the enum default. Otherwise the first
        /// checked item's Tag, which must be a boxed int, gives the mode. Always returns true.
        /// </summary>
        internal bool ApplyType3DSelection(BarCheckItem[] listOfBarItem, BarCheckItem e)
        {
            if (!e.Checked)
            {
                cur3dMode = default(Maler.TypeMode3D);
                return true;
            }

            for (int i = 0; i < listOfBarItem.Length; i++)
            {
                if (listOfBarItem[i].Checked)
                {
                    cur3dMode = (Maler.TypeMode3D)(int)listOfBarItem[i].Tag;
                    break;
                }
            }

            return true;
        }

        /// <summary>
        /// Fills the status bar with the map name, the four bound values (each through the same
        /// format string), the projection name and the routing state. captions needs at least four
        /// entries and stateRoutingCaptions at least three.
        /// </summary>
        internal override bool ApplyMapTypeCaptions(ucModulMap map, string[] param, string[] captions, string[] stateRoutingCaptions, AGMapType agMpType)
        {
            if (handleVectorMap == null)
                return false;

            map.mapNameStatus.Caption = captions[3];
            map.coordinatesStatus.Caption = string.Format(ResourceStringTable.GetString(15380), handleVectorMap.MinLng);
            map.scaleStatus.Caption = string.Format(ResourceStringTable.GetString(15380), handleVectorMap.MaxLng);
            map.zoomStatus.Caption = string.Format(ResourceStringTable.GetString(15380), handleVectorMap.MinLat);
            map.timeStatus.Caption = string.Format(ResourceStringTable.GetString(15380), handleVectorMap.MaxLat);
            map.addressStatus.Caption = GetProjectionName(handleVectorMap.TypeFormatProjection, param);
            // Caption index 0 when the map has no routing graph, 1 when the graph is in time mode,
            // otherwise 2.
            map.pointStatus.Caption = handleVectorMap.InsideMapGraph != null ?
                (handleVectorMap.InsideMapGraph.FlagTimePath == GetRoutingMode.Time ? stateRoutingCaptions[1] :
                stateRoutingCaptions[2]) : stateRoutingCaptions[0];

            return true;
        }

        internal override MapProjection GetProjection(object vectorMap)
        {
            return (vectorMap as MapDrawContext).Map.TypeFormatProjection;
        }

        /// <summary>
        /// Returns the enum default when no map is loaded.
        /// </summary>
        internal override MapProjection GetProjection()
        {
            if (handleVectorMap == null)
                return default(MapProjection);
            return handleVectorMap.TypeFormatProjection;
        }

        /// <summary>
        /// Builds a routing graph at level 0, by time when getRoute is set and by distance
        /// otherwise; returns null for a non-map argument.
        /// </summary>
        internal static object CreateRoutingGraph(object vectorMap, bool getRoute, ProgressWorker handle)
        {
            if (vectorMap is Maler.IVectorMap map)
            {
                var prms = new SettingsVectorMaps
                {
                    levelOfDetail = 0
                };
                prms.ExternalAbortDelegate = new AbortDelegate(handle.PollCancellation);
                return map.CreateGraphFromMap(prms, getRoute ? GetRoutingMode.Time : GetRoutingMode.Distance);
            }
            return null;
        }

        /// <summary>
        /// Changes projection only when it differs from the map's current one; returns false for
        /// the same projection or a non-map argument.
        /// </summary>
        internal bool ChangeMapProjection(object vectorMap, MapProjection formatProjection)
        {
            if (vectorMap is Maler.IVectorMap map && map.TypeFormatProjection != formatProjection)
            {
                return map.ChangeProjection(formatProjection);
            }

            return false;
        }

        internal static bool TryChangePriority(object vectorMap)
        {
            Maler.IVectorMap map = vectorMap as Maler.IVectorMap;

            return map != null && map.ChangePriority();
        }

        internal static NamedValue LoadMap(string path)
        {
            return LoadMapWithProjection(path, MapProjection.WGS84);
        }

        /// <summary>
        /// Picks a loader from the file name and opens the map with the given projection. The
        /// NamedValue carries the map and an empty message on success, and a null map with an error
        /// message when no loader matches or loading throws.
        /// </summary>
        internal static NamedValue LoadMapWithProjection(string path, MapProjection projection)
        {
            NamedValue openParams;
            try
            {
                var loader = BaseLoader.LoaderByFileName(path);

                if (loader != null)
                {
                    loader.ProjectionVectorMap = projection;

                    openParams = new NamedValue(loader.CreateMap(path, true), string.Empty);
                }
                else
                    openParams = new NamedValue(null, Path.GetFileName(path) + Resources.theFileIsNotForRegistered);
            }
            catch (Exception e)
            {
                openParams = new NamedValue(null, e.Message);
            }
            return openParams;
        }

        /// <summary>
        /// Checks a coordinate against a map file without keeping the map. Exceptions go to the
        /// optional action and give false.
        /// </summary>
        internal static bool TryIsInsideMap(string path, double lat, double lon, Action<string> action)
        {
            try
            {
                var loader = BaseLoader.LoaderByFileName(path);

                if (loader != null)
                {
                    return loader.InsideCard(path, lat, lon);
                }
            }
            catch (Exception e)
            {
                action?.Invoke(e.Message);
            }

            return false;
        }

        internal static bool TryIsPointInsideFile(string path, IntermediateCoordinates icd, Action<string> action)
        {
            try
            {
                var loader = BaseLoader.LoaderByFileName(path);

                if (loader != null)
                {
                    return loader.InsideCard(path, icd);
                }
            }
            catch (Exception e)
            {
                action?.Invoke(e.Message);
            }

            return false;
        }

        /// <summary>
        /// Exact, case-sensitive comparison against five extension strings from the resource table.
        /// </summary>
        public static bool IsMapFileExtension(string extDest)
        {
            return extDest == ResourceStringTable.GetString(15394)
                || extDest == ResourceStringTable.GetString(15406)
                || extDest == ResourceStringTable.GetString(15413)
                || extDest == ResourceStringTable.GetString(15411)
                || extDest == ResourceStringTable.GetString(15422);
        }

        public static bool IsVectorMapFile(string extDest)
        {
            return extDest == ResourceStringTable.GetString(15429) || extDest == ResourceStringTable.GetString(15424);
        }

        /// <summary>
        /// Saves through a new BaseLoader. parameters is passed as a Graph, or null if it is not
        /// one. Any exception is swallowed and gives false.
        /// </summary>
        internal static bool TrySaveMap(string path, object vectorMap, object parameters, string oldPath, bool modeEncript)
        {
            if (vectorMap is Maler.IVectorMap map)
            {
                try
                {
                    return new BaseLoader().SaveMap(map, path, parameters as Maler.Graph, oldPath, modeEncript);
                }
                catch { }
            }
            return false;
        }

        /// <summary>
        /// Loads the palette from the stored settings and compares it with the built-in tables, one
        /// group each for polygons, polylines and points. Where a group matches, PaletteItemsMatch
        /// copies its stored values into the built-in table. Where it does not, the stored group is
        /// emptied. Settings are written back only when a group was emptied.
        /// </summary>
        internal static void NormalizePaletteSettings(setModuleCommon module)
        {
            var types = AllPaletteVectorMaps.DeserializeObject(module.paletteVectorMaps);
            bool changed = false;

            if (!PaletteItemsMatch(PaletteInfoArray.PolygonePalItems, types.paletteVMPolygone))
            {
                types.paletteVMPolygone = new classPaletteVectorMaps[0];
                changed = true;
            }

            if (!PaletteItemsMatch(PaletteInfoArray.PolylinePalItems, types.paletteVMPolyline))
            {
                types.paletteVMPolyline = new classPaletteVectorMaps[0];
                changed = true;
            }

            if (!PaletteItemsMatch(PaletteInfoArray.PointPalItems, types.paletteVMPointers))
            {
                types.paletteVMPointers = new classPaletteVectorMaps[0];
                changed = true;
            }

            if (changed)
                module.paletteVectorMaps = AllPaletteVectorMaps.SerializeObject(types);
        }

        internal static string GetMapName(object vectorMap)
        {
            if (vectorMap is Maler.IVectorMap map)
                return map.lpMapName;
            return string.Empty;
        }

        /// <summary>
        /// Succeeds only when both arrays have the same length and each index has the same object
        /// type. Values are copied into fromPrm while walking, so a mismatch at index i leaves
        /// entries before i already overwritten.
        /// </summary>
        internal static bool PaletteItemsMatch(PaletteInfo[] fromPrm, classPaletteVectorMaps[] fromCfg)
        {
            if (fromPrm.Length == fromCfg.Length)
            {
                classPaletteVectorMaps pvm;

                for (int i = 0; i < fromPrm.Length; i++)
                {
                    PaletteInfo pki = fromPrm[i];
                    pvm = fromCfg[i];

                    if (pki.objectTypeInt != pvm.oTypeInt)
                        return false;

                    pki.objectColor = pvm.oColor;
                    pki.objectTwoColor = pvm.oTwoColor;
                    pki.objectWidth = pvm.oWidth;
                    pki.objectTwoWidth = pvm.oTwoWidth;
                    pki.objectFontColor = pvm.oFontColor;
                    pki.objectLayerPriority = pvm.oLayerPriority;
                    pki.objectlfWeight = pvm.olfWeight;
                    pki.objectlfItalic = pvm.olfItalic;
                    pki.objectlfUnderline = pvm.olfUnderline;
                    pki.objectlfTypeFont = pvm.olfTypeFont;
                    pki.objectTextSize = pvm.oTextSize;
                    pki.objectTypeLine = pvm.oTypeLine;
                    pki.objectTwoTypeLine = pvm.oTwoTypeLine;
                    pki.objectYesNo = pvm.oYesNo;
                    pki.objectZoomType = pvm.oZoomType;
                    pki.objectVisibly = pvm.oVisibly;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies the built-in palette into the configuration entries in the opposite direction;
        /// fromPrm must be at least as long as fromCfg.
        /// </summary>
        internal static void CopyPaletteToVectorMaps(classPaletteVectorMaps[] fromCfg, PaletteInfo[] fromPrm)
        {
            classPaletteVectorMaps pvm;

            for (int i = 0; i < fromCfg.Length; i++)
            {
                pvm = fromCfg[i];
                PaletteInfo pki = fromPrm[i];

                pvm.oTypeInt = pki.objectTypeInt;
                pvm.oColor = pki.objectColor;
                pvm.oTwoColor = pki.objectTwoColor;
                pvm.oWidth = pki.objectWidth;
                pvm.oTwoWidth = pki.objectTwoWidth;
                pvm.oFontColor = pki.objectFontColor;
                pvm.oLayerPriority = pki.objectLayerPriority;
                pvm.olfWeight = pki.objectlfWeight;
                pvm.olfItalic = pki.objectlfItalic;
                pvm.olfUnderline = pki.objectlfUnderline;
                pvm.olfTypeFont = pki.objectlfTypeFont;
                pvm.oTextSize = pki.objectTextSize;
                pvm.oTypeLine = pki.objectTypeLine;
                pvm.oTwoTypeLine = pki.objectTwoTypeLine;
                pvm.oYesNo = pki.objectYesNo;
                pvm.oZoomType = pki.objectZoomType;
                pvm.oVisibly = pki.objectVisibly;
            }
        }

        /// <summary>
        /// These three helpers need a MapDrawContext and use its map and settings instead of the
        /// control's live state.
        /// </summary>
        internal override void DrawPoint(double lat, double lon, PointDouble pt, object parameters)
        {
            MapDrawContext prms = parameters as MapDrawContext;
            prms.Map.GeoToScreen(lat, lon, pt, prms.Settings);
        }

        internal override void DrawIntermediatePoint(IntermediateCoordinates cia, PointDouble pd, object parameters)
        {
            MapDrawContext prms = parameters as MapDrawContext;
            prms.Map.GeoToScreen(cia, pd, prms.Settings);
        }

        /// <summary>
        /// Converts the screen position (x, y) into a geographic point written into pt.
        /// </summary>
        internal override void DrawRoutePoint(double x, double y, PointDouble pt, object parameters)
        {
            MapDrawContext prms = parameters as MapDrawContext;
            prms.Map.ScreenToGeo(pt, x, y, prms.Settings);
        }

        /// <summary>
        /// Geographic frame of the visible part of the map at the current offsets and zoom; null
        /// without a map.
        /// </summary>
        internal override BorderFrameMap CreateDefaultBorderFrame(float wPix, float hPix)
        {
            if (handleVectorMap == null)
                return null;

            SettingsVectorMaps settingsMalerMap = new SettingsVectorMaps
            {
                DeltaMouseX = contentLeft,
                DeltaMouseY = contentTop,
                Zoom = zoom
            };

            return GetMapBoundaries(handleVectorMap, settingsMalerMap, wPix, hPix);
        }

        internal override BorderFrameMap CreateBorderFrame(float wPix, float hPix, object parameters)
        {
            MapDrawContext mcsParams = parameters as MapDrawContext;
            return GetMapBoundaries(mcsParams.Map, mcsParams.Settings, wPix, hPix);
        }

        /// <summary>
        /// Projects the map's south-west and north-east corners, so screen y grows southward:
        /// height = bottomLeft.y - topRight.y. An axis where the view is smaller than the map takes
        /// its bounds from the view edges; an axis where the map fits takes them from the map. When
        /// only one axis is cut, the view edges are converted at the map's screen centre on the
        /// other axis.
        /// </summary>
        BorderFrameMap GetMapBoundaries(Maler.IVectorMap map, SettingsVectorMaps settingsMalerMap, float wPix, float hPix)
        {
            if (map == null || settingsMalerMap == null)
                return null;

            PointDouble bottomLeft = new PointDouble();
            PointDouble topRight = new PointDouble();

            map.GeoToScreen(map.MinLat, map.MinLng, bottomLeft, settingsMalerMap);
            map.GeoToScreen(map.MaxLat, map.MaxLng, topRight, settingsMalerMap);

            double mapWidth = topRight.Longitude - bottomLeft.Longitude;
            double mapHeight = bottomLeft.Latitude - topRight.Latitude;

            if (hPix < mapHeight && wPix < mapWidth)
            {
                map.ScreenToGeo(bottomLeft, 0d, hPix, settingsMalerMap);
                map.ScreenToGeo(topRight, wPix, 0d, settingsMalerMap);

                return new BorderFrameMap(bottomLeft.Latitude, bottomLeft.Longitude, topRight.Latitude, topRight.Longitude);
            }

            if (hPix < mapHeight)
            {
                double centerX = (topRight.Longitude + bottomLeft.Longitude) / 2d;

                map.ScreenToGeo(bottomLeft, centerX, hPix, settingsMalerMap);
                map.ScreenToGeo(topRight, centerX, 0d, settingsMalerMap);

                return new BorderFrameMap(bottomLeft.Latitude, map.MinLng, topRight.Latitude, map.MaxLng);
            }

            if (wPix < mapWidth)
            {
                double centerY = (topRight.Latitude + bottomLeft.Latitude) / 2d;

                map.ScreenToGeo(bottomLeft, 0d, centerY, settingsMalerMap);
                map.ScreenToGeo(topRight, wPix, centerY, settingsMalerMap);

                return new BorderFrameMap(map.MinLat, bottomLeft.Longitude, map.MaxLat, topRight.Longitude);
            }

            return new BorderFrameMap(map.MinLat, map.MinLng, map.MaxLat, map.MaxLng);
        }

        /// <summary>
        /// Derives a zoom per axis through ZoomConverter and returns the smaller one. An axis with
        /// zero span yields double.MaxValue, so two zero spans give double.MaxValue, which callers
        /// treat as "no zoom".
        /// </summary>
        static double CalculateZoom(Maler.IVectorMap map, double fstLat, double lstLat, double heightPix, double fstLon, double lstLon, double widthPix)
        {
            double zoomLongitude = lstLon != fstLon ? map.ZoomConverter((lstLon - fstLon) / widthPix) : double.MaxValue;
            double zoomLatitude = fstLat != lstLat ? map.ZoomConverter(fstLat, lstLat, heightPix) : double.MaxValue;

            if (zoomLatitude > zoomLongitude)
                return zoomLongitude;
            return zoomLatitude;
        }

        /// <summary>
        /// Finds the geographic centre of a box at the given zoom. The vertical midpoint is taken
        /// on screen between the projected top and bottom latitudes, not in degrees, so it follows
        /// the projection's scaling.
        /// </summary>
        static PointDouble GetCenterPoint(Maler.IVectorMap map, double fstLat, double lstLat, double fstLon, double lstLon, double zoom)
        {
            SettingsVectorMaps sMps = new SettingsVectorMaps
            {
                DeltaMouseX = 0,
                DeltaMouseY = 0,
                Zoom = zoom
            };

            double centerLon = (fstLon + lstLon) / 2d;
            PointDouble result = new PointDouble();

            map.GeoToScreen(lstLat, centerLon, result, sMps);
            double lstY = result.Latitude;

            map.GeoToScreen(fstLat, centerLon, result, sMps);
            double fstY = result.Latitude;
            double centerX = result.Longitude;

            map.ScreenToGeo(result, centerX, (fstY + lstY) / 2d, sMps);

            return result;
        }

        /// <summary>
        /// Sets zoom so the box fits the given pixel size and returns its centre. A box with no
        /// extent leaves zoom unchanged and returns (lstLat, lstLon).
        /// </summary>
        internal override PointDouble ProjectPoint(double fstLat, double lstLat, double heightPix, double fstLon, double lstLon, double widthPix)
        {
            if (handleVectorMap == null)
                return null;

            double newZoom = CalculateZoom(handleVectorMap, fstLat, lstLat, heightPix, fstLon, lstLon, widthPix);

            if (newZoom == double.MaxValue)
                return new PointDouble() { Latitude = lstLat, Longitude = lstLon };

            zoom = newZoom;
            return GetCenterPoint(handleVectorMap, fstLat, lstLat, fstLon, lstLon, zoom);
        }

        /// <summary>
        /// Like ProjectPoint but never changes zoom: it returns the centre at the current zoom only
        /// when that zoom is not above the fitting zoom, otherwise null.
        /// </summary>
        internal override PointDouble ProjectPointInverse(double fstLat, double lstLat, double heightPix, double fstLon, double lstLon, double widthPix)
        {
            if (handleVectorMap == null)
                return null;

            double newZoom = CalculateZoom(handleVectorMap, fstLat, lstLat, heightPix, fstLon, lstLon, widthPix);

            if (newZoom == double.MaxValue)
                return new PointDouble() { Latitude = lstLat, Longitude = lstLon };

            if (zoom <= newZoom)
                return GetCenterPoint(handleVectorMap, fstLat, lstLat, fstLon, lstLon, zoom);

            return null;
        }

        /// <summary>
        /// True when the coordinate is on the map and projects strictly inside the current view;
        /// edge pixels count as outside.
        /// </summary>
        internal override bool IsPointInRange(double lat, double lon)
        {
            if (handleVectorMap == null || !CanRemovePoint(lat, lon))
                return false;

            SettingsVectorMaps settingsMalerMap = new SettingsVectorMaps
            {
                DeltaMouseX = contentLeft,
                DeltaMouseY = contentTop,
                Zoom = zoom
            };

            PointDouble pd = new PointDouble();
            handleVectorMap.GeoToScreen(lat, lon, pd, settingsMalerMap);

            return pd.Latitude > 0d && pd.Longitude > 0d && pd.Latitude < ViewHeight && pd.Longitude < ViewWidth;
        }

        /// <summary>
        /// Screen rectangle of the whole map under a context's settings, packed as (top, left,
        /// bottom, right).
        /// </summary>
        internal override Point3D GetViewBounds(float wPix, float hPix, object parameters)
        {
            MapDrawContext context = parameters as MapDrawContext;

            Maler.IVectorMap map = context.Map;
            PointDouble topLeft = new PointDouble();
            PointDouble bottomRight = new PointDouble();

            map.GeoToScreen(map.MaxLat, map.MinLng, topLeft, context.Settings);
            map.GeoToScreen(map.MinLat, map.MaxLng, bottomRight, context.Settings);

            // The clamp to 0..wPix and 0..hPix applies only while pixels per degree of longitude
            // stay under 2e+07; above that the raw projected corners are returned.
            if ((bottomRight.Longitude - topLeft.Longitude) / (map.MaxLng - map.MinLng) < 2e+07)
            {
                if (topLeft.Longitude < 0d)
                    topLeft.Longitude = 0d;
                if (topLeft.Latitude < 0d)
                    topLeft.Latitude = 0d;
                if (bottomRight.Longitude > wPix)
                    bottomRight.Longitude = wPix;
                if (bottomRight.Latitude > hPix)
                    bottomRight.Latitude = hPix;
            }

            return new Point3D(topLeft.Latitude, topLeft.Longitude, bottomRight.Latitude, bottomRight.Longitude);
        }

        /// <summary>
        /// The vector map enables the 3D, view, layer and label items and disables source, playback
        /// and filter items.
        /// </summary>
        internal override void UpdateToolbarState(ucModulMap map)
        {
            map.disable3DCheck.Enabled = true;
            map.viewSubItem.Enabled = true;
            map.layersSubItem.Enabled = true;
            map.hideVmPoiCheck.Enabled = true;
            map.mapSourceSubItem.Enabled = false;
            map.playbackSubItem.Enabled = false;
            map.filterSubItem.Enabled = false;
            map.filterActiveItem.Enabled = false;
            map.filterInvertItem.Enabled = false;
        }

        /// <summary>
        /// Routes on a context's map graph with default route settings; returns null for a
        /// non-context parameter.
        /// </summary>
        internal override RoutingPointDouble[] GetRoutingPoints(object parameters, double beginLon, double beginLat, double endLon, double endLat, ProgressWorker handle)
        {
            MapDrawContext context = parameters as MapDrawContext;

            if (context == null)
                return null;

            context.Settings.ExternalAbortDelegate = new AbortDelegate(handle.PollCancellation);
            SettingsGetRoute settings = new SettingsGetRoute();

            return context.Map.GetRoutingFromGraphMap(context.Settings, beginLat, beginLon, endLat, endLon, settings);
        }

        /// <summary>
        /// Routing needs a loaded map that already has a graph, for example one built by
        /// CreateRoutingGraph.
        /// </summary>
        internal override bool IsRoutingAvailable()
        {
            Maler.IVectorMap vectorMap = handleVectorMap;

            return (vectorMap != null) && vectorMap.InsideMapGraph != null;
        }

        /// <summary>
        /// The base copy constructor carries the shared viewport state; the private fields are
        /// copied here, and the clone refers to the same map instance.
        /// </summary>
        internal override MapViewport CloneViewport()
        {
            return new VectorMapControl(this)
            {
                meterPerCentimeter = meterPerCentimeter,
                zoom = zoom,
                cur3dMode = cur3dMode,
                handleVectorMap = handleVectorMap
            };
        }

        /// <summary>
        /// Renders a map into bmp for an off-screen view and returns a MapDrawContext for later
        /// projection calls, or null. The extent comes from screenCoordinates when both of its
        /// spans are non-zero; otherwise from outRadius around (mapX, mapY), where mapX is the
        /// latitude. The map is drawn centred on the bitmap.
        /// </summary>
        internal static object PrepareMapImage(Bitmap bmp, object parameters, double mapX, double mapY, double outRadius, bool radiusIsZoom,
            BorderFrameMap screenCoordinates, out Color color, bool withMargin, float resolution, bool enabledMalerPoints)
        {
            color = Color.Black;
            double lat1 = 0, lat2 = 0, lon1 = 0, lon2 = 0;

            if (screenCoordinates != null)
            {
                lat1 = screenCoordinates.minLat;
                lon1 = screenCoordinates.minLng;
                lat2 = screenCoordinates.maxLat;
                lon2 = screenCoordinates.maxLng;
            }

            // Fails early when there is neither a positive radius nor a frame with extent on both
            // axes.
            if (!(outRadius > 0) && (lat1 == lat2 || lon1 == lon2))
                return null;

            Maler.IVectorMap map = parameters as Maler.IVectorMap;
            if (map == null)
                return null;

            PointDouble pt = new PointDouble();
            double zoom;

            if (lat1 != lat2 && lon1 != lon2)
            {
                double vRes, hRes;

                if (withMargin)
                {
                    // With a margin the fit uses 95 percent of the bitmap, so a 1000-pixel width
                    // is fitted into 950.
                    vRes = bmp.Height - bmp.Height * 0.05;
                    hRes = bmp.Width - bmp.Width * 0.05;
                }
                else
                {
                    vRes = bmp.Height;
                    hRes = bmp.Width;
                }

                zoom = CalculateZoom(map, lat1, lat2, vRes, lon1, lon2, hRes);

                if (zoom == double.MaxValue)
                {
                    zoom = 0d;
                }
                else
                {
                    PointDouble center = GetCenterPoint(map, lat1, lat2, lon1, lon2, zoom);
                    mapX = center.Latitude;
                    mapY = center.Longitude;
                }
            }
            else
            {
                // Otherwise the zoom comes from the radius: used directly when radiusIsZoom is
                // set, or derived from geography.
                if (radiusIsZoom)
                {
                    zoom = map.ZoomConverter(outRadius);
                }
                else
                {
                    // Half the radius on each side: the longitude difference between the points
                    // from GetNewGeoPoint90 and GetNewGeoPoint270, divided by the bitmap width,
                    // gives degrees per pixel for ZoomConverter.
                    outRadius /= 2d;

                    JallaDex.Mathematics.GetNewGeoPoint90(mapX, mapY, outRadius, pt);
                    zoom = pt.Longitude;

                    JallaDex.Mathematics.GetNewGeoPoint270(mapX, mapY, outRadius, pt);
                    zoom -= pt.Longitude;

                    zoom /= bmp.Width;

                    if (zoom > 0d)
                        zoom = map.ZoomConverter(zoom);
                }
            }

            // A zoom that is not positive, including NaN, or a centre off the map gives null.
            if (!(zoom > 0d) || !map.InsideCard(mapX, mapY))
                return null;

            float newScaleResolution = -1f;
            float horizontalResolution = bmp.HorizontalResolution;
            float verticalResolution = bmp.VerticalResolution;

            // A requested resolution above the bitmap's own raises the bitmap's resolution and
            // becomes a draw multiplier: 300 on a 96-dpi bitmap gives 3.125. Otherwise -1 is
            // passed. The original resolution is restored on both paths after DrawMap.
            if (resolution > horizontalResolution)
            {
                newScaleResolution = resolution / horizontalResolution;
                bmp.SetResolution(resolution, resolution);
            }

            var sMap = new SettingsVectorMaps()
            {
                EnableDisableMalerPoi = enabledMalerPoints,
                CommonMultiplierMap = newScaleResolution,
                levelOfDetail = -1,
                Zoom = zoom,
                DeltaMouseX = 0,
                DeltaMouseY = 0,
            };

            // The map's width in pixels at this zoom scales MapLengthInMeters into metres per
            // centimetre, using the fixed factor 38.4.
            map.GeoToScreen(map.MinLat, map.MaxLng, pt, sMap);
            double meterPerCm = map.MapLengthInMeters / pt.Longitude * 38.4;
            sMap.MeterPerCentimeter = meterPerCm;

            map.GeoToScreen(mapX, mapY, pt, sMap);
            // Offsets that put the centre point in the middle of the bitmap.
            sMap.DeltaMouseX = (int)((bmp.Width >> 1) - pt.Longitude);
            sMap.DeltaMouseY = (int)((bmp.Height >> 1) - pt.Latitude);

            map.SetParameters(sMap);

            if (map.DrawMap(bmp, 0, 0, sMap))
            {
                if (resolution > horizontalResolution)
                    bmp.SetResolution(horizontalResolution, verticalResolution);

                // The same settings object serves as Settings and DisplaySettings, so later level
                // lookups through this context agree.
                return new MapDrawContext()
                {
                    Map = map,
                    Settings = sMap,
                    DisplaySettings = sMap
                };
            }

            if (resolution > horizontalResolution)
                bmp.SetResolution(horizontalResolution, verticalResolution);

            return null;
        }

        /// <summary>
        /// Draws a map layer over bmp with the given alpha, zoom from cmRadius, and the point
        /// (mapX, mapY) placed at the bitmap's top-left corner. It fails for a radius that is not
        /// positive, a non-map argument, a projection different from the map's, or a map that does
        /// not overlap the bitmap.
        /// </summary>
        internal static bool DrawMapImage(Bitmap bmp, int alpha, object parameters, double mapX, double mapY, double cmRadius,
            MapProjection typeFormatProjection, ProgressWorker handle)
        {
            if (!(cmRadius > 0d))
                return false;

            Maler.IVectorMap map = parameters as Maler.IVectorMap;

            if (map == null || typeFormatProjection != map.TypeFormatProjection)
                return false;

            double zoom = map.ZoomConverter(cmRadius);

            SettingsVectorMaps param = new SettingsVectorMaps()
            {
                AlphaMap = alpha,
                AlphaMapText = alpha,
                levelOfDetail = -1,
                Zoom = zoom,
                DeltaMouseX = 0,
                DeltaMouseY = 0
            };

            PointDouble pd = new PointDouble();

            // Projecting the far corner with zero offsets gives the map's pixel size at this zoom.
            map.GeoToScreen(map.MinLat, map.MaxLng, pd, param);
            double mapWidth = pd.Longitude;
            double mapHeight = pd.Latitude;

            map.GeoToScreen(mapX, mapY, pd, param);
            double deltaX = 0d - pd.Longitude;
            double deltaY = 0d - pd.Latitude;

            // Overlap test between the shifted map span [delta, delta + size] and the bitmap on
            // each axis. With deltaX -500, mapWidth 400 and bitmap width 300, -500 + 400 is not
            // above 0, so nothing is drawn.
            if (!(deltaX < bmp.Width) || !(deltaX + mapWidth > 0d) || !(deltaY < bmp.Height) || !(deltaY + mapHeight > 0d))
                return false;

            param.MeterPerCentimeter = map.MapLengthInMeters / mapWidth * 38.4;
            param.DeltaMouseX = (int)deltaX;
            param.DeltaMouseY = (int)deltaY;

            if (handle != null)
                param.ExternalAbortDelegate = new AbortDelegate(handle.PollCancellation);
            map.SetParameters(param);

            return map.DrawMap(bmp, 0, 0, param);
        }

        internal static MapProjection GetProjectionFromMap(object vectorMap)
        {
            Maler.IVectorMap map = vectorMap as Maler.IVectorMap;

            if (map == null)
                return default(MapProjection);
            return map.TypeFormatProjection;
        }

        /// <summary>
        /// Extracts map objects of the chosen types at the given level and wraps each one with a
        /// fixed semi-transparent red and green style. width becomes the polyline exterior or the
        /// point radius. Returns null without a map, for unsupported modes, or when nothing
        /// qualifies.
        /// </summary>
        internal override KMLGeoObjectKMLStyle[] CreateStyles(ParamNewMode mode, int[] objectTypes, int width, int level)
        {
            if (handleVectorMap == null)
                return null;

            if (mode == ParamNewMode.Polyline)
            {
                SettingsVectorMaps settings = new SettingsVectorMaps();
                settings.levelOfDetail = level;

                ExtractGeoObject[] objects = handleVectorMap.ExtractGeoObjectByType(TypeGeoObject.Polyline, objectTypes, settings);
                if (objects == null || objects.Length == 0)
                    return null;

                List<KMLGeoObjectKMLStyle> result = new List<KMLGeoObjectKMLStyle>(objects.Length);

                for (int i = 0; i < objects.Length; i++)
                {
                    ExtractGeoObject geoObject = objects[i];

                    // A polyline needs at least two points and a polygon at least three; shorter
                    // objects are skipped.
                    if (geoObject.points.Length > 1)
                    {
                        KMLPolyline polyline = new KMLPolyline();
                        polyline.Points = new List<KMLSinglePoint>();
                        polyline.Name = geoObject.name;

                        KMLSinglePoint[] points = new KMLSinglePoint[geoObject.points.Length];
                        for (int j = 0; j < points.Length; j++)
                        {
                            PointDouble pt = geoObject.points[j];
                            points[j] = new KMLSinglePoint(pt.Latitude, pt.Longitude, 0d);
                        }

                        polyline.Points.AddRange(points);
                        polyline.Exterior = width;

                        KMLStyle style = new KMLStyle(Color.FromArgb(128, Color.Red), Color.Green, 2d);
                        result.Add(new KMLGeoObjectKMLStyle(polyline, style));
                    }
                }

                if (result.Count <= 0)
                    return null;
                return result.ToArray();
            }

            if (mode == ParamNewMode.Polygon)
            {
                SettingsVectorMaps settings = new SettingsVectorMaps() { levelOfDetail = level };

                ExtractGeoObject[] objects = handleVectorMap.ExtractGeoObjectByType(TypeGeoObject.Polygon, objectTypes, settings);
                if (objects == null || objects.Length == 0)
                    return null;

                List<KMLGeoObjectKMLStyle> result = new List<KMLGeoObjectKMLStyle>(objects.Length);

                for (int i = 0; i < objects.Length; i++)
                {
                    ExtractGeoObject geoObject = objects[i];

                    if (geoObject.points.Length > 2)
                    {
                        KMLPolygon polygon = new KMLPolygon();
                        polygon.Points = new List<KMLSinglePoint>();
                        polygon.Name = geoObject.name;

                        KMLSinglePoint[] points = new KMLSinglePoint[geoObject.points.Length];
                        for (int j = 0; j < points.Length; j++)
                        {
                            PointDouble pt = geoObject.points[j];
                            points[j] = new KMLSinglePoint(pt.Latitude, pt.Longitude, 0d);
                        }

                        polygon.Points.AddRange(points);

                        // Inner rings with fewer than three points are dropped, while the outer
                        // ring is still kept.
                        for (int h = 0; h < geoObject.internalGeoObject.Count; h++)
                        {
                            PointDouble[] hole = geoObject.internalGeoObject[h];

                            if (hole != null && hole.Length > 2)
                            {
                                points = new KMLSinglePoint[hole.Length];
                                for (int j = 0; j < points.Length; j++)
                                {
                                    PointDouble pt = hole[j];
                                    points[j] = new KMLSinglePoint(pt.Latitude, pt.Longitude, 0d);
                                }

                                polygon.Holes.Add(new List<KMLSinglePoint>(points));
                            }
                        }

                        KMLStyle style = new KMLStyle(Color.FromArgb(128, Color.Red), Color.Green, 1d);
                        result.Add(new KMLGeoObjectKMLStyle(polygon, style));
                    }
                }

                if (result.Count <= 0)
                    return null;
                return result.ToArray();
            }

            if (mode != ParamNewMode.Points)
                return null;

            SettingsVectorMaps pointSettings = new SettingsVectorMaps() { levelOfDetail = level };

            ExtractGeoObject[] pointObjects = handleVectorMap.ExtractGeoObjectByType(TypeGeoObject.Point, objectTypes, pointSettings);
            if (pointObjects == null || pointObjects.Length == 0)
                return null;

            KMLGeoObjectKMLStyle[] styles = new KMLGeoObjectKMLStyle[pointObjects.Length];

            for (int i = 0; i < styles.Length; i++)
            {
                ExtractGeoObject geoObject = pointObjects[i];

                // Each point object takes its first coordinate, which assumes every extracted
                // point has at least one.
                KMLPoint point = new KMLPoint();
                point.Lat = geoObject.points[0].Latitude;
                point.Lng = geoObject.points[0].Longitude;
                point.Name = geoObject.name;
                point.Radius = width;

                KMLStyle style = new KMLStyle(Color.FromArgb(128, Color.Red), Color.Green, 2d);
                styles[i] = new KMLGeoObjectKMLStyle(point, style);
            }

            return styles;
        }

        internal static CheckedListBoxItem[] GetPolygonPaletteItems(IAutoGRAPHShell ags)
        {
            return GetPaletteItems(ags, PaletteInfoArray.PolygonePalItems);
        }

        internal static CheckedListBoxItem[] GetPolylinePaletteItems(IAutoGRAPHShell ags)
        {
            return GetPaletteItems(ags, PaletteInfoArray.PolylinePalItems);
        }

        internal static CheckedListBoxItem[] GetPointPaletteItems(IAutoGRAPHShell ags)
        {
            return GetPaletteItems(ags, PaletteInfoArray.PointPalItems);
        }

        /// <summary>
        /// Collects the object type of each checked palette item; returns null, not an empty array,
        /// when none is checked.
        /// </summary>
        internal static int[] GetCheckedObjectTypes(CheckedListBoxItemCollection ci)
        {
            List<int> keys = new List<int>();

            for (int i = 0; i < ci.Count; i++)
            {
                if (ci[i].CheckState == CheckState.Checked)
                    keys.Add((ci[i].Value as PaletteInfo).objectTypeInt);
            }

            if (keys.Count > 0)
                return keys.ToArray();
            return null;
        }

        internal static Stream DecryptStream(Stream stream)
        {
            return BaseLoader.DecryptAga(stream);
        }

        /// <summary>
        /// Wraps the object for street lookups only when it is a vector map; otherwise returns
        /// null.
        /// </summary>
        internal static VectorMapStreets CreateVectorMapStreets(object vectorMap)
        {
            if (vectorMap is Maler.IVectorMap)
            {
                return new VectorMapStreets()
                {
                    HandleVectorMap = vectorMap
                };
            }
            return null;
        }

        /// <summary>
        /// Matches the track to streets at level 0 and appends the found streets with their start
        /// and end track indexes to the caller's list. An empty track or a non-map argument adds
        /// nothing. A null cp makes the abort check always false.
        /// </summary>
        internal static void ReportStreetsOnTrack(object vectorMap, TrackPointDouble[] trackPtDouble, double acceptablAccuracy, double nearestTrackPoints, double nearestMapPointsObject,
            double nearestMapPointsTrajectory, double bufferRadius, List<ReportStreetsMap> reportStreetsMap,
            CancellationPending cp)
        {
            Maler.IVectorMap vmap;

            if ((vmap = vectorMap as Maler.IVectorMap) != null && trackPtDouble != null && trackPtDouble.Length > 0)
            {
                var prms = new SettingsVectorMaps
                {
                    levelOfDetail = 0,
                    ExternalAbortDelegate = new AbortDelegate(() => cp != null && cp())
                };
                var matching = new SettingsMapMatching(acceptablAccuracy, nearestTrackPoints, nearestMapPointsObject, nearestMapPointsTrajectory);

                var reportStreets = vmap.ReportStreetsAlgorithm(trackPtDouble, bufferRadius, prms, matching);

                if (reportStreets != null && reportStreets.Count > 0)
                {
                    for (int i = 0; i < reportStreets.Count; ++i)
                    {
                        var street = reportStreets[i];
                        reportStreetsMap.Add(new ReportStreetsMap(street.Street, street.StartIndex, street.EndIndex));
                    }
                }
            }
        }

        /// <summary>
        /// Runs map matching on the track at level 0 with the same abort handling; the results stay
        /// inside the map engine, and nothing is returned.
        /// </summary>
        internal static void RunMapMatching(object vectorMap, TrackPointDouble[] trackPtDoubles, double acceptablAccuracy, double nearestTrackPoints,
            double nearestMapPointsObject, double nearestMapPointsTrajectory, double bufferRadius, CancellationPending cp)
        {
            Maler.IVectorMap vmap;

            if ((vmap = vectorMap as Maler.IVectorMap) != null && trackPtDoubles != null && trackPtDoubles.Length > 0)
            {
                var prms = new SettingsVectorMaps
                {
                    levelOfDetail = 0,
                    ExternalAbortDelegate = new AbortDelegate(() => cp != null && cp())
                };
                var matching = new SettingsMapMatching(acceptablAccuracy, nearestTrackPoints, nearestMapPointsObject, nearestMapPointsTrajectory);
                vmap.MapMatchingAlgorithm(trackPtDoubles, bufferRadius, prms, matching);
            }
        }

        internal static string GetMapKey()
        {
            return BaseLoader.GetKeyMap();
        }

        internal static bool IsValidMapKey(string key)
        {
            return BaseLoader.IsValidKeyMap(key);
        }

        /// <summary>
        /// Routes on a map with caller settings. DistanceWithCoefferens maps to distance and Time
        /// to time routing; other modes keep the SettingsGetRoute default. A null cp never aborts.
        /// </summary>
        internal static RoutingPointDouble[] GetRoutingPoints(object vectorMap, double beginLon, double beginLat, double endLon, double endLat,
            SettingsRouteVectorMap set, CancellationPending cp)
        {
            Maler.IVectorMap routingImp = vectorMap as Maler.IVectorMap;

            if (routingImp == null)
                return null;

            SettingsVectorMaps malerSet = new SettingsVectorMaps
            {
                ExternalAbortDelegate = new AbortDelegate(() => cp != null && cp())
            };
            SettingsGetRoute settings = new SettingsGetRoute { IsEnabledOneNode = set.IsEnabledOneNode };
            TypeModeRouteVectorMap mode = set.typeModeRouteVectorMap;

            if (mode == TypeModeRouteVectorMap.DistanceWithCoefferens)
            {
                settings.typeModeGetRoute = TypeModeGetRoute.Distance;
            }
            else if (mode == TypeModeRouteVectorMap.Time)
            {
                settings.typeModeGetRoute = TypeModeGetRoute.Time;
            }

            return routingImp.GetRoutingFromGraphMap(malerSet,
                beginLat, beginLon, endLat, endLon, settings);
        }

        internal override bool HasStyles()
        {
            return handleVectorMap != null;
        }

        /// <summary>
        /// Produces a state carrying row and column only while a map is loaded.
        /// </summary>
        internal override ImportState GetTile(int row, int column)
        {
            if (handleVectorMap != null)
                return new ImportState(true) { Row = row, Column = column };
            return null;
        }

        /// <summary>
        /// Uses the state's Row and Column as the hit-test position, then copies the selected
        /// object's text to the clipboard. Any exception from Clipboard.SetText gives false.
        /// </summary>
        internal override bool IsTileValid(ImportState state)
        {
            if (handleVectorMap == null || state == null)
                return false;

            var selEngLanguage = Shell.TwoLetterLang == ResourceStringTable.GetString(15434);

            var settingsMalerMap = new SettingsVectorMaps
            {
                DeltaMouseX = contentLeft,
                DeltaMouseY = contentTop,
                MeterPerCentimeter = meterPerCentimeter,
                Zoom = zoom,
                levelOfDetail = contentScale,
                EnableDisableMalerPoi = IsLabelVisible,
                mapLanguage = (selEngLanguage ? MapLanguage.en : MapLanguage.ru),
                MapExternalDb = LoaderSQLite.CreateDb(),
                abortDrawEvent = null
            };

            handleVectorMap.SetParameters(settingsMalerMap);

            string clipboardText;
            if (!handleVectorMap.FunctionSelectingObjects(ViewWidth, ViewHeight, state.Row, state.Column, out clipboardText, settingsMalerMap))
                return false;

            try
            {
                Clipboard.SetText(clipboardText);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Releases the base shell first, then drops the map reference so later calls see no map.
        /// </summary>
        internal override void ReleaseShell()
        {
            base.ReleaseShell();

            if (handleVectorMap != null)
                handleVectorMap = null;
        }

        #endregion

        /// <summary>
        /// Bundles a map with the settings used to draw it. It travels as an object parameter and
        /// is cast back by the overrides that take one. Settings is used for drawing and
        /// projection; DisplaySettings supplies the level for GetLayerIndex; OffsetX and OffsetY
        /// are the pixel offset RenderTile draws at.
        /// </summary>
        private class MapDrawContext
        {
            internal Maler.IVectorMap Map;
            internal SettingsVectorMaps Settings;
            internal SettingsVectorMaps DisplaySettings;
            internal int OffsetX;
            internal int OffsetY;
        }
    }
}
