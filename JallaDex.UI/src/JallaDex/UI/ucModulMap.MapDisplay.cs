/*
 * Shows, refreshes and positions maps in the map module's viewer. Maps are matched by lower-cased
 * absolute file name, either in the vector, raster and online lists of a setModuleCommon or in the
 * mapFiles entries, where each entry's file at its current Level is used. A match is passed to
 * mapViewer.ShowMap with its objectMap, and then the load-time caption is updated. A mapFiles
 * entry of type None is marked NetContinent and handed to a background ProgressWorker. The viewer
 * control can also be moved into a borderless, maximized form on a chosen screen.
 */
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using AGInterfaces;
using AGInterfaces.UI;
using GeoClasses;

namespace JallaDex.UI
{
	public partial class ucModulMap : ModuleControl
	{
		/// <summary>
		/// Builds one ExternalMapOptions per mapFiles entry, in the same order, from the info at
		/// each entry's current Level; returns null rather than an empty array when mapFiles is
		/// empty.
		/// </summary>
		private ExternalMapOptions[] GetExternalMapOptions()
		{
			ExternalMapOptions[] mapOptions = null;
			if (mapFiles.Count > 0)
			{
				mapOptions = new ExternalMapOptions[mapFiles.Count];
				for (int j = 0; j < mapFiles.Count; j++)
				{
					MapFileEntry fileEntry = mapFiles[j];
					ClassWithGeneralInformationMap levelInfo = fileEntry.GeneralInfoClasses[fileEntry.Level];
					mapOptions[j] = new ExternalMapOptions
					{
						IsVectorMap = levelInfo.IsVectorMap,
						CaptionMap = fileEntry.ShortFileName,
						FileName = fileEntry.AbsFileName
					};
				}
			}
			return mapOptions;
		}

		/// <summary>
		/// Fills drawFrameMapOptions according to item.typeMapFile and sets nothing when tmp is
		/// null. For the three stored types, objectMap comes from tmp's matching array at
		/// item.IndexArrayHandle, and both IsFindMap and IsLoadMap are set. None and NetContinent
		/// only set IsFindMap and point cachePath at the entry's file. Any other type leaves the
		/// options unchanged.
		/// </summary>
		private void ApplyMapOptions(DrawFrameMapOptions drawFrameMapOptions, MapFileEntry moduleCommonPrm, ClassWithGeneralInformationMap item, setModuleCommon tmp)
		{
			if (tmp == null)
			{
				return;
			}
			// For None, ApplyGeneralMap runs before the options are set.
			if (item.typeMapFile == AGMapType.None)
			{
				ApplyGeneralMap(item);
				drawFrameMapOptions.IsFindMap = true;
				drawFrameMapOptions.cachePath = moduleCommonPrm.AbsFileName;
				return;
			}
			if (item.typeMapFile == AGMapType.SQLiteVectorMap)
			{
				drawFrameMapOptions.agMapType = AGMapType.SQLiteVectorMap;
				drawFrameMapOptions.objectMap = tmp.arrayVectorMaps[item.IndexArrayHandle].objectMap;
				drawFrameMapOptions.IsFindMap = true;
				drawFrameMapOptions.IsLoadMap = true;
				return;
			}
			if (item.typeMapFile == AGMapType.SQLiteRasterMap)
			{
				drawFrameMapOptions.agMapType = AGMapType.SQLiteRasterMap;
				drawFrameMapOptions.objectMap = tmp.arrayRasterMaps[item.IndexArrayHandle].objectMap;
				drawFrameMapOptions.IsFindMap = true;
				drawFrameMapOptions.IsLoadMap = true;
				return;
			}
			if (item.typeMapFile == AGMapType.RemoteMap)
			{
				IAutoGRAPHShell shell = mapViewer.Shell;
				// The cache path is tmp.cachePath resolved against the shell's user data folder.
				drawFrameMapOptions.cachePath = shell.GetAbsoluteFileName(shell.UserDataFolder, tmp.cachePath, true);
				drawFrameMapOptions.agMapType = AGMapType.RemoteMap;
				drawFrameMapOptions.objectMap = tmp.arrayInternetMaps[item.IndexArrayHandle].objectMap;
				drawFrameMapOptions.IsFindMap = true;
				drawFrameMapOptions.IsLoadMap = true;
				return;
			}
			if (item.typeMapFile == AGMapType.NetContinent)
			{
				drawFrameMapOptions.IsFindMap = true;
				drawFrameMapOptions.cachePath = moduleCommonPrm.AbsFileName;
			}
		}

