/*
 * Keeps the module's bar menu and the map viewer in step with each other. ApplySettings takes a
 * setModulMap settings object and copies its values into both the bar check items and the viewer.
 * Along the way it calls helpers such as SetCaptionButtonState and UpdateMapTypeChecks, then loads
 * the map lists, selects a map file and redraws once at the end if anything changed. The other
 * methods refresh the address search dropdown, draw the chosen address, toggle groups of menu
 * items, start the background map export worker and refresh the view when following a vehicle.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

using AGInterfaces;
using AGInterfaces.UI;

namespace JallaDex.UI
{
    public partial class ucModulMap : AGInterfaces.UI.ModuleControl
    {
        #region Method of building of the menu
        /// <summary>
        /// Показать выбранные типы карты в интерфейсе меню управления картами
        /// </summary>
        /// <param name="e">выбранные типы карты множества типов карт</param>
        private void UpdateMapTypeChecks(AGMapType[] e)
        {
            // The list obtained from the viewer is cleared and refilled in place rather than
            // replaced by a new list.
            System.Collections.Generic.List<AGMapType> selectedTypes = this.mapViewer.availableMapTypes;
            selectedTypes.Clear();
            // With a non-null array, the array decides the check marks. With null, the existing
            // check marks decide the list. Example: e = {A} and items A, B gives A checked, B
            // unchecked and a list of [A].
            if (e != null)
            {
                foreach (BarCheckItem bci in this.MapTypeItems)
                {
                    // Each item's Tag must hold an AGMapType, otherwise this cast throws.
                    AGMapType mapType = (AGMapType)bci.Tag;
                    if (e.Contains(mapType))
                    {
                        bci.Checked = true;
                        selectedTypes.Add(mapType);
                    }
                    else
                    {
                        bci.Checked = false;
                    }
                }
            }
            else
            {
                foreach (BarCheckItem bci in
                    from mti in this.MapTypeItems
                    where mti.Checked
                    select mti)
                {
                    selectedTypes.Add((AGMapType)bci.Tag);
                }
            }
            // When no map type is selected, the selection toggle is disabled and switched off.
            // Otherwise its enabled state is left as it was.
            if (selectedTypes.Count == 0)
            {
                this.onOffSelectionCheck.Enabled = false;
                // The chained assignment switches off both the check item and the viewer's
                // interactivity.
                this.mapViewer.IsInteractive = this.onOffSelectionCheck.Checked = false;
            }
        }
        /// <summary>
        /// Открыть наиболее подходящий файл карты
        /// </summary>
        /// <returns>есть нет подходящей карты</returns>
        private bool OpenSelectedMapFile()
        {
            // A null candidate means no suitable map, so the method returns false and changes
            // nothing.
            MapFileEntry entry = this.mapViewer.FindBestMapCandidate(this.moduleCommon, this.mapFiles);
            if (entry == null)
            {
                return false;
            }
            this.fileNameEditItem.EditValue = entry.AbsFileName;
            // The general information for the entry's own level supplies the map type passed to
            // ShowMapOfType.
            ClassWithGeneralInformationMap infoMap = entry.GeneralInfoClasses[entry.Level];
            this.ShowMapOfType(infoMap.typeMapFile, infoMap, this.moduleCommon);
            // Drawable layers are rebuilt only after the new map has been shown.
            this.mapViewer.UpdateDrawableLayersMap();
            return true;
        }
        /// <summary>
        /// Показать найденные адреса в выпадающем списке строки поиска
        /// </summary>
        /// <param name="e">найденные адреса</param>
        private void ShowAddressSuggestions(MapPointLabel[] e, string text, bool showOnMap, string address)
        {
            DevExpress.XtraBars.BarEditItemLink link = this.addressEditItem.Links[0] as DevExpress.XtraBars.BarEditItemLink;
            link.Focus();
            // The caret position is saved before the editor is closed, so it can be restored at
            // the new popup (see the Select call below).
            int selectionPos = ((DevExpress.XtraEditors.TextEdit)(link.ActiveEditor as DevExpress.XtraEditors.PopupBaseEdit)).SelectionStart;
            // The editor is closed so its items can be replaced, then reopened with the popup
            // shown so the new suggestions appear at once.
            link.CloseEditor();
            this.addressComboBox.Items.Clear();
            // A null or empty result leaves the dropdown empty.
            if (e != null)
            {
                if (e.Length != 0)
                {
                    this.addressComboBox.Items.AddRange(e);
                }
            }
            link.ShowEditor();
            (link.ActiveEditor as DevExpress.XtraEditors.PopupBaseEdit).ShowPopup();

            #region   post process  
            DevExpress.XtraEditors.PopupBaseEdit popupEdit = (link.ActiveEditor as DevExpress.XtraEditors.PopupBaseEdit);
            popupEdit.Select(selectionPos, 0);
            // Only when showOnMap is set is the address printed on the map layer and logged, using
            // a resource format filled with the tooltip title and the address.
            if (showOnMap)
            {
                this.mapViewer.PrintTextInfoAtLayerMap(address, this.mapViewer.titleToolTipAddress);
                this.mapViewer.LogError(string.Format(ResourceStringTable.GetString(8032), this.mapViewer.titleToolTipAddress, address));
            }
            #endregion
        }
        /// <summary>
        /// Показать/скрыть строку состояния
        /// </summary>
        /// <param name="e">показать строку состояния</param>
        private void SetStatusItemVisible(bool e)
        {
            // Never hides the status item entirely instead of only disabling it.
            this.selectionStatus.Visibility = e ? BarItemVisibility.Always : BarItemVisibility.Never;
        }
        /// <summary>
        /// Показать на карте выбранный в строке поиска адрес
        /// </summary>
        /// <returns>есть нет выбранного адреса</returns>
        private bool ApplyEditedLocation()
        {
            DevExpress.XtraBars.BarEditItemLink link = this.addressEditItem.Links[0] as DevExpress.XtraBars.BarEditItemLink;
            link.Focus();
            (link.ActiveEditor as DevExpress.XtraEditors.PopupBaseEdit).RefreshEditValue();
            // Text that is not a MapPointLabel yields null here, so the method returns false.
            MapPointLabel data = (link.ActiveEditor as DevExpress.XtraEditors.PopupBaseEdit).EditValue as MapPointLabel;

            if (data == null)
            {
                return false;
            }
            else if (data.location != null)
            {
                // A label without a location still returns true, but no point is drawn.
                this.mapViewer.DrawPoint(data.location.Latitude, data.location.Longitude, data.Label);
            }
            return true;
        }

        /// <summary>
        /// Включить/выключить пункты меню выбора карт
        /// </summary>
        /// <param name="e">пункты меню доступны</param>
        private void SetTrackMenuEnabled(bool e)
        {
            // The three track-related controls are always enabled or disabled together.
            this.onOffSelectionCheck.Enabled = e;
            this.displaySubItem.Enabled = e;
            this.levelOfDetailEdit.Enabled = e;
        }

        /// <summary>
        /// Показать/скрыть подписи ТС
        /// </summary>
        /// <param name="e">скрыть подписи ТС</param>
        private void SetCaptionButtonState(bool e)
        {
            // The parameter means hide, so the viewer flag gets its inverse.
            this.mapViewer.Context.ShowNames = !e;
            // The caption button's enabled state follows the setting only in Online draw mode. In
            // other modes it is left untouched.
            if (this.mapViewer.Context.DrawMode == DrawModeCar.Online)
            {
                this.captionButton.Enabled = !e;
            }
        }
        #endregion

        #region  private Send Value To Setting Object
        /// <summary>
        /// Запустить фоновую обработку карты
        /// </summary>
        /// <param name="e">имя файла</param>
        /// <returns>обработка запущена</returns>
        private bool StartMapWork(string e, int x, int y, int level)
        {
            ExternalMapOptions options = this.mapViewer.GetExternalMapOptions();
            SettingsFrameMap frame = this.mapViewer.GetSettingsFrameMap();
            // If either the options or the frame is missing, no worker is created and false is
            // returned.
            if (options == null || frame == null)
            {
                return false;
            }
            ExternalMapSettings argument = new ExternalMapSettings(x, y, level, e, options, frame);
            // A new worker replaces the field on every call. ExportMapImage does the work and
            // OnExportCompleted handles the result.
            this.backgroundWorker = new ProgressWorker();
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ExportMapImage);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnExportCompleted);
            this.backgroundWorker.StartWork(argument, 0);
            return true;
        }

        /// <summary>
        /// Обновить отображение карты
        /// </summary>
        /// <param name="e">следовать за ТС</param>
        private void RefreshMapView(bool e)
        {
            // followCar is stored before any branch, so it holds even when no refresh happens.
            this.followCar = e;
            // Following a vehicle with auto-refresh in Online mode hands off to the viewer's
            // refresh and returns without an immediate redraw.
            if (e && this.isAutoRefresh && this.mapViewer.Context.DrawMode == DrawModeCar.Online)
            {
                this.mapViewer.TryStartRefresh();
                return;
            }
            // Otherwise the map is redrawn only when ProcessRefreshTimer reports true.
            if (this.mapViewer.ProcessRefreshTimer())
            {
                this.mapViewer.RedrawMap();
                this.mapViewer.Invalidate();
            }
        }

        /// <summary>
        /// Изменились параметры файла настроек
        /// </summary>
        /// <param name="sender">mapview</param>
        /// <param name="e">аргументы события</param>
        private void ApplySettings(object sender, ControlSettingsEventArgs e)
        {
            // Events carrying any other settings type are ignored.
            setModulMap settings = e.SettingsObject as setModulMap;
            if (settings == null)
                return;
            // Set by the map-file and 3D steps below, so the map is redrawn once at the end.
            bool redraw = false;
            // The editor shows the inverse of the stored alpha, while the viewer gets the raw
            // value. For example, a stored 55 shows as 200.
            this.alphaEdit.EditValue = 255 - settings.alphaExternalVectorMap;
            this.mapViewer.alphaLevel = settings.alphaExternalVectorMap;
            this.cmwOptionItem.Checked = settings.IsHideVehicleCaption;
            this.SetCaptionButtonState(settings.IsHideVehicleCaption);
            this.addressSource.Mode = settings.addressMode;
            // The enum value is used directly as an index into the menu items.
            this.AddressModeItems[(int)settings.addressMode].Checked = true;
            this.isFixedBounds = this.vehicleCenterCheck.Checked = settings.IsVehicleAlwaysCenter;

            ModeViewVehicle modeViewVehicle = settings.modeViewVehicle;
            this.RaiseVehicleChanged(modeViewVehicle, false);
            this.labelToggleItem.Checked = settings.IsShowTaskGroupVehicle;
            // The handler runs only when something is subscribed, and receives the state just set.
            if (this.OnLabelToggle != null)
                this.OnLabelToggle(this.labelToggleItem.Checked);
            this.VehicleModeItems[(int)modeViewVehicle].Checked = true;

            ModeViewGeoFence modeViewGeoFence = settings.modeViewGeoFence;
            this.RaiseGeoFenceChanged(modeViewGeoFence, false);
            this.GeoFenceItems[(int)modeViewGeoFence].Checked = true;

            RouteMode routeMode = this.mapViewer.mapSettings.RouteMode = settings.routeMode;
            // An out-of-range route mode is still stored in mapSettings but checks no menu item.
            if ((int)routeMode < this.RouteModeItems.Length)
            {
                this.RouteModeItems[(int)routeMode].Checked = true;
            }

            // These positions and sizes are only stored here, for the convert and download forms
            // to use later.
            this.convertFormLocation = new Point(settings.xConvertVectorMapForm, settings.yConvertVectorMapForm);
            this.downloadFormLocation = new Point(settings.xDownloadMapForm, settings.yDownloadMapForm);
            this.downloadFormHeight = settings.HeightDownloadMapForm;
            this.downloadFormWidth = settings.WidthDownloadMapForm;
            this.lastDownloadTabIndex = settings.LastTabPageIdxDownload;

            this.mapViewer.chpView.SetSelection(settings.settingsChpLayer);
            this.mapViewer.chpView.ShowOutline = this.chpEnabledCheck.Checked = settings.IsEnabledImageChp;
            this.mapViewer.chpView.IsVisible = this.routeCheckItem.Checked = settings.visibleChp;
            this.mapViewer.mapSettings.SetSelection(settings.settingsRouteLayer);
            this.visibilityStore.SetVisibilitySettingStore(settings.arrayPointsTrackInfo);
            // The visibility menu is rebuilt after the store receives the new track info, so it
            // reflects those values.
            this.BuildVisibilityMenu();
            //
            this.infoMapCheck.Checked = settings.bInfoMap;
            // The info bar follows the check only while the main bar is visible. Otherwise it is
            // left as it was.
            if (this.mainBar.Visible)
                this.infoBar.Visible = this.infoMapCheck.Checked;

            // Track visibility is the inverse of the stored hide flag.
            this.mapViewer.SelectionState.IsVisible = !settings.bHideTrack;
            this.hideTrackCheck.Checked = settings.bHideTrack;
            this.mapViewer.IsReadOnly = this.setGridCheck.Checked = settings.SetGrid;
            this.mapViewer.isSnapEnabled = this.drawRulerCheck.Checked = settings.bDrawRuler;
            this.mapViewer.SelectionState.ShowTrackLines = this.showTrackPointCheck.Checked = settings.showTrackPoint;
            this.mapViewer.SelectionState.ShowCarIcons = this.showDirectionCheck.Checked = settings.showTrackDirection;
            this.mapViewer.SelectionState.IncludeHidden = this.drawTrackStatusCheck.Checked = settings.enableDrawTrackStatuses;
            this.mapViewer.SelectionState.ShowCarLabels = this.showTrackStopRadiusItem.Checked = settings.showTrackStopRadius;
            this.mapViewer.SelectionState.HideInactiveTracks = this.colorMultiTrackItem.Checked = settings.IsColorMultiTrack;
            this.mapViewer.SelectionState.ShowCarInfo = this.autoCenterItem.Checked = settings.IsDrawPhotoInfo;
            this.mapViewer.SelectionState.IsVisible2 = settings.UseSystemTrackColor;
            this.mapViewer.SelectionState.CustomColor = Color.FromArgb(settings.ValueExtTrackColor);
            this.mapViewer.SelectionState.UseCustomOpacity = this.showTooltipsItem.Checked = settings.IsTrackLayerTransparency;
            this.mapViewer.SelectionState.PointScale = settings.TrackLayerOpacity;
            // The editor shows 1 − PointScale as a truncated percentage. For example, 0.25 gives
            // 75, and 0.333 gives 66.
            float opacity = 1f - this.mapViewer.SelectionState.PointScale;
            this.opacityEdit.EditValue = (int)(opacity * 100f);
            //
            this.levelOfDetailEdit.EditValue = this.mapViewer.ZoomIndex = settings.levelOfDetailsMap;
            this.SetHintText(settings.levelOfDetailsMap);
            this.mapViewer.IsInteractive = this.onOffSelectionCheck.Checked = settings.OnOffSelectionMaps;
            // A null array keeps the current map type check marks and rebuilds the viewer's list
            // from them.
            this.UpdateMapTypeChecks(settings.arrayUseTypeMaps);
            this.disable3DCheck.Checked = settings.EnableDiseble3D;
            // An out-of-range 3D index is skipped rather than used.
            if (settings.array3dtypeIndex < this.Type3DItems.Length)
                this.Type3DItems[settings.array3dtypeIndex].Checked = true;
            this.hideVmPoiCheck.Checked = settings.hideVmPOI;

            this.mapViewer.SetEditValues();
            this.mapViewer.MapPainter.ApplyLayerSettings(settings.settingsInternetMapLayer);
            this.mapViewer.OverviewMap.ApplyLayerSettings(settings.settingsVectorMapLayer);
            this.mapViewer.RasterLayer.ApplyLayerSettings(settings.settingsRasterMapLayer);

            // Auto layers and file selection happen only after the map lists load. The last saved
            // file is tried first, and RefreshSelectedMap runs only if that fails, through
            // short-circuit evaluation.
            if (this.LoadMapLists(this.moduleCommon))
            {
                this.mapViewer.MapPainter.SetAutoLayers(this.carIdList.ToArray());
                if (
                    this.TrySelectMapFile(settings.LastMapFileName, this.moduleCommon) ||
                    this.RefreshSelectedMap()
                   )
                {
                    redraw = true;
                }
            }

            this.filterActiveItem.Checked = this.mapViewer.MapPainter.FilterActive;
            this.filterInvertItem.Checked = this.mapViewer.MapPainter.FilterInverted;
            this.RasterSourceItems[this.mapViewer.MapPainter.GetRasterSourceIndex()].Checked = true;
            // The refresh interval is converted from milliseconds to whole minutes. For example,
            // 300000 gives 5.
            int interval = this.mapViewer.MapPainter.GetRefreshInterval() / 60000;
            // Item 0 is checked first, then every item whose Tag (an int) equals the minute value
            // is also checked.
            this.TimeIntervalItems[0].Checked = true;
            for (int i = 0; i < this.TimeIntervalItems.Length; i++)
            {
                if (interval == (int)this.TimeIntervalItems[i].Tag)
                {
                    this.TimeIntervalItems[i].Checked = true;
                }
            }

            // When the overview map does not fill the level items, they are checked from the
            // stored level index and all disabled.
            if (!this.mapViewer.OverviewMap.FillLevelItems(this.barCheckItems))
            {
                for (int i = 0; i < this.barCheckItems.Length; i++)
                {
                    this.barCheckItems[i].Checked = settings.arraylevelIndex == i;
                    this.barCheckItems[i].Enabled = false;
                }
            }

            // A change to the 3D items also requires a redraw.
            if (this.mapViewer.OverviewMap.Update3DItems(this.Type3DItems, this.disable3DCheck))
            {
                redraw = true;
            }

            // All changes are drawn in one pass: layers are rebuilt and then the viewer is
            // invalidated.
            if (redraw)
            {
                this.mapViewer.UpdateDrawableLayersMap();
                this.mapViewer.Invalidate();
            }
        }
        #endregion
    }
}
