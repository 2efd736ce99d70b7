using AGInterfaces.UI;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace JallaDex.UI
{
	public partial class ucModulMap : ModuleControl
	{
		private void InitializeComponent()
		{
			this.components = new Container();
			this.barManager = new BarManager(this.components);
			this.mainBar = new Bar();
			this.fileNameEditItem = new BarEditItem();
			this.mapFileLookUp = new RepositoryItemLookUpEdit();
			this.infoMapCheck = new BarCheckItem();
			this.routeSubItem = new BarSubItem();
			this.exportCsvItem = new BarButtonItem();
			this.exportMenu = new BarSubItem();
			this.calculateRouteItem = new BarButtonItem();
			this.clearRouteItem = new BarButtonItem();
			this.exportSubItem = new BarSubItem();
			this.playItem = new BarButtonItem();
			this.exportKmlItem = new BarButtonItem();
			this.exportGpxItem = new BarButtonItem();
			this.pauseItem = new BarButtonItem();
			this.exportShapeItem = new BarButtonItem();
			this.importMapItem = new BarButtonItem();
			this.stopItem = new BarButtonItem();
			this.importRouteItem = new BarButtonItem();
			this.zoomToFitItem = new BarButtonItem();
			this.stepForwardItem = new BarButtonItem();
			this.zoomToCarItem = new BarButtonItem();
			this.centerMapItem = new BarButtonItem();
			this.stepBackItem = new BarButtonItem();
			this.resetViewItem = new BarButtonItem();
			this.fullScreenItem = new BarButtonItem();
			this.mapSourceSubItem = new BarSubItem();
			this.showStopMarkersItem = new BarCheckItem();
			this.showRouteLabelsItem = new BarCheckItem();
			this.showDirectionsItem = new BarCheckItem();
			this.showTrafficFlowItem = new BarCheckItem();
			this.exportRouteItem = new BarButtonItem();
			this.filterSubItem = new BarSubItem();
			this.showDepotsItem = new BarCheckItem();
			this.showZonesItem = new BarCheckItem();
			this.showBorderItem = new BarCheckItem();
			this.playbackSubItem = new BarSubItem();
			this.playbackEditItem = new BarEditItem();
			this.layerCheckedComboBox = new RepositoryItemCheckedComboBoxEdit();
			this.alphaEdit = new BarEditItem();
			this.playbackTrackBar = new RepositoryItemTrackBar();
			this.filterActiveItem = new BarCheckItem();
			this.filterInvertItem = new BarCheckItem();
			this.reloadItem = new BarButtonItem();
			this.exportIndicatorItem = new BarEditItem();
			this.loadingProgressBar = new RepositoryItemMarqueeProgressBar();
			this.resetCheckItem = new BarCheckItem();
			this.geoFenceCheckItem = new BarCheckItem();
			this.downloadCheckItem = new BarCheckItem();
			this.showMarkersItem = new BarCheckItem();
			this.infoStatus = new BarStaticItem();
			this.showNamesItem = new BarCheckItem();
			this.editSubItem = new BarSubItem();
			this.showNorthArrowItem = new BarCheckItem();
			this.showScaleBarItem = new BarCheckItem();
			this.showGridLinesItem = new BarCheckItem();
			this.showTimeLabelsItem = new BarCheckItem();
			this.lengthStatus = new BarStaticItem();
			this.routeEdit = new BarEditItem();
			this.timeRangeProgressBar = new RepositoryItemProgressBar();
			this.legendStatus = new BarStaticItem();
			this.helpSubItem = new BarSubItem();
			this.showWeatherItem = new BarCheckItem();
			this.showTollsItem = new BarCheckItem();
			this.showParkingItem = new BarCheckItem();
			this.showFuelStationsItem = new BarCheckItem();
			this.addressEditItem = new BarEditItem();
			this.addressComboBox = new RepositoryItemComboBox();
			this.selectionStatus = new BarStaticItem();
			this.mapValueEdit = new BarEditItem();
			this.progressBarEdit = new RepositoryItemProgressBar();
			this.onOffSelectionCheck = new BarCheckItem();
			this.displaySubItem = new BarSubItem();
			this.showSatelliteViewItem = new BarCheckItem();
			this.showHybridViewItem = new BarCheckItem();
			this.showStreetViewItem = new BarCheckItem();
			this.levelOfDetailEdit = new BarEditItem();
			this.zoomTrackBar = new RepositoryItemZoomTrackBar();
			this.bottomBar = new Bar();
			this.setGridCheck = new BarCheckItem();
			this.drawRulerCheck = new BarCheckItem();
			this.hideVmPoiCheck = new BarCheckItem();
			this.disable3DCheck = new BarCheckItem();
			this.viewSubItem = new BarSubItem();
			this.showRoadsItem = new BarCheckItem();
			this.showSatelliteItem = new BarCheckItem();
			this.captionButton = new BarButtonItem();
			this.cmwOptionItem = new BarCheckItem();
			this.mapToolsSubItem = new BarSubItem();
			this.showGeoPointsItem = new BarCheckItem();
			this.showGeoLinesItem = new BarCheckItem();
			this.showFilterItem = new BarCheckItem();
			this.showGeoAreasItem = new BarCheckItem();
			this.labelToggleItem = new BarCheckItem();
			this.routeCheckItem = new BarCheckItem();
			this.geofenceSubItem = new BarSubItem();
			this.drawPolygonItem = new BarCheckItem();
			this.showHistoryItem = new BarCheckItem();
			this.drawRectangleItem = new BarCheckItem();
			this.showSpeedLabelsItem = new BarCheckItem();
			this.drawCircleItem = new BarCheckItem();
			this.chpEnabledCheck = new BarCheckItem();
			this.vehicleCenterCheck = new BarCheckItem();
			this.colorMultiTrackItem = new BarCheckItem();
			this.hideTrackCheck = new BarCheckItem();
			this.showTooltipsItem = new BarCheckItem();
			this.settingsSubItem = new BarSubItem();
			this.opacityEdit = new BarEditItem();
			this.opacityTrackBar = new RepositoryItemTrackBar();
			this.showTrackPointCheck = new BarCheckItem();
			this.showDirectionCheck = new BarCheckItem();
			this.showTrackStopRadiusItem = new BarCheckItem();
			this.autoCenterItem = new BarCheckItem();
			this.drawTrackStatusCheck = new BarCheckItem();
			this.toolsSubItem = new BarSubItem();
			this.zoomInItem = new BarButtonItem();
			this.zoomOutItem = new BarButtonItem();
			this.layersSubItem = new BarSubItem();
			this.showCarsItem = new BarCheckItem();
			this.showRoutesItem = new BarCheckItem();
			this.showGeofencesItem = new BarCheckItem();
			this.showPoisItem = new BarCheckItem();
			this.showTrafficLightsItem = new BarCheckItem();
			this.showCamerasItem = new BarCheckItem();
			this.showSpeedItem = new BarCheckItem();
			this.showAltitudeItem = new BarCheckItem();
			this.showFuelItem = new BarCheckItem();
			this.showTemperatureItem = new BarCheckItem();
			this.showDriverItem = new BarCheckItem();
			this.printItem = new BarButtonItem();
			this.infoBar = new Bar();
			this.vehicleStatus = new BarStaticItem();
			this.mapNameStatus = new BarStaticItem();
			this.distanceStatus = new BarStaticItem();
			this.coordinatesStatus = new BarStaticItem();
			this.scaleStatus = new BarStaticItem();
			this.zoomStatus = new BarStaticItem();
			this.timeStatus = new BarStaticItem();
			this.speedStatus = new BarStaticItem();
			this.addressStatus = new BarStaticItem();
			this.cursorStatus = new BarStaticItem();
			this.pointStatus = new BarStaticItem();
			this.fuelStatus = new BarStaticItem();
			this.altitudeStatus = new BarStaticItem();
			this.mapListItem = new BarListItem();
			this.topDockControl = new BarDockControl();
			this.bottomDockControl = new BarDockControl();
			this.leftDockControl = new BarDockControl();
			this.rightDockControl = new BarDockControl();
			this.showMeasureItem = new BarCheckItem();
			this.toolTipController = new ToolTipController(this.components);
			this.mapViewer = new ucMapViewerArea();
			this.refreshTimer = new System.Windows.Forms.Timer(this.components);
			this.progressTimer = new System.Windows.Forms.Timer(this.components);
			this.saveDialog = new SaveFileDialog();
			this.infoFlyoutPanel = new FlyoutPanel();
			this.infoFlyoutControl = new FlyoutPanelControl();
			this.infoLabel = new LabelControl();
			((ISupportInitialize)(this.bs)).BeginInit();
			((ISupportInitialize)(this.barManager)).BeginInit();
			((ISupportInitialize)(this.mapFileLookUp)).BeginInit();
			((ISupportInitialize)(this.layerCheckedComboBox)).BeginInit();
			((ISupportInitialize)(this.playbackTrackBar)).BeginInit();
			((ISupportInitialize)(this.loadingProgressBar)).BeginInit();
			((ISupportInitialize)(this.timeRangeProgressBar)).BeginInit();
			((ISupportInitialize)(this.addressComboBox)).BeginInit();
			((ISupportInitialize)(this.progressBarEdit)).BeginInit();
			((ISupportInitialize)(this.zoomTrackBar)).BeginInit();
			((ISupportInitialize)(this.opacityTrackBar)).BeginInit();
			((ISupportInitialize)(this.infoFlyoutPanel)).BeginInit();
			this.infoFlyoutPanel.SuspendLayout();
			((ISupportInitialize)(this.infoFlyoutControl)).BeginInit();
			this.infoFlyoutControl.SuspendLayout();
			this.SuspendLayout();
			this.barManager.AllowShowToolbarsPopup = false;
			this.barManager.Bars.AddRange(new Bar[]
			{
				this.mainBar,
				this.bottomBar,
				this.infoBar
			});
			this.barManager.DockControls.Add(this.topDockControl);
			this.barManager.DockControls.Add(this.bottomDockControl);
			this.barManager.DockControls.Add(this.leftDockControl);
			this.barManager.DockControls.Add(this.rightDockControl);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new BarItem[]
			{
				this.fileNameEditItem,
				this.disable3DCheck,
				this.setGridCheck,
				this.viewSubItem,
				this.showRoadsItem,
				this.showSatelliteItem,
				this.zoomInItem,
				this.zoomOutItem,
				this.layersSubItem,
				this.showCarsItem,
				this.showRoutesItem,
				this.showGeofencesItem,
				this.showPoisItem,
				this.showTrafficLightsItem,
				this.showCamerasItem,
				this.showSpeedItem,
				this.showAltitudeItem,
				this.showFuelItem,
				this.showTemperatureItem,
				this.showDriverItem,
				this.routeCheckItem,
				this.hideTrackCheck,
				this.showTrackPointCheck,
				this.printItem,
				this.drawTrackStatusCheck,
				this.toolsSubItem,
				this.infoMapCheck,
				this.coordinatesStatus,
				this.scaleStatus,
				this.zoomStatus,
				this.timeStatus,
				this.addressStatus,
				this.speedStatus,
				this.distanceStatus,
				this.fuelStatus,
				this.altitudeStatus,
				this.vehicleStatus,
				this.mapNameStatus,
				this.showDirectionCheck,
				this.drawRulerCheck,
				this.mapValueEdit,
				this.showMarkersItem,
				this.infoStatus,
				this.resetCheckItem,
				this.mapListItem,
				this.hideVmPoiCheck,
				this.levelOfDetailEdit,
				this.onOffSelectionCheck,
				this.displaySubItem,
				this.showSatelliteViewItem,
				this.showHybridViewItem,
				this.showStreetViewItem,
				this.geoFenceCheckItem,
				this.cursorStatus,
				this.pointStatus,
				this.showNamesItem,
				this.lengthStatus,
				this.editSubItem,
				this.showNorthArrowItem,
				this.showScaleBarItem,
				this.showGridLinesItem,
				this.showMeasureItem,
				this.vehicleCenterCheck,
				this.geofenceSubItem,
				this.drawPolygonItem,
				this.drawCircleItem,
				this.drawRectangleItem,
				this.routeSubItem,
				this.exportMenu,
				this.calculateRouteItem,
				this.clearRouteItem,
				this.mapSourceSubItem,
				this.showStopMarkersItem,
				this.showRouteLabelsItem,
				this.showDirectionsItem,
				this.showTrafficFlowItem,
				this.exportRouteItem,
				this.filterSubItem,
				this.showDepotsItem,
				this.showZonesItem,
				this.showBorderItem,
				this.filterActiveItem,
				this.filterInvertItem,
				this.addressEditItem,
				this.reloadItem,
				this.helpSubItem,
				this.showWeatherItem,
				this.showTollsItem,
				this.showParkingItem,
				this.showFuelStationsItem,
				this.selectionStatus,
				this.mapToolsSubItem,
				this.showGeoPointsItem,
				this.showGeoAreasItem,
				this.showGeoLinesItem,
				this.captionButton,
				this.downloadCheckItem,
				this.chpEnabledCheck,
				this.labelToggleItem,
				this.showHistoryItem,
				this.legendStatus,
				this.playbackEditItem,
				this.exportCsvItem,
				this.showFilterItem,
				this.exportSubItem,
				this.exportKmlItem,
				this.exportGpxItem,
				this.exportShapeItem,
				this.importMapItem,
				this.importRouteItem,
				this.zoomToFitItem,
				this.zoomToCarItem,
				this.centerMapItem,
				this.resetViewItem,
				this.fullScreenItem,
				this.showTimeLabelsItem,
				this.showSpeedLabelsItem,
				this.routeEdit,
				this.cmwOptionItem,
				this.playbackSubItem,
				this.alphaEdit,
				this.playItem,
				this.pauseItem,
				this.stopItem,
				this.stepForwardItem,
				this.stepBackItem,
				this.showTrackStopRadiusItem,
				this.colorMultiTrackItem,
				this.autoCenterItem,
				this.exportIndicatorItem,
				this.showTooltipsItem,
				this.settingsSubItem,
				this.opacityEdit
			});
			this.barManager.MaxItemId = 175;
			this.barManager.RepositoryItems.AddRange(new RepositoryItem[]
			{
				this.mapFileLookUp,
				this.progressBarEdit,
				this.zoomTrackBar,
				this.addressComboBox,
				this.layerCheckedComboBox,
				this.timeRangeProgressBar,
				this.playbackTrackBar,
				this.loadingProgressBar,
				this.opacityTrackBar
			});
			this.barManager.ToolTipController = this.toolTipController;
			this.mainBar.BarName = ResourceStringTable.GetString(9617);
			this.mainBar.DockCol = 0;
			this.mainBar.DockRow = 0;
			this.mainBar.DockStyle = BarDockStyle.Top;
			this.mainBar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(this.fileNameEditItem),
				new LinkPersistInfo(this.infoMapCheck),
				new LinkPersistInfo(this.routeSubItem),
				new LinkPersistInfo(this.exportIndicatorItem),
				new LinkPersistInfo(this.resetCheckItem, true),
				new LinkPersistInfo(this.geoFenceCheckItem),
				new LinkPersistInfo(this.downloadCheckItem),
				new LinkPersistInfo(this.showMarkersItem),
				new LinkPersistInfo(this.infoStatus),
				new LinkPersistInfo(this.showNamesItem),
				new LinkPersistInfo(this.editSubItem),
				new LinkPersistInfo(this.lengthStatus),
				new LinkPersistInfo(this.routeEdit),
				new LinkPersistInfo(this.legendStatus, true),
				new LinkPersistInfo(this.helpSubItem),
				new LinkPersistInfo(this.addressEditItem),
				new LinkPersistInfo(this.selectionStatus),
				new LinkPersistInfo(this.mapValueEdit),
				new LinkPersistInfo(this.onOffSelectionCheck),
				new LinkPersistInfo(this.displaySubItem),
				new LinkPersistInfo(this.levelOfDetailEdit)
			});
			this.mainBar.OptionsBar.AllowQuickCustomization = false;
			this.mainBar.OptionsBar.DrawDragBorder = false;
			this.mainBar.OptionsBar.UseWholeRow = true;
			this.mainBar.Text = ResourceStringTable.GetString(9617);
			this.fileNameEditItem.Edit = this.mapFileLookUp;
			this.fileNameEditItem.EditWidth = 220;
			this.fileNameEditItem.Hint = ResourceStringTable.GetString(9660);
			this.fileNameEditItem.Id = 3;
			this.fileNameEditItem.Name = ResourceStringTable.GetString(9627);
			this.mapFileLookUp.AutoHeight = false;
			this.mapFileLookUp.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.mapFileLookUp.Columns.AddRange(new LookUpColumnInfo[]
			{
				new LookUpColumnInfo(ResourceStringTable.GetString(9331), ResourceStringTable.GetString(9604), 18, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None, DefaultBoolean.Default),
				new LookUpColumnInfo(ResourceStringTable.GetString(7162), ResourceStringTable.GetString(9615), 40, FormatType.None, "", true, HorzAlignment.Default, ColumnSortOrder.None, DefaultBoolean.Default)
			});
			this.mapFileLookUp.DisplayMember = ResourceStringTable.GetString(7162);
			this.mapFileLookUp.DropDownRows = 20;
			this.mapFileLookUp.Name = ResourceStringTable.GetString(9708);
			this.mapFileLookUp.NullText = ResourceStringTable.GetString(9644);
			this.mapFileLookUp.PopupSizeable = false;
			this.mapFileLookUp.ValueMember = ResourceStringTable.GetString(9688);
			this.mapFileLookUp.EditValueChanged += new EventHandler(this.OnMapSelectionChanged);
			this.infoMapCheck.Hint = ResourceStringTable.GetString(9672);
			this.infoMapCheck.Id = 47;
			this.infoMapCheck.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon30;
			this.infoMapCheck.Name = ResourceStringTable.GetString(9715);
			this.infoMapCheck.ItemClick += new ItemClickEventHandler(this.OnInfoMapClick);
			this.routeSubItem.Id = 107;
			this.routeSubItem.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon20;
			this.routeSubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(this.exportCsvItem),
				new LinkPersistInfo(this.exportMenu, true),
				new LinkPersistInfo(this.exportSubItem),
				new LinkPersistInfo(this.mapSourceSubItem),
				new LinkPersistInfo(this.filterSubItem),
				new LinkPersistInfo(this.playbackSubItem),
				new LinkPersistInfo(this.filterActiveItem),
				new LinkPersistInfo(this.filterInvertItem),
				new LinkPersistInfo(this.reloadItem)
			});
			this.routeSubItem.Name = ResourceStringTable.GetString(9659);
			this.routeSubItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			this.routeSubItem.Popup += new EventHandler(this.UpdateMenuState);
			this.exportCsvItem.Caption = ResourceStringTable.GetString(9971);
			this.exportCsvItem.Id = 144;
			this.exportCsvItem.Name = ResourceStringTable.GetString(9731);
			this.exportCsvItem.ItemClick += new ItemClickEventHandler(this.ShowCommonSettings);
			this.exportMenu.Caption = ResourceStringTable.GetString(9757);
			this.exportMenu.Id = 108;
			this.exportMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(this.calculateRouteItem),
				new LinkPersistInfo(this.clearRouteItem)
			});
			this.exportMenu.Name = ResourceStringTable.GetString(9781);
			this.calculateRouteItem.Caption = ResourceStringTable.GetString(9795);
			this.calculateRouteItem.Id = 109;
			this.calculateRouteItem.Name = ResourceStringTable.GetString(9806);
			this.calculateRouteItem.ItemClick += new ItemClickEventHandler(this.SaveMapFile);
			this.clearRouteItem.Caption = ResourceStringTable.GetString(9822);
			this.clearRouteItem.Id = 110;
			this.clearRouteItem.Name = ResourceStringTable.GetString(9824);
			this.clearRouteItem.ItemClick += new ItemClickEventHandler(this.ClearMapView);
			this.exportSubItem.Caption = ResourceStringTable.GetString(9855);
			this.exportSubItem.Id = 146;
			this.exportSubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(this.playItem),
				new LinkPersistInfo(this.exportKmlItem),
				new LinkPersistInfo(this.exportGpxItem),
				new LinkPersistInfo(this.pauseItem, true),
				new LinkPersistInfo(this.exportShapeItem),
				new LinkPersistInfo(this.importMapItem),
				new LinkPersistInfo(this.stopItem, true),
				new LinkPersistInfo(this.importRouteItem),
				new LinkPersistInfo(this.zoomToFitItem),
				new LinkPersistInfo(this.stepForwardItem, true),
				new LinkPersistInfo(this.zoomToCarItem),
				new LinkPersistInfo(this.centerMapItem),
				new LinkPersistInfo(this.stepBackItem, true),
				new LinkPersistInfo(this.resetViewItem, true),
				new LinkPersistInfo(this.fullScreenItem)
			});
			this.exportSubItem.Name = ResourceStringTable.GetString(10148);
			this.playItem.Caption = ResourceStringTable.GetString(10167);
			this.playItem.Id = 163;
			this.playItem.Name = ResourceStringTable.GetString(10170);
			this.playItem.Tag = 0;
			this.playItem.ItemClick += new ItemClickEventHandler(this.RunExport);
			this.exportKmlItem.Caption = ResourceStringTable.GetString(10188);
			this.exportKmlItem.Id = 147;
			this.exportKmlItem.Name = ResourceStringTable.GetString(10195);
			this.exportKmlItem.Tag = 1;
			this.exportKmlItem.ItemClick += new ItemClickEventHandler(this.RunExport);
			this.exportGpxItem.Caption = ResourceStringTable.GetString(10213);
			this.exportGpxItem.Id = 148;
			this.exportGpxItem.Name = ResourceStringTable.GetString(10216);
			this.exportGpxItem.Tag = 2;
			this.exportGpxItem.ItemClick += new ItemClickEventHandler(this.RunExport);
			this.pauseItem.Caption = ResourceStringTable.GetString(10226);
			this.pauseItem.Id = 164;
			this.pauseItem.Name = ResourceStringTable.GetString(9985);
			this.pauseItem.Tag = 3;
			this.pauseItem.ItemClick += new ItemClickEventHandler(this.RunExport);
			this.exportShapeItem.Caption = ResourceStringTable.GetString(9995);
			this.exportShapeItem.Id = 149;
			this.exportShapeItem.Name = ResourceStringTable.GetString(10014);
			this.exportShapeItem.Tag = 4;
			this.exportShapeItem.ItemClick += new ItemClickEventHandler(this.RunExport);
			this.importMapItem.Caption = ResourceStringTable.GetString(11450);
			this.importMapItem.Id = 150;
			this.importMapItem.Name = ResourceStringTable.GetString(11465);
			this.importMapItem.Tag = 5;
			this.importMapItem.ItemClick += new ItemClickEventHandler(this.RunExport);
			this.stopItem.Caption = ResourceStringTable.GetString(11475);
			this.stopItem.Id = 165;
			this.stopItem.Name = ResourceStringTable.GetString(11494);
			this.stopItem.Tag = 6;
			this.stopItem.ItemClick += new ItemClickEventHandler(this.RunExport);
			this.importRouteItem.Caption = ResourceStringTable.GetString(11496);
			this.importRouteItem.Id = 151;
			this.importRouteItem.Name = ResourceStringTable.GetString(11519);
			this.importRouteItem.Tag = 7;
			this.importRouteItem.ItemClick += new ItemClickEventHandler(this.RunExport);
			this.zoomToFitItem.Caption = ResourceStringTable.GetString(11265);
			this.zoomToFitItem.Id = 152;
			this.zoomToFitItem.Name = ResourceStringTable.GetString(11284);
			this.zoomToFitItem.Tag = 8;
			this.zoomToFitItem.ItemClick += new ItemClickEventHandler(this.RunExport);
			this.stepForwardItem.Caption = ResourceStringTable.GetString(11294);
			this.stepForwardItem.Id = 166;
			this.stepForwardItem.Name = ResourceStringTable.GetString(11309);
			this.stepForwardItem.Tag = 9;
			this.stepForwardItem.ItemClick += new ItemClickEventHandler(this.RunExport);
			this.zoomToCarItem.Caption = ResourceStringTable.GetString(11319);
			this.zoomToCarItem.Id = 153;
			this.zoomToCarItem.Name = ResourceStringTable.GetString(11322);
			this.zoomToCarItem.Tag = 10;
			this.zoomToCarItem.ItemClick += new ItemClickEventHandler(this.RunExport);
			this.centerMapItem.Caption = ResourceStringTable.GetString(11340);
			this.centerMapItem.Id = 154;
			this.centerMapItem.Name = ResourceStringTable.GetString(11347);
			this.centerMapItem.Tag = 11;
			this.centerMapItem.ItemClick += new ItemClickEventHandler(this.RunExport);
			this.stepBackItem.Caption = ResourceStringTable.GetString(11365);
			this.stepBackItem.Id = 167;
			this.stepBackItem.Name = ResourceStringTable.GetString(11368);
			this.stepBackItem.Tag = 12;
			this.stepBackItem.Visibility = BarItemVisibility.Never;
			this.stepBackItem.ItemClick += new ItemClickEventHandler(this.RunExport);
			this.resetViewItem.Caption = ResourceStringTable.GetString(11378);
			this.resetViewItem.Id = 155;
			this.resetViewItem.Name = ResourceStringTable.GetString(6939);
			this.resetViewItem.Tag = 13;
			this.resetViewItem.ItemClick += new ItemClickEventHandler(this.RunExport);
			this.fullScreenItem.Caption = ResourceStringTable.GetString(6957);
			this.fullScreenItem.Id = 156;
			this.fullScreenItem.Name = ResourceStringTable.GetString(6960);
			this.fullScreenItem.Tag = 14;
			this.fullScreenItem.ItemClick += new ItemClickEventHandler(this.RunExport);
			this.mapSourceSubItem.Caption = ResourceStringTable.GetString(6970);
			this.mapSourceSubItem.Id = 111;
			this.mapSourceSubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(this.showStopMarkersItem),
				new LinkPersistInfo(this.showRouteLabelsItem),
				new LinkPersistInfo(this.showDirectionsItem),
				new LinkPersistInfo(this.showTrafficFlowItem),
				new LinkPersistInfo(this.exportRouteItem, true)
			});
			this.mapSourceSubItem.Name = ResourceStringTable.GetString(6987);
			this.showStopMarkersItem.BindableChecked = true;
			this.showStopMarkersItem.Caption = ResourceStringTable.GetString(7002);
			this.showStopMarkersItem.Checked = true;
			this.showStopMarkersItem.CloseSubMenuOnClick = false;
			this.showStopMarkersItem.GroupIndex = 21;
			this.showStopMarkersItem.Id = 112;
			this.showStopMarkersItem.Name = ResourceStringTable.GetString(7008);
			this.showStopMarkersItem.Tag = 1;
			this.showStopMarkersItem.ItemClick += new ItemClickEventHandler(this.SetIntervalMinutes);
			this.showRouteLabelsItem.Caption = ResourceStringTable.GetString(7024);
			this.showRouteLabelsItem.CloseSubMenuOnClick = false;
			this.showRouteLabelsItem.GroupIndex = 21;
			this.showRouteLabelsItem.Id = 113;
			this.showRouteLabelsItem.Name = ResourceStringTable.GetString(7038);
			this.showRouteLabelsItem.Tag = 2;
			this.showRouteLabelsItem.ItemClick += new ItemClickEventHandler(this.SetIntervalMinutes);
			this.showDirectionsItem.Caption = ResourceStringTable.GetString(9358);
			this.showDirectionsItem.CloseSubMenuOnClick = false;
			this.showDirectionsItem.GroupIndex = 21;
			this.showDirectionsItem.Id = 114;
			this.showDirectionsItem.Name = ResourceStringTable.GetString(9364);
			this.showDirectionsItem.Tag = 5;
			this.showDirectionsItem.ItemClick += new ItemClickEventHandler(this.SetIntervalMinutes);
			this.showTrafficFlowItem.Caption = ResourceStringTable.GetString(9380);
			this.showTrafficFlowItem.CloseSubMenuOnClick = false;
			this.showTrafficFlowItem.GroupIndex = 21;
			this.showTrafficFlowItem.Id = 115;
			this.showTrafficFlowItem.Name = ResourceStringTable.GetString(9389);
			this.showTrafficFlowItem.Tag = 10;
			this.showTrafficFlowItem.ItemClick += new ItemClickEventHandler(this.SetIntervalMinutes);
			this.exportRouteItem.Caption = ResourceStringTable.GetString(9404);
			this.exportRouteItem.Id = 116;
			this.exportRouteItem.Name = ResourceStringTable.GetString(6742);
			this.exportRouteItem.ItemClick += new ItemClickEventHandler(this.ClearSelection);
			this.filterSubItem.Caption = ResourceStringTable.GetString(6758);
			this.filterSubItem.Id = 117;
			this.filterSubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(this.showDepotsItem),
				new LinkPersistInfo(this.showZonesItem),
				new LinkPersistInfo(this.showBorderItem)
			});
			this.filterSubItem.Name = ResourceStringTable.GetString(6760);
			this.showDepotsItem.BindableChecked = true;
			this.showDepotsItem.Caption = ResourceStringTable.GetString(6780);
			this.showDepotsItem.Checked = true;
			this.showDepotsItem.CloseSubMenuOnClick = false;
			this.showDepotsItem.GroupIndex = 22;
			this.showDepotsItem.Id = 118;
			this.showDepotsItem.Name = ResourceStringTable.GetString(7055);
			this.showDepotsItem.Tag = 0;
			this.showDepotsItem.ItemClick += new ItemClickEventHandler(this.ApplyZoomLevel);
			this.showZonesItem.Caption = ResourceStringTable.GetString(7070);
			this.showZonesItem.CloseSubMenuOnClick = false;
			this.showZonesItem.GroupIndex = 22;
			this.showZonesItem.Id = 119;
			this.showZonesItem.Name = ResourceStringTable.GetString(7075);
			this.showZonesItem.Tag = 1;
			this.showZonesItem.ItemClick += new ItemClickEventHandler(this.ApplyZoomLevel);
			this.showBorderItem.Caption = ResourceStringTable.GetString(7094);
			this.showBorderItem.CloseSubMenuOnClick = false;
			this.showBorderItem.GroupIndex = 22;
			this.showBorderItem.Id = 120;
			this.showBorderItem.Name = ResourceStringTable.GetString(7108);
			this.showBorderItem.Tag = 2;
			this.showBorderItem.ItemClick += new ItemClickEventHandler(this.ApplyZoomLevel);
			this.playbackSubItem.Caption = ResourceStringTable.GetString(7124);
			this.playbackSubItem.Id = 161;
			this.playbackSubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(this.playbackEditItem),
				new LinkPersistInfo(BarLinkUserDefines.Width, this.alphaEdit, "", false, true, true, 96)
			});
			this.playbackSubItem.Name = ResourceStringTable.GetString(7128);
			this.playbackEditItem.Caption = ResourceStringTable.GetString(7150);
			this.playbackEditItem.Edit = this.layerCheckedComboBox;
			this.playbackEditItem.Id = 143;
			this.playbackEditItem.Name = ResourceStringTable.GetString(7156);
			this.layerCheckedComboBox.AutoHeight = false;
			this.layerCheckedComboBox.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.layerCheckedComboBox.DisplayMember = ResourceStringTable.GetString(7162);
			this.layerCheckedComboBox.Name = ResourceStringTable.GetString(6920);
			this.layerCheckedComboBox.PopupFormMinSize = new Size(220, 0);
			this.layerCheckedComboBox.PopupSizeable = false;
			this.layerCheckedComboBox.SelectAllItemVisible = false;
			this.layerCheckedComboBox.ValueMember = ResourceStringTable.GetString(9688);
			this.layerCheckedComboBox.EditValueChanged += new EventHandler(this.OnLayerSelectionChanged);
			this.alphaEdit.Caption = ResourceStringTable.GetString(8694);
			this.alphaEdit.Edit = this.playbackTrackBar;
			this.alphaEdit.EditValue = 0;
			this.alphaEdit.Id = 162;
			this.alphaEdit.Name = ResourceStringTable.GetString(9157);
			this.alphaEdit.EditValueChanged += new EventHandler(this.ApplyLayerSelection);
			this.playbackTrackBar.LabelAppearance.Options.UseTextOptions = true;
			this.playbackTrackBar.LabelAppearance.TextOptions.HAlignment = HorzAlignment.Center;
			this.playbackTrackBar.Maximum = 240;
			this.playbackTrackBar.Name = ResourceStringTable.GetString(9183);
			this.playbackTrackBar.TickFrequency = 10;
			this.filterActiveItem.BindableChecked = true;
			this.filterActiveItem.Caption = ResourceStringTable.GetString(9200);
			this.filterActiveItem.Checked = true;
			this.filterActiveItem.CloseSubMenuOnClick = false;
			this.filterActiveItem.Id = 121;
			this.filterActiveItem.Name = ResourceStringTable.GetString(8969);
			this.filterActiveItem.ItemClick += new ItemClickEventHandler(this.SetOptionOne);
			this.filterInvertItem.BindableChecked = true;
			this.filterInvertItem.Caption = ResourceStringTable.GetString(8993);
			this.filterInvertItem.Checked = true;
			this.filterInvertItem.CloseSubMenuOnClick = false;
			this.filterInvertItem.Id = 122;
			this.filterInvertItem.Name = ResourceStringTable.GetString(9012);
			this.filterInvertItem.ItemClick += new ItemClickEventHandler(this.SetOptionTwo);
			this.reloadItem.Caption = ResourceStringTable.GetString(9029);
			this.reloadItem.Id = 125;
			this.reloadItem.Name = ResourceStringTable.GetString(9033);
			this.reloadItem.ItemClick += new ItemClickEventHandler(this.RebuildMap);
			this.exportIndicatorItem.Caption = ResourceStringTable.GetString(9855);
			this.exportIndicatorItem.Edit = this.loadingProgressBar;
			this.exportIndicatorItem.EditValue = ResourceStringTable.GetString(9055);
			this.exportIndicatorItem.Id = 171;
			this.exportIndicatorItem.Name = ResourceStringTable.GetString(9068);
			this.exportIndicatorItem.Visibility = BarItemVisibility.Never;
			this.loadingProgressBar.Name = ResourceStringTable.GetString(9081);
			this.loadingProgressBar.ShowTitle = true;
			this.resetCheckItem.Hint = ResourceStringTable.GetString(11412);
			this.resetCheckItem.Id = 79;
			this.resetCheckItem.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon07;
			this.resetCheckItem.Name = ResourceStringTable.GetString(11441);
			this.resetCheckItem.ItemClick += new ItemClickEventHandler(this.OnResetClick);
			this.geoFenceCheckItem.Hint = ResourceStringTable.GetString(11649);
			this.geoFenceCheckItem.Id = 88;
			this.geoFenceCheckItem.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon34;
			this.geoFenceCheckItem.Name = ResourceStringTable.GetString(11659);
			this.geoFenceCheckItem.ItemClick += new ItemClickEventHandler(this.HandleConvertClick);
			this.downloadCheckItem.Hint = ResourceStringTable.GetString(11687);
			this.downloadCheckItem.Id = 137;
			this.downloadCheckItem.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon18;
			this.downloadCheckItem.Name = ResourceStringTable.GetString(11719);
			this.downloadCheckItem.ItemClick += new ItemClickEventHandler(this.HandleDownloadClick);
			this.showMarkersItem.Hint = ResourceStringTable.GetString(11732);
			this.showMarkersItem.Id = 75;
			this.showMarkersItem.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon46;
			this.showMarkersItem.Name = ResourceStringTable.GetString(11753);
			this.showMarkersItem.ItemClick += new ItemClickEventHandler(this.OnShowMarkersClick);
			this.infoStatus.Border = BorderStyles.NoBorder;
			this.infoStatus.Caption = ResourceStringTable.GetString(6575);
			this.infoStatus.Id = 76;
			this.infoStatus.Name = ResourceStringTable.GetString(11775);
			this.infoStatus.Visibility = BarItemVisibility.Never;
			this.showNamesItem.Hint = ResourceStringTable.GetString(11533);
			this.showNamesItem.Id = 92;
			this.showNamesItem.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon44;
			this.showNamesItem.Name = ResourceStringTable.GetString(11531);
			this.showNamesItem.ItemClick += new ItemClickEventHandler(this.HandleVehicleClick);
			this.editSubItem.Id = 96;
			this.editSubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(this.showNorthArrowItem),
				new LinkPersistInfo(this.showScaleBarItem),
				new LinkPersistInfo(this.showGridLinesItem),
				new LinkPersistInfo(this.showTimeLabelsItem)
			});
			this.editSubItem.Name = ResourceStringTable.GetString(11538);
			this.editSubItem.Visibility = BarItemVisibility.Never;
			this.showNorthArrowItem.BindableChecked = true;
			this.showNorthArrowItem.Caption = ResourceStringTable.GetString(11552);
			this.showNorthArrowItem.Checked = true;
			this.showNorthArrowItem.CloseSubMenuOnClick = false;
			this.showNorthArrowItem.GroupIndex = 15;
			this.showNorthArrowItem.Id = 97;
			this.showNorthArrowItem.Name = ResourceStringTable.GetString(11569);
			this.showNorthArrowItem.Tag = 0;
			this.showNorthArrowItem.ItemClick += new ItemClickEventHandler(this.HandleRouteModeClick);
			this.showScaleBarItem.Caption = ResourceStringTable.GetString(11586);
			this.showScaleBarItem.CloseSubMenuOnClick = false;
			this.showScaleBarItem.GroupIndex = 15;
			this.showScaleBarItem.Id = 98;
			this.showScaleBarItem.Name = ResourceStringTable.GetString(11603);
			this.showScaleBarItem.Tag = 1;
			this.showScaleBarItem.ItemClick += new ItemClickEventHandler(this.HandleRouteModeClick);
			this.showGridLinesItem.Caption = ResourceStringTable.GetString(8453);
			this.showGridLinesItem.CloseSubMenuOnClick = false;
			this.showGridLinesItem.GroupIndex = 15;
			this.showGridLinesItem.Id = 99;
			this.showGridLinesItem.Name = ResourceStringTable.GetString(8468);
			this.showGridLinesItem.Tag = 2;
			this.showGridLinesItem.ItemClick += new ItemClickEventHandler(this.HandleRouteModeClick);
			this.showTimeLabelsItem.Caption = ResourceStringTable.GetString(8483);
			this.showTimeLabelsItem.CloseSubMenuOnClick = false;
			this.showTimeLabelsItem.GroupIndex = 15;
			this.showTimeLabelsItem.Id = 157;
			this.showTimeLabelsItem.Name = ResourceStringTable.GetString(8502);
			this.showTimeLabelsItem.Tag = 3;
			this.showTimeLabelsItem.ItemClick += new ItemClickEventHandler(this.HandleRouteModeClick);
			this.lengthStatus.Border = BorderStyles.NoBorder;
			this.lengthStatus.Id = 93;
			this.lengthStatus.Name = ResourceStringTable.GetString(8513);
			this.lengthStatus.Visibility = BarItemVisibility.Never;
			this.routeEdit.Edit = this.timeRangeProgressBar;
			this.routeEdit.Id = 159;
			this.routeEdit.Name = ResourceStringTable.GetString(8534);
			this.routeEdit.Visibility = BarItemVisibility.Never;
			this.timeRangeProgressBar.Name = ResourceStringTable.GetString(8547);
			this.legendStatus.Border = BorderStyles.NoBorder;
			this.legendStatus.Caption = ResourceStringTable.GetString(8575);
			this.legendStatus.Id = 142;
			this.legendStatus.Name = ResourceStringTable.GetString(8838);
			this.helpSubItem.Id = 126;
			this.helpSubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(this.showWeatherItem),
				new LinkPersistInfo(this.showTollsItem),
				new LinkPersistInfo(this.showParkingItem),
				new LinkPersistInfo(this.showFuelStationsItem)
			});
			this.helpSubItem.Name = ResourceStringTable.GetString(8854);
			this.showWeatherItem.Caption = ResourceStringTable.GetString(8870);
			this.showWeatherItem.CloseSubMenuOnClick = false;
			this.showWeatherItem.Enabled = false;
			this.showWeatherItem.GroupIndex = 125;
			this.showWeatherItem.Id = 127;
			this.showWeatherItem.Name = ResourceStringTable.GetString(8880);
			this.showWeatherItem.Tag = 0;
			this.showWeatherItem.Visibility = BarItemVisibility.Never;
			this.showWeatherItem.ItemClick += new ItemClickEventHandler(this.OnAddressModeClick);
			this.showTollsItem.BindableChecked = true;
			this.showTollsItem.Caption = ResourceStringTable.GetString(8903);
			this.showTollsItem.Checked = true;
			this.showTollsItem.CloseSubMenuOnClick = false;
			this.showTollsItem.GroupIndex = 125;
			this.showTollsItem.Id = 128;
			this.showTollsItem.Name = ResourceStringTable.GetString(10016);
			this.showTollsItem.Tag = 1;
			this.showTollsItem.ItemClick += new ItemClickEventHandler(this.OnAddressModeClick);
			this.showParkingItem.Caption = ResourceStringTable.GetString(10035);
			this.showParkingItem.CloseSubMenuOnClick = false;
			this.showParkingItem.GroupIndex = 125;
			this.showParkingItem.Id = 129;
			this.showParkingItem.Name = ResourceStringTable.GetString(10048);
			this.showParkingItem.Tag = 2;
			this.showParkingItem.ItemClick += new ItemClickEventHandler(this.OnAddressModeClick);
			this.showFuelStationsItem.Caption = ResourceStringTable.GetString(10067);
			this.showFuelStationsItem.CloseSubMenuOnClick = false;
			this.showFuelStationsItem.GroupIndex = 125;
			this.showFuelStationsItem.Id = 130;
			this.showFuelStationsItem.Name = ResourceStringTable.GetString(10087);
			this.showFuelStationsItem.Tag = 3;
			this.showFuelStationsItem.ItemClick += new ItemClickEventHandler(this.OnAddressModeClick);
			this.addressEditItem.AutoFillWidth = true;
			this.addressEditItem.Edit = this.addressComboBox;
			this.addressEditItem.EditWidth = 155;
			this.addressEditItem.Id = 124;
			this.addressEditItem.Name = ResourceStringTable.GetString(10101);
			this.addressComboBox.AutoComplete = false;
			this.addressComboBox.AutoHeight = false;
			this.addressComboBox.Buttons.AddRange(new EditorButton[]
			{
				new EditorButton(ButtonPredefines.Combo)
			});
			this.addressComboBox.Name = ResourceStringTable.GetString(10110);
			this.addressComboBox.QueryCloseUp += new CancelEventHandler(this.OnFormClosing);
			this.addressComboBox.EditValueChanging += new ChangingEventHandler(this.OnMapNameChanging);
			this.addressComboBox.KeyDown += new KeyEventHandler(this.HandleKeyShortcuts);
			this.selectionStatus.Border = BorderStyles.NoBorder;
			this.selectionStatus.Caption = ResourceStringTable.GetString(8322);
			this.selectionStatus.Id = 131;
			this.selectionStatus.Name = ResourceStringTable.GetString(8329);
			this.selectionStatus.Visibility = BarItemVisibility.Never;
			this.mapValueEdit.Edit = this.progressBarEdit;
			this.mapValueEdit.Id = 74;
			this.mapValueEdit.Name = ResourceStringTable.GetString(8350);
			this.mapValueEdit.Visibility = BarItemVisibility.Never;
			this.progressBarEdit.Name = ResourceStringTable.GetString(8365);
			this.onOffSelectionCheck.Alignment = BarItemLinkAlignment.Right;
			this.onOffSelectionCheck.Hint = ResourceStringTable.GetString(8371);
			this.onOffSelectionCheck.Id = 83;
			this.onOffSelectionCheck.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon06;
			this.onOffSelectionCheck.Name = ResourceStringTable.GetString(9410);
			this.onOffSelectionCheck.ItemClick += new ItemClickEventHandler(this.HandleOverlayClick);
			this.displaySubItem.Alignment = BarItemLinkAlignment.Right;
			this.displaySubItem.Id = 84;
			this.displaySubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(this.showSatelliteViewItem),
				new LinkPersistInfo(this.showHybridViewItem),
				new LinkPersistInfo(this.showStreetViewItem)
			});
			this.displaySubItem.Name = ResourceStringTable.GetString(9432);
			this.showSatelliteViewItem.BindableChecked = true;
			this.showSatelliteViewItem.Caption = ResourceStringTable.GetString(9463);
			this.showSatelliteViewItem.Checked = true;
			this.showSatelliteViewItem.CloseSubMenuOnClick = false;
			this.showSatelliteViewItem.Id = 85;
			this.showSatelliteViewItem.Name = ResourceStringTable.GetString(9467);
			this.showSatelliteViewItem.ItemClick += new ItemClickEventHandler(this.HandleMapTypeClick);
			this.showHybridViewItem.BindableChecked = true;
			this.showHybridViewItem.Caption = ResourceStringTable.GetString(9218);
			this.showHybridViewItem.Checked = true;
			this.showHybridViewItem.CloseSubMenuOnClick = false;
			this.showHybridViewItem.Id = 86;
			this.showHybridViewItem.Name = ResourceStringTable.GetString(9238);
			this.showHybridViewItem.ItemClick += new ItemClickEventHandler(this.HandleMapTypeClick);
			this.showStreetViewItem.BindableChecked = true;
			this.showStreetViewItem.Caption = ResourceStringTable.GetString(9241);
			this.showStreetViewItem.Checked = true;
			this.showStreetViewItem.CloseSubMenuOnClick = false;
			this.showStreetViewItem.Id = 87;
			this.showStreetViewItem.Name = ResourceStringTable.GetString(9263);
			this.showStreetViewItem.ItemClick += new ItemClickEventHandler(this.HandleMapTypeClick);
			this.levelOfDetailEdit.Alignment = BarItemLinkAlignment.Right;
			this.levelOfDetailEdit.Caption = ResourceStringTable.GetString(9270);
			this.levelOfDetailEdit.Edit = this.zoomTrackBar;
			this.levelOfDetailEdit.EditWidth = 82;
			this.levelOfDetailEdit.Hint = ResourceStringTable.GetString(9281);
			this.levelOfDetailEdit.Id = 82;
			this.levelOfDetailEdit.Name = ResourceStringTable.GetString(9295);
			this.zoomTrackBar.Middle = 5;
			this.zoomTrackBar.Name = ResourceStringTable.GetString(9319);
			this.zoomTrackBar.EditValueChanging += new ChangingEventHandler(this.HandleZoomChanging);
			this.bottomBar.BarName = ResourceStringTable.GetString(8043);
			this.bottomBar.CanDockStyle = BarCanDockStyle.Bottom;
			this.bottomBar.DockCol = 0;
			this.bottomBar.DockRow = 0;
			this.bottomBar.DockStyle = BarDockStyle.Bottom;
			this.bottomBar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(this.setGridCheck),
				new LinkPersistInfo(this.drawRulerCheck),
				new LinkPersistInfo(this.hideVmPoiCheck),
				new LinkPersistInfo(this.disable3DCheck),
				new LinkPersistInfo(this.viewSubItem),
				new LinkPersistInfo(this.captionButton, true),
				new LinkPersistInfo(this.cmwOptionItem),
				new LinkPersistInfo(this.mapToolsSubItem),
				new LinkPersistInfo(this.routeCheckItem, true),
				new LinkPersistInfo(this.geofenceSubItem),
				new LinkPersistInfo(this.chpEnabledCheck),
				new LinkPersistInfo(this.vehicleCenterCheck, true),
				new LinkPersistInfo(this.colorMultiTrackItem),
				new LinkPersistInfo(this.hideTrackCheck),
				new LinkPersistInfo(this.showTooltipsItem),
				new LinkPersistInfo(this.settingsSubItem),
				new LinkPersistInfo(this.showTrackPointCheck),
				new LinkPersistInfo(this.showDirectionCheck),
				new LinkPersistInfo(this.showTrackStopRadiusItem),
				new LinkPersistInfo(this.autoCenterItem),
				new LinkPersistInfo(this.drawTrackStatusCheck),
				new LinkPersistInfo(this.toolsSubItem),
				new LinkPersistInfo(this.zoomInItem),
				new LinkPersistInfo(this.zoomOutItem),
				new LinkPersistInfo(this.layersSubItem),
				new LinkPersistInfo(this.printItem, true)
			});
			this.bottomBar.OptionsBar.AllowQuickCustomization = false;
			this.bottomBar.OptionsBar.DrawDragBorder = false;
			this.bottomBar.OptionsBar.UseWholeRow = true;
			this.bottomBar.Text = ResourceStringTable.GetString(8043);
			this.setGridCheck.Hint = ResourceStringTable.GetString(8060);
			this.setGridCheck.Id = 5;
			this.setGridCheck.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon28;
			this.setGridCheck.Name = ResourceStringTable.GetString(6300);
			this.setGridCheck.CheckedChanged += new ItemClickEventHandler(this.OnSetGridCheckedChanged);
			this.drawRulerCheck.BindableChecked = true;
			this.drawRulerCheck.Checked = true;
			this.drawRulerCheck.Hint = ResourceStringTable.GetString(6308);
			this.drawRulerCheck.Id = 69;
			this.drawRulerCheck.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon45;
			this.drawRulerCheck.Name = ResourceStringTable.GetString(6306);
			this.drawRulerCheck.CheckedChanged += new ItemClickEventHandler(this.OnDrawRulerCheckedChanged);
			this.hideVmPoiCheck.Hint = ResourceStringTable.GetString(6325);
			this.hideVmPoiCheck.Id = 81;
			this.hideVmPoiCheck.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon29;
			this.hideVmPoiCheck.Name = ResourceStringTable.GetString(6338);
			this.hideVmPoiCheck.ItemClick += new ItemClickEventHandler(this.HandleInvertClick);
			this.disable3DCheck.Hint = ResourceStringTable.GetString(6353);
			this.disable3DCheck.Id = 4;
			this.disable3DCheck.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon35;
			this.disable3DCheck.Name = ResourceStringTable.GetString(6383);
			this.disable3DCheck.ItemClick += new ItemClickEventHandler(this.OnViewItemClick);
			this.viewSubItem.Id = 8;
			this.viewSubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(this.showRoadsItem),
				new LinkPersistInfo(this.showSatelliteItem)
			});
			this.viewSubItem.Name = ResourceStringTable.GetString(6385);
			this.showRoadsItem.BindableChecked = true;
			this.showRoadsItem.Caption = ResourceStringTable.GetString(6145);
			this.showRoadsItem.Checked = true;
			this.showRoadsItem.CloseSubMenuOnClick = false;
			this.showRoadsItem.GroupIndex = 16;
			this.showRoadsItem.Id = 9;
			this.showRoadsItem.Name = ResourceStringTable.GetString(6152);
			this.showRoadsItem.Tag = 1;
			this.showRoadsItem.ItemClick += new ItemClickEventHandler(this.OnLayerItemClick);
			this.showSatelliteItem.Caption = ResourceStringTable.GetString(6162);
			this.showSatelliteItem.CloseSubMenuOnClick = false;
			this.showSatelliteItem.GroupIndex = 16;
			this.showSatelliteItem.Id = 10;
			this.showSatelliteItem.Name = ResourceStringTable.GetString(6182);
			this.showSatelliteItem.Tag = 2;
			this.showSatelliteItem.ItemClick += new ItemClickEventHandler(this.OnLayerItemClick);
			this.captionButton.Hint = ResourceStringTable.GetString(8916);
			this.captionButton.Id = 136;
			this.captionButton.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon21;
			this.captionButton.Name = ResourceStringTable.GetString(8923);
			this.captionButton.ItemClick += new ItemClickEventHandler(this.StopRefreshTimer);
			this.captionButton.ItemPress += new ItemClickEventHandler(this.StartRefreshTimer);
			this.cmwOptionItem.Hint = ResourceStringTable.GetString(8936);
			this.cmwOptionItem.Id = 160;
			this.cmwOptionItem.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon16;
			this.cmwOptionItem.Name = ResourceStringTable.GetString(8705);
			this.cmwOptionItem.ItemClick += new ItemClickEventHandler(this.ToggleCmwOption);
			this.mapToolsSubItem.Id = 132;
			this.mapToolsSubItem.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon05;
			this.mapToolsSubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(this.showGeoPointsItem),
				new LinkPersistInfo(this.showGeoLinesItem),
				new LinkPersistInfo(this.showFilterItem),
				new LinkPersistInfo(this.showGeoAreasItem),
				new LinkPersistInfo(this.labelToggleItem, true)
			});
			this.mapToolsSubItem.Name = ResourceStringTable.GetString(8735);
			this.mapToolsSubItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			this.showGeoPointsItem.BindableChecked = true;
			this.showGeoPointsItem.Caption = ResourceStringTable.GetString(8745);
			this.showGeoPointsItem.Checked = true;
			this.showGeoPointsItem.CloseSubMenuOnClick = false;
			this.showGeoPointsItem.GroupIndex = 126;
			this.showGeoPointsItem.Id = 133;
			this.showGeoPointsItem.Name = ResourceStringTable.GetString(8762);
			this.showGeoPointsItem.Tag = 0;
			this.showGeoPointsItem.ItemClick += new ItemClickEventHandler(this.HandleVehicleModeClick);
			this.showGeoLinesItem.Caption = ResourceStringTable.GetString(8790);
			this.showGeoLinesItem.CloseSubMenuOnClick = false;
			this.showGeoLinesItem.GroupIndex = 126;
			this.showGeoLinesItem.Id = 135;
			this.showGeoLinesItem.Name = ResourceStringTable.GetString(8810);
			this.showGeoLinesItem.Tag = 1;
			this.showGeoLinesItem.ItemClick += new ItemClickEventHandler(this.HandleVehicleModeClick);
			this.showFilterItem.Caption = ResourceStringTable.GetString(9100);
			this.showFilterItem.CloseSubMenuOnClick = false;
			this.showFilterItem.GroupIndex = 126;
			this.showFilterItem.Id = 145;
			this.showFilterItem.Name = ResourceStringTable.GetString(9114);
			this.showFilterItem.Tag = 3;
			this.showFilterItem.ItemClick += new ItemClickEventHandler(this.HandleVehicleModeClick);
			this.showGeoAreasItem.Caption = ResourceStringTable.GetString(9142);
			this.showGeoAreasItem.CloseSubMenuOnClick = false;
			this.showGeoAreasItem.GroupIndex = 126;
			this.showGeoAreasItem.Id = 134;
			this.showGeoAreasItem.Name = ResourceStringTable.GetString(12001);
			this.showGeoAreasItem.Tag = 2;
			this.showGeoAreasItem.ItemClick += new ItemClickEventHandler(this.HandleVehicleModeClick);
			this.labelToggleItem.Caption = ResourceStringTable.GetString(12022);
			this.labelToggleItem.CloseSubMenuOnClick = false;
			this.labelToggleItem.Id = 140;
			this.labelToggleItem.Name = ResourceStringTable.GetString(11788);
			this.labelToggleItem.ItemClick += new ItemClickEventHandler(this.InvokeLabelToggle);
			this.routeCheckItem.BindableChecked = true;
			this.routeCheckItem.Checked = true;
			this.routeCheckItem.Hint = ResourceStringTable.GetString(11802);
			this.routeCheckItem.Id = 28;
			this.routeCheckItem.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon26;
			this.routeCheckItem.Name = ResourceStringTable.GetString(11837);
			this.routeCheckItem.ItemClick += new ItemClickEventHandler(this.HandleSettingClick);
			this.geofenceSubItem.Id = 103;
			this.geofenceSubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(this.drawPolygonItem),
				new LinkPersistInfo(this.showHistoryItem),
				new LinkPersistInfo(this.drawRectangleItem),
				new LinkPersistInfo(this.showSpeedLabelsItem),
				new LinkPersistInfo(this.drawCircleItem)
			});
			this.geofenceSubItem.Name = ResourceStringTable.GetString(11846);
			this.geofenceSubItem.Popup += new EventHandler(this.OnGeofenceMenuPopup);
			this.drawPolygonItem.BindableChecked = true;
			this.drawPolygonItem.Caption = ResourceStringTable.GetString(11858);
			this.drawPolygonItem.Checked = true;
			this.drawPolygonItem.CloseSubMenuOnClick = false;
			this.drawPolygonItem.GroupIndex = 25;
			this.drawPolygonItem.Id = 104;
			this.drawPolygonItem.Name = ResourceStringTable.GetString(11900);
			this.drawPolygonItem.Tag = 0;
			this.drawPolygonItem.ItemClick += new ItemClickEventHandler(this.HandleGeoFenceClick);
			this.showHistoryItem.Caption = ResourceStringTable.GetString(12171);
			this.showHistoryItem.CloseSubMenuOnClick = false;
			this.showHistoryItem.GroupIndex = 25;
			this.showHistoryItem.Id = 141;
			this.showHistoryItem.Name = ResourceStringTable.GetString(12221);
			this.showHistoryItem.Tag = 3;
			this.showHistoryItem.ItemClick += new ItemClickEventHandler(this.HandleGeoFenceClick);
			this.drawRectangleItem.Caption = ResourceStringTable.GetString(12242);
			this.drawRectangleItem.CloseSubMenuOnClick = false;
			this.drawRectangleItem.GroupIndex = 25;
			this.drawRectangleItem.Id = 106;
			this.drawRectangleItem.Name = ResourceStringTable.GetString(12278);
			this.drawRectangleItem.Tag = 2;
			this.drawRectangleItem.ItemClick += new ItemClickEventHandler(this.HandleGeoFenceClick);
			this.showSpeedLabelsItem.Caption = ResourceStringTable.GetString(12053);
			this.showSpeedLabelsItem.CloseSubMenuOnClick = false;
			this.showSpeedLabelsItem.GroupIndex = 25;
			this.showSpeedLabelsItem.Id = 158;
			this.showSpeedLabelsItem.Name = ResourceStringTable.GetString(8403);
			this.showSpeedLabelsItem.Tag = 4;
			this.showSpeedLabelsItem.ItemClick += new ItemClickEventHandler(this.HandleGeoFenceClick);
			this.drawCircleItem.Caption = ResourceStringTable.GetString(8431);
			this.drawCircleItem.CloseSubMenuOnClick = false;
			this.drawCircleItem.GroupIndex = 25;
			this.drawCircleItem.Id = 105;
			this.drawCircleItem.Name = ResourceStringTable.GetString(8427);
			this.drawCircleItem.Tag = 1;
			this.drawCircleItem.ItemClick += new ItemClickEventHandler(this.HandleGeoFenceClick);
			this.chpEnabledCheck.BindableChecked = true;
			this.chpEnabledCheck.Checked = true;
			this.chpEnabledCheck.Hint = ResourceStringTable.GetString(8196);
			this.chpEnabledCheck.Id = 139;
			this.chpEnabledCheck.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon08;
			this.chpEnabledCheck.Name = ResourceStringTable.GetString(8213);
			this.chpEnabledCheck.ItemClick += new ItemClickEventHandler(this.ToggleRtOption);
			this.vehicleCenterCheck.Hint = ResourceStringTable.GetString(8228);
			this.vehicleCenterCheck.Id = 101;
			this.vehicleCenterCheck.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon53;
			this.vehicleCenterCheck.Name = ResourceStringTable.GetString(8269);
			this.vehicleCenterCheck.ItemClick += new ItemClickEventHandler(this.HandleLabelCheckChanged);
			this.colorMultiTrackItem.Enabled = false;
			this.colorMultiTrackItem.Hint = ResourceStringTable.GetString(8282);
			this.colorMultiTrackItem.Id = 169;
			this.colorMultiTrackItem.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon12;
			this.colorMultiTrackItem.Name = ResourceStringTable.GetString(8580);
			this.colorMultiTrackItem.ItemClick += new ItemClickEventHandler(this.ToggleColorMultiTrack);
			this.hideTrackCheck.Hint = ResourceStringTable.GetString(8593);
			this.hideTrackCheck.Id = 30;
			this.hideTrackCheck.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon09;
			this.hideTrackCheck.Name = ResourceStringTable.GetString(8602);
			this.hideTrackCheck.CheckedChanged += new ItemClickEventHandler(this.OnHideTrackCheckedChanged);
			this.showTooltipsItem.Hint = ResourceStringTable.GetString(8617);
			this.showTooltipsItem.Id = 172;
			this.showTooltipsItem.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon51;
			this.showTooltipsItem.Name = ResourceStringTable.GetString(8634);
			this.showTooltipsItem.ItemClick += new ItemClickEventHandler(this.OnShowTooltipsClick);
			this.settingsSubItem.Id = 173;
			this.settingsSubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(BarLinkUserDefines.Width, this.opacityEdit, "", false, true, true, 96)
			});
			this.settingsSubItem.Name = ResourceStringTable.GetString(8668);
			this.opacityEdit.Caption = ResourceStringTable.GetString(8694);
			this.opacityEdit.Edit = this.opacityTrackBar;
			this.opacityEdit.EditValue = 0;
			this.opacityEdit.Id = 174;
			this.opacityEdit.Name = ResourceStringTable.GetString(6611);
			this.opacityEdit.EditValueChanged += new EventHandler(this.OnScaleChanged);
			this.opacityTrackBar.LabelAppearance.Options.UseTextOptions = true;
			this.opacityTrackBar.LabelAppearance.TextOptions.HAlignment = HorzAlignment.Center;
			this.opacityTrackBar.Maximum = 90;
			this.opacityTrackBar.Name = ResourceStringTable.GetString(6645);
			this.opacityTrackBar.TickFrequency = 5;
			this.showTrackPointCheck.Hint = ResourceStringTable.GetString(6414);
			this.showTrackPointCheck.Id = 31;
			this.showTrackPointCheck.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon13;
			this.showTrackPointCheck.Name = ResourceStringTable.GetString(6424);
			this.showTrackPointCheck.CheckedChanged += new ItemClickEventHandler(this.OnShowTrackPointCheckedChanged);
			this.showDirectionCheck.Hint = ResourceStringTable.GetString(6442);
			this.showDirectionCheck.Id = 68;
			this.showDirectionCheck.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon36;
			this.showDirectionCheck.Name = ResourceStringTable.GetString(6465);
			this.showDirectionCheck.CheckedChanged += new ItemClickEventHandler(this.OnShowDirectionCheckedChanged);
			this.showTrackStopRadiusItem.Hint = ResourceStringTable.GetString(6480);
			this.showTrackStopRadiusItem.Id = 168;
			this.showTrackStopRadiusItem.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon50;
			this.showTrackStopRadiusItem.Name = ResourceStringTable.GetString(6499);
			this.showTrackStopRadiusItem.ItemClick += new ItemClickEventHandler(this.ToggleTrackStopRadius);
			this.autoCenterItem.Hint = ResourceStringTable.GetString(6520);
			this.autoCenterItem.Id = 170;
			this.autoCenterItem.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon48;
			this.autoCenterItem.Name = ResourceStringTable.GetString(6796);
			this.autoCenterItem.ItemClick += new ItemClickEventHandler(this.OnDisplayOptionClick);
			this.drawTrackStatusCheck.Hint = ResourceStringTable.GetString(6802);
			this.drawTrackStatusCheck.Id = 34;
			this.drawTrackStatusCheck.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon52;
			this.drawTrackStatusCheck.Name = ResourceStringTable.GetString(6819);
			this.drawTrackStatusCheck.ItemClick += new ItemClickEventHandler(this.OnDrawTrackStatusClick);
			this.toolsSubItem.Id = 35;
			this.toolsSubItem.Name = ResourceStringTable.GetString(6834);
			this.zoomInItem.Alignment = BarItemLinkAlignment.Right;
			this.zoomInItem.Hint = ResourceStringTable.GetString(6863);
			this.zoomInItem.Id = 13;
			this.zoomInItem.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon58;
			this.zoomInItem.Name = ResourceStringTable.GetString(6870);
			this.zoomInItem.ItemClick += new ItemClickEventHandler(this.OnZoomInClick);
			this.zoomInItem.ItemPress += new ItemClickEventHandler(this.OnZoomInPress);
			this.zoomOutItem.Alignment = BarItemLinkAlignment.Right;
			this.zoomOutItem.Hint = ResourceStringTable.GetString(11628);
			this.zoomOutItem.Id = 14;
			this.zoomOutItem.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon57;
			this.zoomOutItem.Name = ResourceStringTable.GetString(11636);
			this.zoomOutItem.ItemClick += new ItemClickEventHandler(this.OnZoomOutClick);
			this.zoomOutItem.ItemPress += new ItemClickEventHandler(this.OnZoomOutPress);
			this.layersSubItem.Alignment = BarItemLinkAlignment.Right;
			this.layersSubItem.Caption = ResourceStringTable.GetString(11640);
			this.layersSubItem.Id = 16;
			this.layersSubItem.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(this.showCarsItem),
				new LinkPersistInfo(this.showRoutesItem),
				new LinkPersistInfo(this.showGeofencesItem),
				new LinkPersistInfo(this.showPoisItem),
				new LinkPersistInfo(this.showTrafficLightsItem),
				new LinkPersistInfo(this.showCamerasItem),
				new LinkPersistInfo(this.showSpeedItem),
				new LinkPersistInfo(this.showAltitudeItem),
				new LinkPersistInfo(this.showFuelItem),
				new LinkPersistInfo(this.showTemperatureItem),
				new LinkPersistInfo(this.showDriverItem, true)
			});
			this.layersSubItem.Name = ResourceStringTable.GetString(11910);
			this.showCarsItem.Caption = ResourceStringTable.GetString(11925);
			this.showCarsItem.CloseSubMenuOnClick = false;
			this.showCarsItem.Enabled = false;
			this.showCarsItem.Id = 17;
			this.showCarsItem.Name = ResourceStringTable.GetString(11933);
			this.showCarsItem.Tag = 0;
			this.showCarsItem.ItemClick += new ItemClickEventHandler(this.OnLayerVisibilityClick);
			this.showRoutesItem.Caption = ResourceStringTable.GetString(11942);
			this.showRoutesItem.CloseSubMenuOnClick = false;
			this.showRoutesItem.Enabled = false;
			this.showRoutesItem.Id = 18;
			this.showRoutesItem.Name = ResourceStringTable.GetString(11950);
			this.showRoutesItem.Tag = 1;
			this.showRoutesItem.ItemClick += new ItemClickEventHandler(this.OnLayerVisibilityClick);
			this.showGeofencesItem.Caption = ResourceStringTable.GetString(11955);
			this.showGeofencesItem.CloseSubMenuOnClick = false;
			this.showGeofencesItem.Enabled = false;
			this.showGeofencesItem.Id = 19;
			this.showGeofencesItem.Name = ResourceStringTable.GetString(11963);
			this.showGeofencesItem.Tag = 2;
			this.showGeofencesItem.ItemClick += new ItemClickEventHandler(this.OnLayerVisibilityClick);
			this.showPoisItem.Caption = ResourceStringTable.GetString(11980);
			this.showPoisItem.CloseSubMenuOnClick = false;
			this.showPoisItem.Enabled = false;
			this.showPoisItem.Id = 20;
			this.showPoisItem.Name = ResourceStringTable.GetString(11988);
			this.showPoisItem.Tag = 3;
			this.showPoisItem.ItemClick += new ItemClickEventHandler(this.OnLayerVisibilityClick);
			this.showTrafficLightsItem.Caption = ResourceStringTable.GetString(11993);
			this.showTrafficLightsItem.CloseSubMenuOnClick = false;
			this.showTrafficLightsItem.Enabled = false;
			this.showTrafficLightsItem.Id = 21;
			this.showTrafficLightsItem.Name = ResourceStringTable.GetString(9591);
			this.showTrafficLightsItem.Tag = 4;
			this.showTrafficLightsItem.ItemClick += new ItemClickEventHandler(this.OnLayerVisibilityClick);
			this.showCamerasItem.Caption = ResourceStringTable.GetString(9592);
			this.showCamerasItem.CloseSubMenuOnClick = false;
			this.showCamerasItem.Enabled = false;
			this.showCamerasItem.Id = 22;
			this.showCamerasItem.Name = ResourceStringTable.GetString(9856);
			this.showCamerasItem.Tag = 5;
			this.showCamerasItem.ItemClick += new ItemClickEventHandler(this.OnLayerVisibilityClick);
			this.showSpeedItem.Caption = ResourceStringTable.GetString(9877);
			this.showSpeedItem.CloseSubMenuOnClick = false;
			this.showSpeedItem.Enabled = false;
			this.showSpeedItem.Id = 23;
			this.showSpeedItem.Name = ResourceStringTable.GetString(9885);
			this.showSpeedItem.Tag = 6;
			this.showSpeedItem.ItemClick += new ItemClickEventHandler(this.OnLayerVisibilityClick);
			this.showAltitudeItem.Caption = ResourceStringTable.GetString(9894);
			this.showAltitudeItem.CloseSubMenuOnClick = false;
			this.showAltitudeItem.Enabled = false;
			this.showAltitudeItem.Id = 24;
			this.showAltitudeItem.Name = ResourceStringTable.GetString(9902);
			this.showAltitudeItem.Tag = 7;
			this.showAltitudeItem.ItemClick += new ItemClickEventHandler(this.OnLayerVisibilityClick);
			this.showFuelItem.Caption = ResourceStringTable.GetString(9907);
			this.showFuelItem.CloseSubMenuOnClick = false;
			this.showFuelItem.Enabled = false;
			this.showFuelItem.Id = 25;
			this.showFuelItem.Name = ResourceStringTable.GetString(9915);
			this.showFuelItem.Tag = 8;
			this.showFuelItem.ItemClick += new ItemClickEventHandler(this.OnLayerVisibilityClick);
			this.showTemperatureItem.Caption = ResourceStringTable.GetString(9932);
			this.showTemperatureItem.CloseSubMenuOnClick = false;
			this.showTemperatureItem.Enabled = false;
			this.showTemperatureItem.Id = 26;
			this.showTemperatureItem.Name = ResourceStringTable.GetString(9943);
			this.showTemperatureItem.Tag = 9;
			this.showTemperatureItem.ItemClick += new ItemClickEventHandler(this.OnLayerVisibilityClick);
			this.showDriverItem.BindableChecked = true;
			this.showDriverItem.Caption = ResourceStringTable.GetString(9944);
			this.showDriverItem.Checked = true;
			this.showDriverItem.CloseSubMenuOnClick = false;
			this.showDriverItem.Id = 27;
			this.showDriverItem.Name = ResourceStringTable.GetString(9965);
			this.showDriverItem.Tag = -1;
			this.showDriverItem.ItemClick += new ItemClickEventHandler(this.OnLayerVisibilityClick);
			this.printItem.Alignment = BarItemLinkAlignment.Right;
			this.printItem.Hint = ResourceStringTable.GetString(6885);
			this.printItem.Id = 33;
			this.printItem.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon24;
			this.printItem.Name = ResourceStringTable.GetString(6889);
			this.printItem.ItemClick += new ItemClickEventHandler(this.OnPrintClick);
			this.infoBar.BarName = ResourceStringTable.GetString(6911);
			this.infoBar.DockCol = 0;
			this.infoBar.DockRow = 1;
			this.infoBar.DockStyle = BarDockStyle.Top;
			this.infoBar.LinksPersistInfo.AddRange(new LinkPersistInfo[]
			{
				new LinkPersistInfo(this.vehicleStatus),
				new LinkPersistInfo(this.mapNameStatus),
				new LinkPersistInfo(this.distanceStatus, true),
				new LinkPersistInfo(this.coordinatesStatus),
				new LinkPersistInfo(this.scaleStatus),
				new LinkPersistInfo(this.zoomStatus),
				new LinkPersistInfo(this.timeStatus),
				new LinkPersistInfo(this.speedStatus, true),
				new LinkPersistInfo(this.addressStatus),
				new LinkPersistInfo(this.cursorStatus, true),
				new LinkPersistInfo(this.pointStatus),
				new LinkPersistInfo(this.fuelStatus, true),
				new LinkPersistInfo(this.altitudeStatus),
				new LinkPersistInfo(this.mapListItem, true)
			});
			this.infoBar.OptionsBar.AllowQuickCustomization = false;
			this.infoBar.OptionsBar.DrawDragBorder = false;
			this.infoBar.OptionsBar.UseWholeRow = true;
			this.infoBar.Text = ResourceStringTable.GetString(6911);
			this.infoBar.Visible = false;
			this.vehicleStatus.Border = BorderStyles.NoBorder;
			this.vehicleStatus.Caption = ResourceStringTable.GetString(6662);
			this.vehicleStatus.Id = 64;
			this.vehicleStatus.Name = ResourceStringTable.GetString(6668);
			this.mapNameStatus.Border = BorderStyles.NoBorder;
			this.mapNameStatus.Id = 65;
			this.mapNameStatus.Name = ResourceStringTable.GetString(6684);
			this.distanceStatus.Border = BorderStyles.NoBorder;
			this.distanceStatus.Caption = ResourceStringTable.GetString(6689);
			this.distanceStatus.Id = 61;
			this.distanceStatus.Name = ResourceStringTable.GetString(6696);
			this.coordinatesStatus.Border = BorderStyles.NoBorder;
			this.coordinatesStatus.Caption = ResourceStringTable.GetString(6184);
			this.coordinatesStatus.Id = 54;
			this.coordinatesStatus.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon54;
			this.coordinatesStatus.ImageOptions.SvgImageSize = new Size(13, 13);
			this.coordinatesStatus.Name = ResourceStringTable.GetString(6714);
			this.coordinatesStatus.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			this.scaleStatus.Border = BorderStyles.NoBorder;
			this.scaleStatus.Caption = ResourceStringTable.GetString(6184);
			this.scaleStatus.Id = 56;
			this.scaleStatus.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon19;
			this.scaleStatus.ImageOptions.SvgImageSize = new Size(13, 13);
			this.scaleStatus.Name = ResourceStringTable.GetString(6732);
			this.scaleStatus.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			this.zoomStatus.Border = BorderStyles.NoBorder;
			this.zoomStatus.Caption = ResourceStringTable.GetString(6184);
			this.zoomStatus.Id = 57;
			this.zoomStatus.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon47;
			this.zoomStatus.ImageOptions.SvgImageSize = new Size(13, 13);
			this.zoomStatus.Name = ResourceStringTable.GetString(6196);
			this.zoomStatus.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			this.timeStatus.Border = BorderStyles.NoBorder;
			this.timeStatus.Caption = ResourceStringTable.GetString(6184);
			this.timeStatus.Id = 58;
			this.timeStatus.ImageOptions.SvgImage = JallaDex.UI.Properties.Resources.SvgIcon37;
			this.timeStatus.ImageOptions.SvgImageSize = new Size(13, 13);
			this.timeStatus.Name = ResourceStringTable.GetString(6206);
			this.timeStatus.PaintStyle = BarItemPaintStyle.CaptionGlyph;
			this.speedStatus.Border = BorderStyles.NoBorder;
			this.speedStatus.Caption = ResourceStringTable.GetString(6208);
			this.speedStatus.Id = 60;
			this.speedStatus.Name = ResourceStringTable.GetString(6228);
			this.addressStatus.Border = BorderStyles.NoBorder;
			this.addressStatus.Id = 59;
			this.addressStatus.Name = ResourceStringTable.GetString(6234);
			this.cursorStatus.Border = BorderStyles.NoBorder;
			this.cursorStatus.Caption = ResourceStringTable.GetString(6261);
			this.cursorStatus.Id = 90;
			this.cursorStatus.Name = ResourceStringTable.GetString(6258);
			this.pointStatus.Border = BorderStyles.NoBorder;
			this.pointStatus.Id = 91;
			this.pointStatus.Name = ResourceStringTable.GetString(6528);
			this.fuelStatus.Border = BorderStyles.NoBorder;
			this.fuelStatus.Caption = ResourceStringTable.GetString(6539);
			this.fuelStatus.Id = 62;
			this.fuelStatus.Name = ResourceStringTable.GetString(6556);
			this.altitudeStatus.Border = BorderStyles.NoBorder;
			this.altitudeStatus.Caption = ResourceStringTable.GetString(6575);
			this.altitudeStatus.Id = 63;
			this.altitudeStatus.Name = ResourceStringTable.GetString(6569);
			this.mapListItem.Caption = ResourceStringTable.GetString(6589);
			this.mapListItem.Id = 80;
			this.mapListItem.Name = ResourceStringTable.GetString(6595);
			this.mapListItem.Visibility = BarItemVisibility.Never;
			this.topDockControl.CausesValidation = false;
			this.topDockControl.Dock = DockStyle.Top;
			this.topDockControl.Location = new Point(0, 0);
			this.topDockControl.Manager = this.barManager;
			this.topDockControl.Size = new Size(1011, 60);
			this.bottomDockControl.CausesValidation = false;
			this.bottomDockControl.Dock = DockStyle.Bottom;
			this.bottomDockControl.Location = new Point(0, 327);
			this.bottomDockControl.Manager = this.barManager;
			this.bottomDockControl.Size = new Size(1011, 31);
			this.leftDockControl.CausesValidation = false;
			this.leftDockControl.Dock = DockStyle.Left;
			this.leftDockControl.Location = new Point(0, 60);
			this.leftDockControl.Manager = this.barManager;
			this.leftDockControl.Size = new Size(0, 267);
			this.rightDockControl.CausesValidation = false;
			this.rightDockControl.Dock = DockStyle.Right;
			this.rightDockControl.Location = new Point(1011, 60);
			this.rightDockControl.Manager = this.barManager;
			this.rightDockControl.Size = new Size(0, 267);
			this.showMeasureItem.Caption = ResourceStringTable.GetString(9476);
			this.showMeasureItem.Id = 100;
			this.showMeasureItem.Name = ResourceStringTable.GetString(9495);
			this.toolTipController.ToolTipLocation = ToolTipLocation.Default;
			this.mapViewer.Dock = DockStyle.Fill;
			this.mapViewer.Location = new Point(0, 60);
			this.mapViewer.Name = ResourceStringTable.GetString(9505);
			this.mapViewer.Size = new Size(1011, 267);
			this.mapViewer.TabIndex = 0;
			this.refreshTimer.Interval = 2000;
			this.refreshTimer.Tick += new EventHandler(this.OnRefreshTimerTick);
			this.progressTimer.Interval = 1000;
			this.progressTimer.Tick += new EventHandler(this.OnProgressTimerTick);
			this.saveDialog.DefaultExt = ResourceStringTable.GetString(9521);
			// The filter is a hidden string, whose placeholder (no '|') the dialog refuses: the dialog has no filter.
			// this.saveDialog.Filter = ResourceStringTable.GetString(9535);
			this.infoFlyoutPanel.Controls.Add(this.infoFlyoutControl);
			this.infoFlyoutPanel.Location = new Point(54, 125);
			this.infoFlyoutPanel.Name = ResourceStringTable.GetString(9550);
			this.infoFlyoutPanel.OptionsBeakPanel.BeakLocation = BeakPanelBeakLocation.Left;
			this.infoFlyoutPanel.OptionsBeakPanel.Opacity = 0.9;
			this.infoFlyoutPanel.OwnerControl = this;
			this.infoFlyoutPanel.Size = new Size(474, 38);
			this.infoFlyoutPanel.TabIndex = 5;
			this.infoFlyoutControl.BorderStyle = BorderStyles.NoBorder;
			this.infoFlyoutControl.Controls.Add(this.infoLabel);
			this.infoFlyoutControl.Dock = DockStyle.Fill;
			this.infoFlyoutControl.FlyoutPanel = this.infoFlyoutPanel;
			this.infoFlyoutControl.Location = new Point(0, 0);
			this.infoFlyoutControl.Name = ResourceStringTable.GetString(9566);
			this.infoFlyoutControl.Size = new Size(474, 38);
			this.infoFlyoutControl.TabIndex = 0;
			this.infoLabel.Appearance.Options.UseTextOptions = true;
			this.infoLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
			this.infoLabel.Appearance.TextOptions.VAlignment = VertAlignment.Center;
			this.infoLabel.AutoSizeMode = LabelAutoSizeMode.None;
			this.infoLabel.Location = new Point(3, 12);
			this.infoLabel.Name = ResourceStringTable.GetString(12056);
			this.infoLabel.Size = new Size(468, 13);
			this.infoLabel.TabIndex = 0;
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.infoFlyoutPanel);
			this.Controls.Add(this.mapViewer);
			this.Controls.Add(this.leftDockControl);
			this.Controls.Add(this.rightDockControl);
			this.Controls.Add(this.bottomDockControl);
			this.Controls.Add(this.topDockControl);
			this.Name = ResourceStringTable.GetString(12074);
			this.ShowInFullScreen = true;
			this.Size = new Size(1011, 358);
			this.Text = ResourceStringTable.GetString(12095);
			this.SetControlSettings += new ControlSettingsEventHandler(this.ApplySettings2);
			this.GetControlSettings += new ControlSettingsEventHandler(this.ApplySettings);
			((ISupportInitialize)(this.bs)).EndInit();
			((ISupportInitialize)(this.barManager)).EndInit();
			((ISupportInitialize)(this.mapFileLookUp)).EndInit();
			((ISupportInitialize)(this.layerCheckedComboBox)).EndInit();
			((ISupportInitialize)(this.playbackTrackBar)).EndInit();
			((ISupportInitialize)(this.loadingProgressBar)).EndInit();
			((ISupportInitialize)(this.timeRangeProgressBar)).EndInit();
			((ISupportInitialize)(this.addressComboBox)).EndInit();
			((ISupportInitialize)(this.progressBarEdit)).EndInit();
			((ISupportInitialize)(this.zoomTrackBar)).EndInit();
			((ISupportInitialize)(this.opacityTrackBar)).EndInit();
			((ISupportInitialize)(this.infoFlyoutPanel)).EndInit();
			this.infoFlyoutPanel.ResumeLayout(false);
			((ISupportInitialize)(this.infoFlyoutControl)).EndInit();
			this.infoFlyoutControl.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
