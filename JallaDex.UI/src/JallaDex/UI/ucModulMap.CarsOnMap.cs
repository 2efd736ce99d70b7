using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using GeoClasses;
using KML;

namespace JallaDex.UI
{
    public partial class ucModulMap : ModuleControl
    {
        internal GeoFenceCallback GeoFenceRequested;
#if false // the same field as ucModulMap.cs's, which is built
        internal MapDisplayOption MapOpened;
#endif

        /// <summary>
        /// Releases map state before the module is reused or closed. Worker completion handlers are
        /// unhooked before cancel is requested, so a late completion cannot call back into this
        /// control.
        /// </summary>
        internal void ResetMapState()
        {
            ClearVisibilityMenu();
            mapViewer.ClearSelection();
            addressSource.Finish();
            if (mapForm != null)
            {
                mapForm.Close();
                // Only mapForm is set to null. The other helper forms are closed but keep their
                // references.
                mapForm = null;
            }
            if (chpEditForm != null)
                chpEditForm.Close();
            if (convertMapForm != null)
                convertMapForm.Close();
            if (downloadMapForm != null)
                downloadMapForm.Close();

            // Each load worker is unhooked before it is cancelled, and the list is cleared
            // afterwards. Workers still finishing are then no longer tracked here.
            for (var i = 0; i < loadWorkers.Count; i++)
            {
                loadWorkers[i].RunWorkerCompleted -= OnMapLoadCompleted;
                loadWorkers[i].RequestCancel();
            }
            loadWorkers.Clear();

            if (backgroundWorker != null)
            {
                backgroundWorker.RunWorkerCompleted -= OnExportCompleted;
                backgroundWorker.RequestCancel();
                backgroundWorker = null;
            }

            mapViewer.ClearLayers();
            addressSource.ReleaseShell();
            // Callbacks and the shared module reference are cleared, so nothing set up by the
            // previous owner is called after a reset.
            moduleCommon = null;
            MapOpened = null;
            MapClosed = null;
            VehicleSelected = null;
            GeoFenceRequested = null;
            OnLabelToggle = null;
            if (barCheck != null)
            {
                barCheck.ItemClick -= TriggerToggle;
                barCheck = null;
            }
        }

