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
		private ExternalMapOptions[] GetExternalMapOptions()
		{
			// Returns null, not an empty array, when there are no map files.
			ExternalMapOptions[] array = null;
			if (mapFiles.Count > 0)
			{
				array = new ExternalMapOptions[mapFiles.Count];
				for (int j = 0; j < mapFiles.Count; j++)
				{
					MapFileEntry moduleCommonPrm = mapFiles[j];
					// Each entry uses the information class for its current Level.
					ClassWithGeneralInformationMap item = moduleCommonPrm.GeneralInfoClasses[moduleCommonPrm.Level];
					array[j] = new ExternalMapOptions
					{
						IsVectorMap = item.IsVectorMap,
						CaptionMap = moduleCommonPrm.ShortFileName,
						FileName = moduleCommonPrm.AbsFileName
					};
				}
			}
			return array;
		}

		private void ApplyMapOptions(DrawFrameMapOptions drawFrameMapOptions, MapFileEntry moduleCommonPrm, ClassWithGeneralInformationMap item, setModuleCommon tmp)
		{
			// Without module settings nothing is changed and the options keep their defaults.
			if (tmp == null)
			{
				return;
			}
			// Type None means the map is not loaded yet, so only the file path is recorded as
			// cache path and IsLoadMap stays unset.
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
				// The relative cache path is resolved against the user data folder.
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

		private void RaiseGeoFenceChanged(ModeViewGeoFence mode, bool notify)
		{
			mapViewer.chpView.FenceViewMode = mode;
			if (GeoFenceSelected != null)
			{
				GeoFenceSelected(mode);
			}
			// MapClosed is raised only when notify is set, after the selection handlers have run.
			if (notify && MapClosed != null)
			{
				MapClosed();
			}
		}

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

		private void RefreshMapView(ClassWithGeneralInformationMap mapInfo)
		{
			LoadMapLists(moduleCommon);
			// When the file is the one already selected in the editor, the map is shown again and
			// the overview refreshed; otherwise the view is only redrawn.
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

		private PointDouble GetCenterPoint()
		{
			// Each value is 95% of the control size, for example a height of 600 gives 570.
			double latitude = mapViewer.Height - mapViewer.Height * 0.05;
			double longitude = mapViewer.Width - mapViewer.Width * 0.05;
			return new PointDouble { Latitude = latitude, Longitude = longitude };
		}

		private bool TryMoveCoordinates(Coordinates coordinates, TripInfo trip, double longitudeMargin, double latitudeMargin, bool allowMove)
		{
			// A move happens only when allowed and either the bounds are fixed or the point falls
			// outside the current viewport check.
			bool needMove = (isFixedBounds || !mapViewer.MapViewport.IsPointInRange(coordinates.latitude, coordinates.longitude)) & allowMove;
			if (!needMove)
			{
				return false;
			}
			PointDouble center = null;
			// With a trip and free bounds, the centre comes from the trip's min and max
			// coordinates plus the margins instead of the single point.
			if (trip != null && !isFixedBounds)
			{
				center = mapViewer.MapViewport.ProjectPoint(trip.minCoords.latitude, trip.maxCoords.latitude, latitudeMargin, trip.minCoords.longitude, trip.maxCoords.longitude, longitudeMargin);
			}
			if (center != null)
			{
				// Writes the computed centre back into the caller's coordinates object, so the
				// caller sees the moved position.
				coordinates.latitude = center.Latitude;
				coordinates.longitude = center.Longitude;
			}
			mapViewer.MapViewport.CanMoveTo(coordinates.latitude, coordinates.longitude);
			mapViewer.MapViewport.RecenterContent();
			return true;
		}

		private void StartMapLoader(ClassWithGeneralInformationMap mapInfo)
		{
			// Marks the map as NetContinent before loading starts, so FindMapInGroups treats it as
			// loading and does not start a second loader for it.
			mapInfo.typeMapFile = AGMapType.NetContinent;
			ProgressWorker worker = new ProgressWorker();
			worker.WorkerSupportsCancellation = true;
			worker.DoWork += LoadMapInBackground;
			worker.RunWorkerCompleted += OnMapLoadCompleted;
			worker.JobContext = mapInfo;
			// Kept in loadWorkers so running loads stay reachable after this method returns.
			loadWorkers.Add(worker);
			string fileName = mapInfo.AbsFileName;
			worker.StartWork(fileName, 0);
		}

		private string SetHintText(int num)
		{
			string text = ClassIndexNames[num].name;
			levelOfDetailEdit.Hint = text;
			return text;
		}

		private ClassWithGeneralInformationMap FindLocalMap(string absFileNameMap, setModuleCommon setModuleCommon)
		{
			// Matching ignores case, so "C:\Maps\A.db" and "c:\maps\a.db" count as the same file.
			absFileNameMap = absFileNameMap.ToLower();
			for (int num = 0; num < setModuleCommon.arrayVectorMaps.Count; num++)
			{
				// A file only matches when its entry in the local list is switched on through
				// bUseMap.
				if (absFileNameMap == setModuleCommon.arrayVectorMaps[num].AbsFileName.ToLower() && setModuleCommon.LocalListMaps[setModuleCommon.arrayVectorMaps[num].Index].bUseMap)
				{
					// Border index 2 switches the viewport flag on; any other value switches it
					// off.
					mapViewer.MapViewport.ih = setModuleCommon.LocalListMaps[setModuleCommon.arrayVectorMaps[num].Index].IndexBorderMap == 2;
					ClassWithGeneralInformationMap moduleCommonPrm = setModuleCommon.LocalListMaps[setModuleCommon.arrayVectorMaps[num].Index];
					mapViewer.ShowMap(AGMapType.SQLiteVectorMap, setModuleCommon.arrayVectorMaps[num].objectMap, moduleCommonPrm);
					UpdateLoadTimeForMap(moduleCommonPrm);
					return moduleCommonPrm;
				}
			}
			for (int num2 = 0; num2 < setModuleCommon.arrayRasterMaps.Count; num2++)
			{
				if (absFileNameMap == setModuleCommon.arrayRasterMaps[num2].AbsFileName.ToLower() && setModuleCommon.LocalListMaps[setModuleCommon.arrayRasterMaps[num2].Index].bUseMap)
				{
					mapViewer.MapViewport.ih = setModuleCommon.LocalListMaps[setModuleCommon.arrayRasterMaps[num2].Index].IndexBorderMap == 2;
					ClassWithGeneralInformationMap moduleCommonPrm2 = setModuleCommon.LocalListMaps[setModuleCommon.arrayRasterMaps[num2].Index];
					mapViewer.ShowMap(AGMapType.SQLiteRasterMap, setModuleCommon.arrayRasterMaps[num2].objectMap, moduleCommonPrm2);
					UpdateLoadTimeForMap(moduleCommonPrm2);
					return moduleCommonPrm2;
				}
			}
			for (int num3 = 0; num3 < setModuleCommon.arrayInternetMaps.Count; num3++)
			{
				if (absFileNameMap == setModuleCommon.arrayInternetMaps[num3].AbsFileName.ToLower() && setModuleCommon.OnLineListMap[setModuleCommon.arrayInternetMaps[num3].Index].bUseMap)
				{
					ClassWithGeneralInformationMap classWithGeneralInformationMap = setModuleCommon.OnLineListMap[setModuleCommon.arrayInternetMaps[num3].Index];
					mapViewer.ShowMap(AGMapType.RemoteMap, setModuleCommon.arrayInternetMaps[num3].objectMap, classWithGeneralInformationMap);
					UpdateLoadTimeForMap(classWithGeneralInformationMap);
					return classWithGeneralInformationMap;
				}
			}
			// With no match the load-time display is still updated, with null.
			UpdateLoadTimeForMap(null);
			return null;
		}

		private ClassWithGeneralInformationMap FindMapInGroups(string LocalFileNameMap, setModuleCommon setModuleCommon)
		{
			LocalFileNameMap = LocalFileNameMap.ToLower();
			for (int num = 0; num < mapFiles.Count; num++)
			{
				ClassWithGeneralInformationMap moduleCommonPrm = mapFiles[num].GeneralInfoClasses[mapFiles[num].Level];
				if (moduleCommonPrm.AbsFileName.ToLower() != LocalFileNameMap)
				{
					continue;
				}
				// A map of type None is not loaded yet and gets a background loader; any type
				// other than None or NetContinent yields null here.
				if (moduleCommonPrm.typeMapFile == AGMapType.None)
				{
					StartMapLoader(moduleCommonPrm);
				}
				else if (moduleCommonPrm.typeMapFile != AGMapType.NetContinent)
				{
					return null;
				}
				ShowMapOfType(moduleCommonPrm.typeMapFile, moduleCommonPrm, setModuleCommon);
				LoadMapLists(setModuleCommon);
				return moduleCommonPrm;
			}
			return null;
		}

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
				// An IndexArrayHandle beyond the array falls through to showing no map instead of
				// throwing.
				if (setModuleCommon.arrayVectorMaps.Count > index)
				{
					mapViewer.MapViewport.ih = mapInfo.IndexBorderMap == 2;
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
					mapViewer.MapViewport.ih = mapInfo.IndexBorderMap == 2;
					mapViewer.ShowMap(typeMap, setModuleCommon.arrayRasterMaps[index].objectMap, mapInfo);
					UpdateLoadTimeForMap(mapInfo);
					return;
				}
				break;
			// Other types go to the viewer with no map object and no map info.
			default:
				mapViewer.ShowMap(typeMap, null, null);
				UpdateLoadTimeCaption(null, typeMap);
				return;
			}
			mapViewer.ShowMap(AGMapType.None, null, null);
			UpdateLoadTimeCaption(null, typeMap);
		}

		private void ShowFullScreenForm(Control control, int screenIndex)
		{
			MapLayoutControls layout = new MapLayoutControls();
			layout.FirstControl = control;
			mapForm = new Form();
			mapForm.FormBorderStyle = FormBorderStyle.None;
			mapForm.WindowState = FormWindowState.Maximized;
			// Manual start position is needed so the Location set below is honoured, which picks
			// the monitor the maximized form opens on.
			mapForm.StartPosition = FormStartPosition.Manual;
			mapForm.ShowInTaskbar = false;
			Screen[] screens = Screen.AllScreens;
			// A screen index past the last monitor falls back to the primary screen.
			if (screens.Length > screenIndex)
			{
				mapForm.Location = screens[screenIndex].Bounds.Location;
			}
			else
			{
				mapForm.Location = Screen.PrimaryScreen.Bounds.Location;
			}
			// The original location, dock and parent are recorded in the layout so the closing
			// handler can put the control back where it was.
			layout.Location = layout.FirstControl.Location;
			layout.Dock = layout.FirstControl.Dock;
			layout.SecondControl = layout.FirstControl.Parent;
			layout.ThirdControl = layout.SecondControl;
			// Walks up the parent chain until it reaches the hosting Form, which is hidden once
			// the map is shown full screen; the loop never ends if the control has no Form
			// ancestor.
			while (!(layout.ThirdControl is Form))
			{
				layout.ThirdControl = layout.ThirdControl.Parent;
				Thread.Sleep(1);
			}
			// Reparenting moves the control itself into the new form, so it leaves the original
			// window rather than being copied.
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
