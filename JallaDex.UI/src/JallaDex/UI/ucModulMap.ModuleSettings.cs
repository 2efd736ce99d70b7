/*
 * Connects the map module's toolbar, settings objects and shell to the map viewer. Toolbar
 * handlers copy a checkbox or opacity value into the viewer's selection state. RefreshCarPosition
 * and ShowCarReport move the selected vehicle to the track point for a given time.
 * ApplyModuleCommon and ApplyModuleIndividual copy settings into the viewer's painter, viewport,
 * context and views. Most paths end by calling RebuildMap or ReloadMap and then Invalidate.
 * ApplyModuleCommon sets isInitialized when it finishes, whether or not its settings were null.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using AGInterfaces;
using AGInterfaces.UI;
using GeoClasses;

using DevExpress.XtraBars;

namespace JallaDex.UI
{
	/// <summary>
	/// Модуль для карты
	/// </summary>
	public partial class ucModulMap : ModuleControl
	{
		#region События --------------------------------------------------------

		private void OnDisplayOptionClick(object sender, ItemClickEventArgs e)
		{
			// Returns early when the value has not changed, so the track picture is not rebuilt
			// for nothing.
			if (mapViewer.SelectionState.ShowCarInfo == autoCenterItem.Checked) return;

			mapViewer.SelectionState.ShowCarInfo = autoCenterItem.Checked;
			mapViewer.SelectionState.InvalidateTrackPicture();
			mapViewer.RebuildMap();
			mapViewer.Invalidate();
		}

		private void OnScaleChanged(object sender, EventArgs e)
		{
			// Converts the percent in the editor to a fraction and stores its complement in
			// PointScale. For example, 75 gives an opacity of 0.75 and stores 0.25.
			float opacity = (int)opacityEdit.EditValue / 100f;
			float transparency = 1f - opacity;
			if (mapViewer.SelectionState.PointScale == transparency) return;

			mapViewer.SelectionState.PointScale = transparency;
			mapViewer.RebuildMap();
			mapViewer.Invalidate();
		}

		internal void OnClassGeneralInfoChanged(object sender)
		{
			// Senders of any other type are ignored. This handler behaves the same as
			// OnClassGeneralInfoUpdated.
			ClassWithGeneralInformationMap item = sender as ClassWithGeneralInformationMap;
			if (item == null) return;
			RefreshMapView(item);
		}

		internal void OnClassGeneralInfoUpdated(object sender)
		{
			ClassWithGeneralInformationMap item = sender as ClassWithGeneralInformationMap;
			if (item == null) return;
			RefreshMapView(item);
		}

		#endregion

		#region Вспомогательные функции внутри библиотеки ---------------------

		internal void ToggleShowAll()
		{
			// Simulates a click, so the handlers attached to drawCircleItem run just as they would
			// for a user click.
			drawCircleItem.PerformClick();
		}

		/// <summary>
		/// Вывод идентификатора открытой карты.
		/// </summary>
		/// <returns></returns>
		internal Guid GetMapGuid()
		{
			return mapViewer.GetMapId();
		}

		/// <summary>
		/// Метод синхронизации системных слоев
		/// </summary>
		/// <param name="mLayers">массив системных слоев</param>
		internal void SetIndexNames(Classes.classIndexName[] mLayers)
		{
			ClassIndexNames = mLayers;
			// Sets the last trackbar position to the last array index, so positions 0..Length-1
			// map onto the array. The array must hold at least one element, because element 0
			// supplies the hint.
			zoomTrackBar.Maximum = mLayers.Length - 1;
			levelOfDetailEdit.Hint = mLayers[0].name;
		}

		/// <summary>
		/// Метод синхронизации внутренних источников
		/// </summary>
		/// <param name="mIsmp"></param>
		internal void SetInternetServiceParams(InternetServiceMapParam[] mIsmp)
		{
			internetServiceParams = mIsmp;
		}

		/// <summary>
		/// Отрисовка положения транспортного средства.
		/// </summary>
		/// <param name="datetime">время</param>
		internal void RefreshCarPosition(DateTime datetime)
		{
			// Does nothing unless a vehicle is selected and every vehicle is drawn. If no track
			// point exists for the time, nothing moves and nothing is redrawn.
			if (mapViewer.Context.SelectedCar == null) return;

			if (mapViewer.Context.DrawMode == DrawModeCar.All)
			{
				TrackPointInfo dtl = mapViewer.SelectionState.GetPointAt(datetime);
				if (dtl != null)
				{
					AGInterfaces.Coordinates c = dtl.Position;
					mapViewer.Context.MoveSelectedCar(c.latitude, c.longitude, dtl.Timestamp, dtl.MarkerColor, dtl.Distance);
					mapViewer.RebuildMap();
					mapViewer.Invalidate();
				}
			}
		}

		/// <summary>
		/// Перемещение транспортного средства на заданное время
		/// </summary>
		/// <param name="datetime">время</param>
		internal void ShowCarReport(DateTime datetime, bool action, bool isActiveRoute, ReportTimeSpanAndType _RTSAT)
		{
			// Same guards as RefreshCarPosition, plus the route, action and report-span inputs
			// that control redrawing and reporting.
			CarInfoForMap di = mapViewer.Context.SelectedCar;
			if (di == null) return;
			if (mapViewer.Context.DrawMode != DrawModeCar.All) return;

			// For an inactive route, ResetReportSettings runs before the point is looked up for the time.
			if (!isActiveRoute)
				mapViewer.ResetReportSettings();

			TrackPointInfo point = mapViewer.SelectionState.GetPointAt(datetime);
			// With no point for the time, the method stops here. For an inactive route, the report
			// settings have already been reset by this point.
			if (point == null) return;

			mapViewer.SelectionState.UpdateCarPosition(datetime, default(AGInterfaces.PositionType));

			AGInterfaces.Coordinates coordinates = point.Position;
			// Moves the vehicle using the point's own data. It passes both the point's timestamp
			// and the requested time.
			mapViewer.Context.MoveSelectedCar(coordinates.latitude, coordinates.longitude,
				point.Bearing, point.Timestamp, datetime, point.Speed, point.Distance, point.MarkerColor, point.Index);

			bool isUpdateDue = mapViewer.IsUpdateDue(false);
			bool isMapOpened = OpenSelectedMapFile();
			if (isMapOpened)
				mapViewer.DisposeBitmaps();
			bool t = mapViewer.CanExportMap();
			// True only when multitrack centering is turned off and the selection has several
			// entries. It then stops TryMoveCoordinates from centering, while still asking
			// TryRefresh to refit.
			bool showIndexMultyCenter = doNotCenterMultitrackMode && mapViewer.SelectionState.HasSeveralEntries();

			// Takes the full path if any of these is true: a map file was just opened, export is
			// possible, the route is inactive, no action was requested, or an update is due. For
			// example, with action true, an active route and none of the others true, only the
			// light branch below runs.
			if (isMapOpened || t || !isActiveRoute || !action || isUpdateDue)
			{
				AGInterfaces.TripInfo tripInfo = mapViewer.Context.SelectedCar.RouteData.Trip;
				GeoClasses.PointDouble temp = GetCenterPoint();
				// Moves the view toward the point, using the current center from GetCenterPoint.
				// The result feeds the final redraw check.
				bool check = TryMoveCoordinates(coordinates, tripInfo, temp.Longitude,
													temp.Latitude, !showIndexMultyCenter);
				bool cc = true;
				if (action == true)
				{
					mapViewer.RebuildMap();
					cc = mapViewer.TryRefresh(!this.isFixedBounds || showIndexMultyCenter);
					if (isActiveRoute)
						mapViewer.Context.ShowPoints = false;
					else
					{
						if (!mapViewer.Context.ShowPoints)
							mapViewer.MarkDirtyAndRender();
					}
				}
				else
				{
					if (!mapViewer.Context.ShowPoints)
						mapViewer.MarkDirtyAndRender();
				}

				// Forces a full redraw when the move changed the view or the refresh failed. It
				// also does so for the same conditions that chose this branch, apart from export.
				if (check || !action || !isActiveRoute || isMapOpened || !cc || isUpdateDue)
				{
					mapViewer.MarkDirtyAndRender();
					mapViewer.RebuildMap();
					mapViewer.Invalidate();
				}
			}
			else
			{
				// Light path: rebuild, refit the view unless the bounds are fixed, and hide the
				// points.
				mapViewer.RebuildMap();
				mapViewer.TryRefresh(!this.isFixedBounds || showIndexMultyCenter);
				mapViewer.Context.ShowPoints = false;
			}

			// Report spans are sent only when a span is given and panel 0 is visible. The found
			// point goes with it.
			if (_RTSAT == null) return;

			if (mapViewer.Shell.GetPanelVisibility(0, false))
				mapViewer.SendReportTimeSpan(_RTSAT.type, _RTSAT.span, _RTSAT.zone, point);
		}

		internal void RedrawMapOverlay()
		{
			mapViewer.MarkDirtyAndRender();
		}

		/// <summary>
		/// Метод отображения режима картографического изображения.
		/// </summary>
		/// <param name="msetmc"></param>
		/// <param name="IsShowDialog"></param>
		internal void ApplyModuleCommon(
			setModuleCommon msetmc, bool IsShowDialog
		)
		{
			// Stored even when null. In that case only the zoom menu checks are updated and the
			// control is marked initialized.
			moduleCommon = msetmc;

			if (msetmc != null)
			{
				bool result = false;

				// Resolves the configured cache path to an absolute path under the user data
				// folder.
				string pathCacheMap = ((IAutoGRAPHShell)this.mapViewer.Shell).GetAbsoluteFileName(
					((IAutoGRAPHShell)this.mapViewer.Shell).UserDataFolder, msetmc.cachePath, true);

				if (string.IsNullOrEmpty(pathCacheMap) || !Directory.Exists(pathCacheMap))
				{
					// Falls back to a folder under the user data folder. Errors while creating it
					// are swallowed. The relative form of the fallback is then written back into
					// the settings.
					pathCacheMap = Path.Combine(((IAutoGRAPHShell)this.mapViewer.Shell).UserDataFolder, global::ResourceStringTable.GetString(8158));

					try
					{
						if (!Directory.Exists(pathCacheMap))
						{
							Directory.CreateDirectory(pathCacheMap);
						}
					}
					catch
					{}
					msetmc.cachePath = ((IAutoGRAPHShell)this.mapViewer.Shell).GetRelativeFileName(
						((IAutoGRAPHShell)this.mapViewer.Shell).UserDataFolder, pathCacheMap, true);
				}

				// Any change by SetCacheFolder to the cache path means the map needs a full redraw.
				if (this.mapViewer.MapPainter.SetCacheFolder(pathCacheMap))
				{
					result = true;
				}

				this.mapViewer.MapPainter.TryApplyPrecision(msetmc.numberOfThreadsDownload);
				this.mapViewer.MapPainter.SetTrackVisible(msetmc.IsEnabledWriteToHdd);
				this.mapViewer.MapViewport.ZoomLevel = msetmc.directionMouseWheel;
				this.mapViewer.MapViewport.Scale = msetmc.stepVectorZoom;
				lookUpView = msetmc.viewLookUp;
				// Captured before LoadMapLists so a redraw is requested whether extra map objects
				// appear or disappear.
				bool hadExtraMapObjects = this.mapViewer.HasExtraMapObjects();

				if (LoadMapLists(msetmc))
				{
					if (this.mapViewer.HasExtraMapObjects() || hadExtraMapObjects)
						result = true;

					// Checked in order: open the selected map file; if no file name is set,
					// refresh the selected map; if the named file has no local match, refresh as
					// well; otherwise a redraw happens only when the dialog is shown.
					if (OpenSelectedMapFile())
					{
						if (this.mapViewer.HasCarInfoMapReady() || IsShowDialog)
							result = true;
					}
					else if (string.IsNullOrEmpty(this.fileNameEditItem.EditValue as string))
					{
						if (RefreshSelectedMap())
							result = true;
					}
					else if (FindLocalMap(this.fileNameEditItem.EditValue as string, msetmc) == null)
					{
						if (RefreshSelectedMap())
							result = true;
					}
					else if (IsShowDialog)
					{
						result = true;
					}

					// Tile layers showing the listed vehicles are handed this control through SetReloadTileState.
					if (this.mapViewer.MapPainter.SetMapTypes(carIdList.ToArray()) && this.mapViewer.MapViewport.IsTileLayer)
					{
						this.mapViewer.MapPainter.SetReloadTileState(this);
						result = true;
					}
				}
				else
				{
					// With no map lists loaded, pending viewport changes are reset by ShowMap and the
					// file selection is cleared.
					if (this.mapViewer.MapViewport.HasPendingChanges())
					{
						this.mapViewer.ShowMap(AGMapType.NoOpenMap, null, null);
						UpdateLoadTimeForMap(null);
						result = true;
					}

					this.fileNameEditItem.EditValue = null;
				}

				// ReloadMap and Invalidate run once at the end, whatever branch asked for the redraw.
				if (result)
				{
					mapViewer.ReloadMap();
					mapViewer.Invalidate();
				}
			}

			// Runs even when the settings are null.
			mapViewer.OverviewMap.UpdateZoomMenuChecks(barCheckItems);

			isInitialized = true;
		}

		/// <summary>
		/// Метод отображения индивидуальных настроек модуля.
		/// </summary>
		/// <param name="msi">настройки</param>
		internal void ApplyModuleIndividual(setModuleIndividual msi)
		{
			// A null argument leaves every setting unchanged and skips the final Invalidate.
			if (msi == null) return;
			isMapLoaded = msi.IsPreviousViewGeoFence;
			doNotCenterMultitrackMode = msi.IsDoNotCenterMultitrackMode;
			autoCenter = msi.EnableAdjustScale;
			centerOnSelection = msi.EnableAdjustScaleVehicle;
			enableAdjustScaleGeoFence = msi.EnableAdjustScaleGeoFence;
			enableAdjustScaleGeoFences = msi.EnableAdjustScaleGeoFences;
			// The info bar shows only when the top bar is visible and infoMapCheck is checked.
			infoBar.Visible = msi.IsVisibleTopBar ? infoMapCheck.Checked : false;
			mainBar.Visible = msi.IsVisibleTopBar;
			bottomBar.Visible = msi.IsVisibleBottomBar;
			mapViewer.mapScale = msi.factorCursor;
			// The integer is read as a packed ARGB value.
			mapViewer.Context.TrailColor = System.Drawing.Color.FromArgb(msi.cursorColorInt);
			mapViewer.Context.BaseSize = msi.indexTrailCursor;
			mapViewer.Context.ScaleFactor = msi.indexSelectCursor;
			mapViewer.Context.ArrowSize = msi.iTextSizeVehicle;
			mapViewer.Context.AllowPickup = msi.bDirectionVehicle;		// направление автомобиля
			mapViewer.Context.ShowMarkers = msi.bEnableImageRotation;
			mapViewer.Context.DisplayMode = msi.indexSelectCrIm;
			mapViewer.Context.Offset = msi.indexOffsetImage;
			mapViewer.Context.IgnoreRecent = msi.bViewMoveVehicle;
			mapViewer.Context.IgnoreStale = msi.bViewOnlyMoveVehicle;
			mapViewer.Context.StaleMinutes = msi.tViewMoveVehicle;
			mapViewer.Context.Level = msi.timeTrainVehide;
			mapViewer.Context.ShowPlate = msi.enabledStatuses;
			mapViewer.Context.ShowNames = msi.enableSerialNumberCar;
			RefreshMapView(msi.IsEnabledVehicleFlashing);				// мигание тс
			mapViewer.SelectionState.LineThickness = msi.iThicknessTrack;
			mapViewer.SelectionState.UseAntiAlias = msi.DrawContour;
			mapViewer.SelectionState.ShowDirection = msi.enableIndex;
			mapViewer.SelectionState.ShowPhotos = msi.enableDate;
			mapViewer.SelectionState.ShowCircles = msi.enableDuration;
			mapViewer.SelectionState.ShowPolygons = msi.displayDurationIndexOneLine;
			mapViewer.SelectionState.TrackAlpha = msi.levelBackgroundTransparence;
			// Called after all selection-state values are set, so the cached track picture is
			// redrawn with them.
			mapViewer.SelectionState.InvalidateTrackPicture();
			mapViewer.chpView.NameStatus = msi.geoFenceNameStatus;				// признак отображения названий геозон
			mapViewer.chpView.IsHighlighted = msi.IsChpTextTopMost;
			mapViewer.chpView.DisableOptimalDrawing = msi.IsDisableOptimalDrawingGfLine;
			mapViewer.chpView.NameFontSize = msi.chpSizeFontName;
			// Built from the stored ARGB integer and compared below with the viewer's current
			// background color.
			System.Drawing.Color oldBackgroundFont = System.Drawing.Color.FromArgb(msi.backgroundColorInt);
			// With no pending viewport changes only the color is set. Otherwise a changed color
			// needs ReloadMap, while an unchanged one needs only RebuildMap.
			if (!mapViewer.MapViewport.HasPendingChanges())
			{
				mapViewer.SetBackColor(oldBackgroundFont);
			}
			else if (mapViewer.backgroundColor != oldBackgroundFont)
			{
				mapViewer.SetBackColor(oldBackgroundFont);
				mapViewer.ReloadMap();
			}
			else
			{
				mapViewer.RebuildMap();
			}
			// Runs on every branch after the background handling.
			mapViewer.Invalidate();
		}

		#endregion Вспомогательные функции внутри библиотеки -------------------

		#region Базовые реализации

		internal void InitializeShell(IAutoGRAPHShell Shell)
		{
			// The viewer receives the shell first, then the address source.
			mapViewer.SetShell(Shell);

			addressSource.Shell = Shell;

			try
			{
				IAutoGRAPHShell shell = Shell;
				// Looks up a culture for the shell's two-letter language. A null shell, or a
				// culture without TextInfo, falls back to the resource string title.
				System.Globalization.CultureInfo culture = shell != null ? global::MapViewport.FindCultureByLanguage(Shell.TwoLetterLang) : null;
				if (culture != null && culture.TextInfo != null)
				{
					 this.defaultMapTitle = culture.TextInfo.CultureName;
				}
				else
					this.defaultMapTitle = global::ResourceStringTable.GetString(8144);
			}
			catch (System.Exception exp)
			{
				this.defaultMapTitle = global::ResourceStringTable.GetString(8144);
				if (Shell != null)
				{
					Shell.Logger.LogError(exp.Message);
				}
			}
			// Whichever title was chosen becomes the address source's name.
			addressSource.SourceName = defaultMapTitle;
		}

		#endregion
	}
}