        /// <summary>
        /// Redraws the map for one of two modes. With trackMode set it shows the chosen trip plus
        /// each other trip's vehicle at its start or end point. Otherwise it shows the live list of
        /// vehicles. lastListCount and lastTrackCount hold what was drawn last, so a call that goes
        /// from empty to empty skips the redraw.
        /// </summary>
        internal void UpdateCarsOnMap(List<CarInfoForMap> list, CarInfoForMap carInfo, BoundingBox bounds, bool trackMode, TripInfo tripInfo, List<VisibilityInfo> visibilitySettings, bool visibilityChanged, SourceInfo sourceInfo, Dictionary<Guid, TripInfo> trips, bool autoRefresh)
        {
            TrackPointInfo pointInfo = null;
            var centerNeeded = false;
            isAutoRefresh = autoRefresh;
            if (visibilityChanged)
            {
                visibilityStore.Merge(visibilitySettings);
                ClearVisibilityMenu();
                BuildVisibilityMenu();
            }

            var selectedCar = mapViewer.Context.SelectedCar;
            if (selectedCar != null && selectedCar.RouteData != null)
                lastCar = selectedCar;

            var needRedraw = true;
            if (trackMode)
            {
                mapViewer.MarkDirtyAndRender();
                // A null trip or a null point array counts as zero points. The empty-to-empty
                // check and lastTrackCount both depend on that.
                var trackPointCount = (tripInfo == null || tripInfo.trackPoints == null) ? 0 : tripInfo.trackPoints.Length;
                // Nothing was drawn before and nothing is to be drawn now, so the layers are left
                // alone. The refresh checks below can still force a redraw.
                if (lastTrackCount == 0 && lastListCount == 0 && trackPointCount == 0)
                {
                    needRedraw = false;
                }
                else
                {
                    mapViewer.Context.ViewBounds = LevelValue.None;
                    mapViewer.Context.DrawMode = DrawModeCar.Track;
                    mapViewer.SelectionState.Level = LevelValue.Top;
                    mapViewer.SelectionState.DrawMode = DrawModeCar.Track;
                    // The list is rebuilt from scratch on every track update. Cars from an earlier
                    // call must not stay behind.
                    carInfoList.Clear();

                    if (trackPointCount > 0)
                    {
                        IAutoGRAPHShell shell = mapViewer.Shell;
                        var startPosition = ((IViewerProvider)shell.Viewer).GetStartPosition();
                        CarInfoForMap[] otherCars = null;
                        // Each slot in otherCars matches the trip at the same index of this array.
                        // Trips with no points leave their slot null, and those slots are skipped
                        // when cars are added to the list.
                        var tripArray = trips != null && trips.Count > 0 ? trips.ToArray() : null;
                        if (tripArray != null && tripArray.Length != 0)
                        {
                            otherCars = new CarInfoForMap[tripArray.Length];
                            for (var i = 0; i < tripArray.Length; i++)
                            {
                                var trip = tripArray[i];
                                if (trip.Value != null
                                    && trip.Value.trackPoints != null
                                    && trip.Value.trackPoints.Length != 0)
                                {
                                    var vehicleId = trip.Key;
                                    var nodeInfo = shell.GetElementNodeInfo(ElementType.TRIP, vehicleId);
                                    var viewProperties = ((IViewerProvider)shell.Viewer).GetGroupOrElementProps(ElementType.TRIP, vehicleId, null);
                                    var onlineInfo = MapModule.GetLatestOnlineInfo(shell, vehicleId);
                                    var stationary = onlineInfo != null ? onlineInfo.stationary : false;
                                    var serialNumber = shell.GetSerialNumber(vehicleId).GetValueOrDefault();
                                    // The viewer's start position decides whether another vehicle
                                    // appears at the first or the last point of its trip. The
                                    // chosen car uses the same rule further down.
                                    var trackPoint = startPosition == PositionType.START
                                        ? trip.Value.trackPoints[0]
                                        : trip.Value.trackPoints[trip.Value.trackPoints.Length - 1];
                                    var coords = trackPoint.coordinates;
                                    // This segment has zero heading, speed and altitude and a zero
                                    // duration. It only places a marker at one point.
                                    var segment = new TripSegment(coords.latitude, coords.longitude, 0, trackPoint.udt, TimeSpan.FromSeconds(0), trip.Value, 0, 0);
                                    var car = new CarInfoForMap(null,
                                                                viewProperties,
                                                                false,
                                                                vehicleId,
                                                                Guid.Empty,
                                                                Guid.Empty,
                                                                serialNumber,
                                                                nodeInfo != null ? nodeInfo.Name : string.Empty,
                                                                null,
                                                                null,
                                                                null,
                                                                stationary);
                                    car.RouteData = segment;
                                    car.UpdateEllipse();
                                    otherCars[i] = car;
                                    // continue skips the null assignment below, so the slot keeps
                                    // the built car.
                                    continue;
                                }

                                otherCars[i] = null;
                            }
                        }

                        mapViewer.SelectionState.SetTrack(carInfo,
                            tripInfo.trackPoints,
                            tripInfo.circles,
                            tripInfo.photoPoints,
                            tripInfo.trackPolygonsForArea,
                            tripInfo.defaultTrackColor,
                            tripInfo.lines,
                            tripInfo.trackStatuses,
                            sourceInfo,
                            otherCars);
                        mapViewer.SelectionState.SetVisibility(visibilitySettings);
                        mapViewer.SelectionState.ApplyTrack();
                        // pointInfo is reset here because the selected car may be null, and the
                        // centering code below then falls back to the trip's first or last point.
                        pointInfo = null;
                        centerNeeded = true;

                        if (carInfo != null)
                        {
                            TrackPointInfo restoredPosition = null;
                            DateTime time;
                            // The previous view is restored only for the same vehicle, and only
                            // when SourceInfo.CanRestorePosition accepts the old and new sources.
                            // The map is then left where the user had it, unless the point found
                            // for the old time differs.
                            if (lastCar != null
                                && lastCar.VehicleId == carInfo.VehicleId
                                && SourceInfo.CanRestorePosition(lastSource, sourceInfo))
                            {
                                time = lastCar.RouteData.StartTime;
                                if (lastCar.Position != null)
                                    restoredPosition = mapViewer.SelectionState.FindPoint(lastCar.Position.Index);
                                centerNeeded = false;
                            }
                            else
                            {
                                // A new vehicle or source becomes the reference for the next
                                // restore check.
                                lastSource = sourceInfo;
                                time = startPosition == PositionType.START
                                    ? tripInfo.trackPoints[0].udt
                                    : tripInfo.trackPoints[tripInfo.trackPoints.Length - 1].udt;
                            }

                            pointInfo = mapViewer.SelectionState.FindPoint(time);
                            if (pointInfo != null)
                            {
                                var pointCoords = pointInfo.Coordinates;
                                carInfo.RouteData = new TripSegment(pointCoords.latitude, pointCoords.longitude, pointInfo.Heading, pointInfo.Time, TimeSpan.FromSeconds(0), tripInfo, pointInfo.Speed, pointInfo.Altitude);
                                carInfo.SetColors(pointInfo.CursorColor, pointInfo.CursorImage);
                                carInfo.UpdateEllipse();
                                carInfo.SetPosition(restoredPosition);
                                // FindPoint matched a different time than the one asked for. The
                                // car has moved off the viewed point, so the map is recentered.
                                if (pointInfo.Time != time)
                                    centerNeeded = true;
                            }
                            else
                            {
                                // No track point matched the time. The car is put at the trip's
                                // first or last point with zero heading, speed and altitude, and
                                // the map is always recentered.
                                var trackPoint = startPosition == PositionType.START
                                    ? tripInfo.trackPoints[0]
                                    : tripInfo.trackPoints[tripInfo.trackPoints.Length - 1];
                                var pointCoords = trackPoint.coordinates;
                                carInfo.RouteData = new TripSegment(pointCoords.latitude, pointCoords.longitude, 0, time, TimeSpan.FromSeconds(0), tripInfo, 0, 0);
                                carInfo.SetColors(trackPoint.cursorColor, trackPoint.cursorImgs);
                                carInfo.UpdateEllipse();
                                carInfo.SetPosition(null);
                                centerNeeded = true;
                            }

                            // The chosen car is added first, then the other vehicles. The other
                            // cars are added only when a chosen car exists. With carInfo null,
                            // otherCars goes only into SetTrack.
                            carInfoList.Add(carInfo);
                            if (otherCars != null)
                            {
                                // The other vehicles are moved to the chosen car's time before
                                // they are added.
                                mapViewer.SelectionState.SetTimePosition(time, startPosition);
                                for (var i = 0; i < otherCars.Length; i++)
                                {
                                    if (otherCars[i] != null)
                                        carInfoList.Add(otherCars[i]);
                                }
                            }
                        }

                        // An empty list is passed as null, not as an empty array.
                        mapViewer.Context.SetCars(carInfoList.Count > 0 ? carInfoList.ToArray() : null, carInfo);
                        if (mapViewer.CanDrawChp())
                            OpenSelectedMapFile();

                        // Centering needs a laid-out viewer with a nonzero size, and it happens
                        // only when centerNeeded is set.
                        if (mapViewer.Width > 0 && mapViewer.Height > 0 && mapViewer.AreLabelsEnabled() && centerNeeded)
                        {
                            var center = GetCenterPoint();
                            var centerLatitude = center.Latitude;
                            var centerLongitude = center.Longitude;
                            if (autoCenter)
                            {
                                // With autoCenter, the center comes from the trip's bounding box.
                                // A null result leaves the map where it is.
                                var newCenter = mapViewer.MapViewport.GetBoundsCenter(tripInfo.minCoords.latitude, tripInfo.maxCoords.latitude, centerLatitude,
                                                                                      tripInfo.minCoords.longitude, tripInfo.maxCoords.longitude, centerLongitude);
                                if (newCenter != null)
                                    mapViewer.MapViewport.SetCenter(newCenter.Latitude, newCenter.Longitude);
                            }
                            else
                            {
                                var coords = pointInfo != null
                                    ? pointInfo.Coordinates
                                    : startPosition == PositionType.START
                                        ? tripInfo.trackPoints[0].coordinates
                                        : tripInfo.trackPoints[tripInfo.trackPoints.Length - 1].coordinates;
                                TryMoveCoordinates(coords, tripInfo, centerLongitude, centerLatitude, true);
                            }
                        }
                    }
                    else
                    {
                        // A trip with no points clears the selection track and the cars. Color.Red
                        // is passed only because the parameter needs a color.
                        mapViewer.SelectionState.SetTrack(null,
                            null,
                            null,
                            null,
                            null,
                            Color.Red,
                            null,
                            null,
                            null,
                            null);
                        mapViewer.Context.SetCars(null, null);
                    }

                    // These counts feed the empty-to-empty check on the next call. Here the list
                    // count is reset, because track mode does not draw the live list.
                    lastListCount = 0;
                    lastTrackCount = trackPointCount;
                }

                if (mapViewer.IsUpdateDue(false))
                    needRedraw = true;
                if (mapViewer.ProcessRefreshTimer())
                    needRedraw = true;
            }
            else
            {
                // Leaving track mode drops the saved source. Coming back to the same vehicle later
                // then counts as a fresh selection, not a restore.
                lastSource = null;
                mapViewer.MarkDirtyAndRender();
                if (lastListCount == 0 && list.Count == 0 && lastTrackCount == 0)
                {
                    needRedraw = false;
                }
                else
                {
                    mapViewer.Context.ViewBounds = LevelValue.Normal;
                    mapViewer.Context.DrawMode = DrawModeCar.Online;
                    mapViewer.SelectionState.Level = LevelValue.None;
                    mapViewer.SelectionState.DrawMode = DrawModeCar.Online;
                    mapViewer.Context.SetCars(list.ToArray(), carInfo);
                    if (mapViewer.CanDrawChp())
                        OpenSelectedMapFile();
                    // Any earlier trip is cleared before the selected car's own trip, if it has
                    // one, is drawn again.
                    mapViewer.SelectionState.SetTrack(null, null, null, null, null, Color.Red, null, null, null, null);

                    if (carInfo != null && carInfo.RouteData != null)
                    {
                        var routeData = carInfo.RouteData;
                        if (mapViewer.AreLabelsEnabled())
                            mapViewer.MapViewport.EnsureVisible(routeData.Coordinates);
                        if (routeData.Trip != null)
                        {
                            mapViewer.SelectionState.SetTrack(carInfo,
                                routeData.Trip.trackPoints,
                                routeData.Trip.circles,
                                routeData.Trip.photoPoints,
                                routeData.Trip.trackPolygonsForArea,
                                routeData.Trip.defaultTrackColor,
                                routeData.Trip.lines,
                                routeData.Trip.trackStatuses,
                                null,
                                null);
                            mapViewer.SelectionState.SetVisibility(visibilitySettings);
                            mapViewer.SelectionState.ApplyTrack();
                        }
                    }

                    if (bounds != null
                        && mapViewer.Width > 0
                        && mapViewer.Height > 0
                        && mapViewer.AreLabelsEnabled())
                    {
                        // The viewer's height and width are each reduced by 40% before being
                        // passed as the fit area. For example, a 500 by 800 viewer gives 300 by
                        // 480.
                        var height = mapViewer.Height - mapViewer.Height * 0.4;
                        var width = mapViewer.Width - mapViewer.Width * 0.4;
                        if (centerOnSelection)
                        {
                            // Latitude and longitude are passed max first here, while the track
                            // branch passes min first.
                            var newCenter = mapViewer.MapViewport.GetBoundsCenter(bounds.MaxLatitude, bounds.MinLatitude, height,
                                                                                  bounds.MaxLongitude, bounds.MinLongitude, width);
                            if (newCenter != null)
                                mapViewer.MapViewport.SetCenter(newCenter.Latitude, newCenter.Longitude);
                        }
                    }

                    lastListCount = list.Count;
                    lastTrackCount = 0;
                }

                if (mapViewer.IsUpdateDue(true))
                    needRedraw = true;
                // Following a car with auto refresh on starts the refresh. Otherwise the refresh
                // timer is checked and may ask for a redraw.
                if (followCar && autoRefresh)
                    mapViewer.TryStartRefresh();
                else if (mapViewer.ProcessRefreshTimer())
                    needRedraw = true;
            }

            if (needRedraw)
            {
                mapViewer.UpdateLayers();
                mapViewer.Invalidate();
            }

            // The menu items that depend on the mode are switched for the mode just drawn.
            SetMenuEnabled(trackMode);
        }