		/// <summary>
		/// The viewer's fence mode is set before GeoFenceSelected fires, so handlers see the new
		/// mode; MapClosed fires only when notify is true and it has handlers.
		/// </summary>
		private void RaiseGeoFenceChanged(ModeViewGeoFence mode, bool notify)
		{
			mapViewer.chpView.FenceViewMode = mode;
			if (GeoFenceSelected != null)
			{
				GeoFenceSelected(mode);
			}
			if (notify && MapClosed != null)
			{
				MapClosed();
			}
		}

		/// <summary>
		/// Same order for vehicles: the context's view mode is set, then VehicleSelected fires, and
		/// VehicleViewChanged fires only when notify is true.
		/// </summary>
		private void RaiseVehicleChanged(ModeViewVehicle mode, bool notify)
		{
			mapViewer.Context.ViewMode = mode;
			if (VehicleSelected != null)
			{
				VehicleSelected(mode);
			}
			if (notify && VehicleViewChanged != null)
			{
				VehicleViewChanged();
			}
		}

		/// <summary>
		/// Reloads the map lists and then redraws. When the edited file name equals the map's file
		/// (case-sensitive), the map is shown again from moduleCommon and the zoom menu checks are
		/// refreshed. Otherwise a reload happens only when HasExtraMapObjects and
		/// IsMapAlreadyLoaded both return true.
		/// </summary>
		private void RefreshMapView(ClassWithGeneralInformationMap mapInfo)
		{
			LoadMapLists(moduleCommon);
			// The as-cast yields null for a non-string EditValue, which matches only a null
			// AbsFileName.
			if (fileNameEditItem.EditValue as string == mapInfo.AbsFileName)
			{
				ShowMapOfType(mapInfo.typeMapFile, mapInfo, moduleCommon);
				mapViewer.ReloadMap();
				mapViewer.Invalidate();
				mapViewer.OverviewMap.UpdateZoomMenuChecks(barCheckItems);
				return;
			}
			if (mapViewer.HasExtraMapObjects() && IsMapAlreadyLoaded(mapInfo))
			{
				mapViewer.ReloadMap();
				mapViewer.Invalidate();
			}
		}

		/// <summary>
		/// Returns 95% of the viewer's pixel height as latitude and 95% of its width as longitude;
		/// a 400 by 600 viewer gives latitude 380 and longitude 570.
		/// </summary>
		private PointDouble GetCenterPoint()
		{
			double latitude = mapViewer.Height - mapViewer.Height * 0.05;
			double longitude = mapViewer.Width - mapViewer.Width * 0.05;
			return new PointDouble { Latitude = latitude, Longitude = longitude };
		}

		/// <summary>
		/// Moves the viewport when allowMove is true and either the bounds are fixed or the point
		/// lies outside the visible range, and returns whether it moved. With a trip and free
		/// bounds, the target becomes the point ProjectPoint computes from the trip's min/max
		/// coordinates and margins, written back into the caller's coordinates object.
		/// </summary>
		private bool TryMoveCoordinates(Coordinates coordinates, TripInfo trip, double longitudeMargin, double latitudeMargin, bool allowMove)
		{
			// The & does not short-circuit, so the range check still runs when allowMove is false,
			// unless isFixedBounds is true.
			bool needMove = (isFixedBounds || !mapViewer.MapViewport.IsPointInRange(coordinates.latitude, coordinates.longitude)) & allowMove;
			if (!needMove)
			{
				return false;
			}
			PointDouble center = null;
			if (trip != null && !isFixedBounds)
			{
				center = mapViewer.MapViewport.ProjectPoint(trip.minCoords.latitude, trip.maxCoords.latitude, latitudeMargin, trip.minCoords.longitude, trip.maxCoords.longitude, longitudeMargin);
			}
			// When ProjectPoint returns null, the given coordinates are kept.
			if (center != null)
			{
				coordinates.latitude = center.Latitude;
				coordinates.longitude = center.Longitude;
			}
			mapViewer.MapViewport.CanMoveTo(coordinates.latitude, coordinates.longitude);
			mapViewer.MapViewport.RecenterContent();
			return true;
		}

		/// <summary>
		/// The type is set to NetContinent before the work starts, so FindMapInGroups shows this
		/// entry instead of starting a second loader for it. The worker is kept in loadWorkers with
		/// the map info as its JobContext.
		/// </summary>
		private void StartMapLoader(ClassWithGeneralInformationMap mapInfo)
		{
			mapInfo.typeMapFile = AGMapType.NetContinent;
			ProgressWorker worker = new ProgressWorker();
			worker.WorkerSupportsCancellation = true;
			worker.DoWork += LoadMapInBackground;
			worker.RunWorkerCompleted += OnMapLoadCompleted;
			worker.JobContext = mapInfo;
			loadWorkers.Add(worker);
			string fileName = mapInfo.AbsFileName;
			worker.StartWork(fileName, 0);
		}