        /// <summary>
        /// Shows a geographic layer object and can center the map on it. reload loads the objects
        /// again from kmlFile. Otherwise the feature is updated only while chpView is not active. A
        /// null object is passed to chpView as Guid.Empty. The layers are redrawn only if some step
        /// changed the view.
        /// </summary>
        internal void ShowKmlObject(KMLFile kmlFile, KMLBaseObject kmlObject, bool reload, Dictionary<PropertyTable, bool> properties, BoundingBox bounds, bool center)
        {
            var needRedraw = false;
            if (reload)
            {
                mapViewer.chpView.LoadKmlObjects(kmlFile, kmlObject != null ? kmlObject.ID : Guid.Empty, properties);
                needRedraw = true;
            }
            else if (!mapViewer.chpView.IsActive)
            {
                if (mapViewer.chpView.UpdateFeatureById(kmlObject != null ? kmlObject.ID : Guid.Empty))
                    needRedraw = true;
            }

            if (kmlObject != null && kmlObject.Tag != null)
            {
                // The Tag is expected to hold a GeoPointState. Another non-null type would give a
                // null state and fail at the first use of a point.
                var state = kmlObject.Tag as GeoPointState;
                // With adjusted scale, the map is fitted to the box made by the second and third
                // points. Without it, the map only pans so the first point is in view.
                if (enableAdjustScaleGeoFence && mapViewer.CanDrawTrack())
                {
                    if (mapViewer.Width > 0 && mapViewer.Height > 0 && center)
                    {
                        var height = mapViewer.Height - mapViewer.Height * 0.4;
                        var width = mapViewer.Width - mapViewer.Width * 0.4;
                        var newCenter = mapViewer.MapViewport.GetBoundsCenter(state.SecondPoint.Lat, state.ThirdPoint.Lat, height,
                                                                              state.SecondPoint.Lng, state.ThirdPoint.Lng, width);
                        if (newCenter != null)
                        {
                            mapViewer.MapViewport.SetCenter(newCenter.Latitude, newCenter.Longitude);
                            needRedraw = true;
                        }
                    }
                }
                else if (mapViewer.IsMapItemVisible(kmlObject.ID) && center)
                {
                    var point = state.FirstPoint;
                    if (mapViewer.MapViewport.EnsureVisible(point.Lat, point.Lng))
                        needRedraw = true;
                }
            }

            // Fitting to the combined bounds runs only when adjusted scale for all objects is on
            // and adjusted scale for a single object is off, so the two fits never both run.
            if (bounds != null
                && enableAdjustScaleGeoFences
                && !enableAdjustScaleGeoFence
                && mapViewer.Width > 0
                && mapViewer.Height > 0
                && mapViewer.CanDrawTrack()
                && center)
            {
                var height = mapViewer.Height - mapViewer.Height * 0.4;
                var width = mapViewer.Width - mapViewer.Width * 0.4;
                var newCenter = mapViewer.MapViewport.GetBoundsCenter(bounds.MaxLatitude, bounds.MinLatitude, height,
                                                                      bounds.MaxLongitude, bounds.MinLongitude, width);
                if (newCenter != null)
                {
                    mapViewer.MapViewport.SetCenter(newCenter.Latitude, newCenter.Longitude);
                    needRedraw = true;
                }
            }

            if (needRedraw)
            {
                mapViewer.UpdateLayers();
                mapViewer.Invalidate();
            }
        }
    }
}