		/// <summary>
		/// Uses the name at index num of ClassIndexNames as the level-of-detail hint and returns
		/// it; an index out of range throws.
		/// </summary>
		private string SetHintText(int num)
		{
			string text = ClassIndexNames[num].name;
			levelOfDetailEdit.Hint = text;
			return text;
		}

		/// <summary>
		/// Searches the vector, then raster, then online arrays for an entry whose file name
		/// matches case-insensitively and whose list entry has bUseMap set; the first match is
		/// shown and returned. Each array entry's Index points into LocalListMaps (stored maps) or
		/// OnLineListMap (online maps), not into the array itself. With no match,
		/// UpdateLoadTimeForMap gets null and null is returned.
		/// </summary>
		private ClassWithGeneralInformationMap FindLocalMap(string absFileNameMap, setModuleCommon setModuleCommon)
		{
			absFileNameMap = absFileNameMap.ToLower();
			for (int vectorIndex = 0; vectorIndex < setModuleCommon.arrayVectorMaps.Count; vectorIndex++)
			{
				if (absFileNameMap == setModuleCommon.arrayVectorMaps[vectorIndex].AbsFileName.ToLower() && setModuleCommon.LocalListMaps[setModuleCommon.arrayVectorMaps[vectorIndex].Index].bUseMap)
				{
					// IsMapReady is true only when IndexBorderMap equals 2; online matches leave
					// it as it was.
					mapViewer.MapViewport.IsMapReady = setModuleCommon.LocalListMaps[setModuleCommon.arrayVectorMaps[vectorIndex].Index].IndexBorderMap == 2;
					ClassWithGeneralInformationMap vectorMapInfo = setModuleCommon.LocalListMaps[setModuleCommon.arrayVectorMaps[vectorIndex].Index];
					mapViewer.ShowMap(AGMapType.SQLiteVectorMap, setModuleCommon.arrayVectorMaps[vectorIndex].objectMap, vectorMapInfo);
					UpdateLoadTimeForMap(vectorMapInfo);
					return vectorMapInfo;
				}
			}
			for (int rasterIndex = 0; rasterIndex < setModuleCommon.arrayRasterMaps.Count; rasterIndex++)
			{
				if (absFileNameMap == setModuleCommon.arrayRasterMaps[rasterIndex].AbsFileName.ToLower() && setModuleCommon.LocalListMaps[setModuleCommon.arrayRasterMaps[rasterIndex].Index].bUseMap)
				{
					mapViewer.MapViewport.IsMapReady = setModuleCommon.LocalListMaps[setModuleCommon.arrayRasterMaps[rasterIndex].Index].IndexBorderMap == 2;
					ClassWithGeneralInformationMap rasterMapInfo = setModuleCommon.LocalListMaps[setModuleCommon.arrayRasterMaps[rasterIndex].Index];
					mapViewer.ShowMap(AGMapType.SQLiteRasterMap, setModuleCommon.arrayRasterMaps[rasterIndex].objectMap, rasterMapInfo);
					UpdateLoadTimeForMap(rasterMapInfo);
					return rasterMapInfo;
				}
			}
			for (int internetIndex = 0; internetIndex < setModuleCommon.arrayInternetMaps.Count; internetIndex++)
			{
				if (absFileNameMap == setModuleCommon.arrayInternetMaps[internetIndex].AbsFileName.ToLower() && setModuleCommon.OnLineListMap[setModuleCommon.arrayInternetMaps[internetIndex].Index].bUseMap)
				{
					ClassWithGeneralInformationMap internetMapInfo = setModuleCommon.OnLineListMap[setModuleCommon.arrayInternetMaps[internetIndex].Index];
					mapViewer.ShowMap(AGMapType.RemoteMap, setModuleCommon.arrayInternetMaps[internetIndex].objectMap, internetMapInfo);
					UpdateLoadTimeForMap(internetMapInfo);
					return internetMapInfo;
				}
			}
			UpdateLoadTimeForMap(null);
			return null;
		}

		/// <summary>
		/// Only the first mapFiles entry whose current-level file matches case-insensitively is
		/// used. A None entry gets a loader, which turns it into NetContinent, and is then shown; a
		/// NetContinent entry is shown as it is; any other type returns null. The map lists are
		/// reloaded after showing.
		/// </summary>
		private ClassWithGeneralInformationMap FindMapInGroups(string LocalFileNameMap, setModuleCommon setModuleCommon)
		{
			LocalFileNameMap = LocalFileNameMap.ToLower();
			for (int fileIndex = 0; fileIndex < mapFiles.Count; fileIndex++)
			{
				ClassWithGeneralInformationMap fileLevelInfo = mapFiles[fileIndex].GeneralInfoClasses[mapFiles[fileIndex].Level];
				if (fileLevelInfo.AbsFileName.ToLower() != LocalFileNameMap)
				{
					continue;
				}
				if (fileLevelInfo.typeMapFile == AGMapType.None)
				{
					StartMapLoader(fileLevelInfo);
				}
				else if (fileLevelInfo.typeMapFile != AGMapType.NetContinent)
				{
					return null;
				}
				ShowMapOfType(fileLevelInfo.typeMapFile, fileLevelInfo, setModuleCommon);
				LoadMapLists(setModuleCommon);
				return fileLevelInfo;
			}
			return null;
		}

		/// <summary>
		/// Shows a stored map from the array matching typeMap at mapInfo.IndexArrayHandle. An index
		/// at or past the array's end clears the viewer with None. Other types, such as
		/// NetContinent and None, go to ShowMap with no object or info. Nothing happens when
		/// setModuleCommon is null.
		/// </summary>
		private void ShowMapOfType(AGMapType typeMap, ClassWithGeneralInformationMap mapInfo, setModuleCommon setModuleCommon)
		{
			if (setModuleCommon == null)
			{
				return;
			}
			int index = mapInfo.IndexArrayHandle;
			switch (typeMap)
			{
			case AGMapType.SQLiteVectorMap:
				if (setModuleCommon.arrayVectorMaps.Count > index)
				{
					// Same readiness rule as in FindLocalMap: ready only when IndexBorderMap is 2.
					mapViewer.MapViewport.IsMapReady = mapInfo.IndexBorderMap == 2;
					mapViewer.ShowMap(typeMap, setModuleCommon.arrayVectorMaps[index].objectMap, mapInfo);
					UpdateLoadTimeForMap(mapInfo);
					return;
				}
				break;
			case AGMapType.RemoteMap:
				if (setModuleCommon.arrayInternetMaps.Count > index)
				{
					mapViewer.ShowMap(typeMap, setModuleCommon.arrayInternetMaps[index].objectMap, mapInfo);
					UpdateLoadTimeForMap(mapInfo);
					return;
				}
				break;
			case AGMapType.SQLiteRasterMap:
				if (setModuleCommon.arrayRasterMaps.Count > index)
				{
					mapViewer.MapViewport.IsMapReady = mapInfo.IndexBorderMap == 2;
					mapViewer.ShowMap(typeMap, setModuleCommon.arrayRasterMaps[index].objectMap, mapInfo);
					UpdateLoadTimeForMap(mapInfo);
					return;
				}
				break;
			default:
				mapViewer.ShowMap(typeMap, null, null);
				UpdateLoadTimeCaption(null, typeMap);
				return;
			}
			mapViewer.ShowMap(AGMapType.None, null, null);
			UpdateLoadTimeCaption(null, typeMap);
		}

		/// <summary>
		/// Moves the control into a new form on screen screenIndex, or on the primary screen when
		/// that index does not exist. Its old location, dock and parent are kept in layout, and
		/// RestoreOnClose is attached to FormClosing. The top-level form holding the control is
		/// hidden only after the new form is shown.
		/// </summary>
		private void ShowFullScreenForm(Control control, int screenIndex)
		{
			MapLayoutControls layout = new MapLayoutControls();
			layout.FirstControl = control;
			mapForm = new Form();
			mapForm.FormBorderStyle = FormBorderStyle.None;
			mapForm.WindowState = FormWindowState.Maximized;
			mapForm.StartPosition = FormStartPosition.Manual;
			mapForm.ShowInTaskbar = false;
			Screen[] screens = Screen.AllScreens;
			if (screens.Length > screenIndex)
			{
				mapForm.Location = screens[screenIndex].Bounds.Location;
			}
			else
			{
				mapForm.Location = Screen.PrimaryScreen.Bounds.Location;
			}
			// These values are recorded before reparenting, because the Parent, Location and Dock
			// assignments below overwrite them.
			layout.Location = layout.FirstControl.Location;
			layout.Dock = layout.FirstControl.Dock;
			layout.SecondControl = layout.FirstControl.Parent;
			layout.ThirdControl = layout.SecondControl;
			// Walks up the Parent chain to the first Form, which requires the control to sit
			// inside a Form.
			while (!(layout.ThirdControl is Form))
			{
				layout.ThirdControl = layout.ThirdControl.Parent;
				Thread.Sleep(1);
			}
			layout.FirstControl.Parent = mapForm;
			layout.FirstControl.Location = Point.Empty;
			layout.FirstControl.Dock = DockStyle.Fill;
			mapForm.FormClosing += layout.RestoreOnClose;
			mapForm.KeyPreview = true;
			mapForm.Show();
			layout.ThirdControl.Hide();
			mapViewer.Focus();
		}
	}
}
