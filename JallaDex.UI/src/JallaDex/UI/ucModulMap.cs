/*
 * Hosts the map module as a ModuleControl that holds the map viewer area, many toolbar items,
 * translatable captions, and lists of maps and vehicles. The constructor builds the designer
 * controls, gathers related bar items into arrays, and gives the viewer delegates that call back
 * into this class. A map loads on a ProgressWorker: LoadMapInBackground reads load options for the
 * path it receives, and OnMapLoadCompleted stores the result in the shared moduleCommon lists,
 * refreshes the view, and then passes the loaded map to other modules through the shell. Picking a
 * map in the look-up, or clicking a layer or view item, also ends in a view refresh or a repaint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using AGInterfaces;
using AGInterfaces.UI;
using JallaDex.UI.Classes;

using JallaDex;

namespace JallaDex.UI
{
    public partial class ucModulMap: ModuleControl
    {
        #region Поля и константы

        /// <summary>
        /// Название файла с картой, который устанавливается при инсталляции программы
        /// </summary>
        private const string DefaultMapFileName = "AG_Платон Карта-схема дорог федерального значения.agv";

        /// <summary>
        /// Признак того, что в рамках модуля была открыта карта
        /// </summary>
        private bool isMapLoaded;

        #region Управление конвертацией карты
        /// <summary>
        /// Форма для конвертации карты
        /// </summary>
        private ConvertVectorMapForm convertMapForm;
        #endregion

        #region Управление загрузкой карт
        /// <summary>
        /// Форма для Управления загрузкой карт c интернет-сервера
        /// </summary>
        private DownloadMapForm downloadMapForm;

        #endregion

        #region Редактирование ЧП
        /// <summary>
        /// Форма для Редактирования ЧП
        /// </summary>
        private EditChpForm chpEditForm;
        #endregion

        #region Проверка транспорта на нахождение в геозоне
        /// <summary>
        /// Форма для проверки транспорта на геозоны
        /// </summary>
        private CheckGeoFenceForm checkGeoFenceForm;
        #endregion

        // папка для карт
        private const string MapsFolderName = "Maps";

        /// <summary>
        /// Track-related main bar items (hide track, track points, direction, track status, tools),
        /// collected in the constructor so they can be handled as one group.
        /// </summary>
        private DevExpress.XtraBars.BarItem[] mainBarItems;
        /// <summary>
        /// Route and pinned-item limits kept as named constants.
        /// </summary>
        private const int MaxVisibleRoutes = 20;
        private const int MaxPinnedItems = 5;

        /// <summary>
        /// Groups of related check items, each filled in the constructor from the designer fields;
        /// Type3DItems holds the roads and satellite items that OnLayerItemClick and
        /// OnViewItemClick pass to the overview map.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem[] Type3DItems;
        private DevExpress.XtraBars.BarCheckItem[] barCheckItems;
        private DevExpress.XtraBars.BarCheckItem[] MapTypeItems;
        private DevExpress.XtraBars.BarCheckItem[] RasterSourceItems;
        private DevExpress.XtraBars.BarCheckItem[] TimeIntervalItems;
        private DevExpress.XtraBars.BarCheckItem[] AddressModeItems;


        /// <summary>
        /// Shared module state; OnMapLoadCompleted reads LocalListMaps and appends to
        /// arrayVectorMaps or arrayRasterMaps here, so these lists must exist before any background
        /// load finishes.
        /// </summary>
        private setModuleCommon moduleCommon;

        /// <summary>
        /// Last seen list and track counts, kept between updates.
        /// </summary>
        private int lastListCount;
        private int lastTrackCount;
        private System.Windows.Forms.Form mapForm;
        private ViewLookUp lookUpView;
        private bool autoCenter;
        private bool centerOnSelection;
        private bool enableAdjustScaleGeoFence;
        private bool enableAdjustScaleGeoFences;
        private const double MinZoomFactor = 0.4;
        private const double MaxZoomFactor = 0.4;
        /// <summary>
        /// The vehicle and source last handled on the map.
        /// </summary>
        private CarInfoForMap lastCar;
        private SourceInfo lastSource;
        private bool isFixedBounds;
        private bool doNotCenterMultitrackMode;
        /// <summary>
        /// Index-name tables and internet service parameters, visible to other classes in the
        /// assembly.
        /// </summary>
        internal classIndexName[] ClassIndexNames;
        internal InternetServiceMapParam[] internetServiceParams;
        private bool isInitialized;
        /// <summary>
        /// Background worker field; completed map loads are tracked through loadWorkers below.
        /// </summary>
        private ProgressWorker backgroundWorker;
        /// <summary>
        /// More check item groups (route mode, geofence, vehicle mode), filled in the constructor
        /// like the ones above.
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem[] RouteModeItems;
        private DevExpress.XtraBars.BarCheckItem[] GeoFenceItems;
        private DevExpress.XtraBars.BarCheckItem[] VehicleModeItems;
        internal const string DefaultCulture = "ru-RU";
        /// <summary>
        /// Delegate slots other assembly classes can set to receive vehicle selection, geofence
        /// selection, label toggling and map open/close notifications.
        /// </summary>
        internal MapTypeSelector VehicleSelected;
        internal GeoFenceCallback GeoFenceSelected;
        internal CheckChangedHandler OnLabelToggle;
        internal MapDisplayOption MapOpened;
        internal MapDisplayOption MapClosed;
        internal classIndexName[] indexNames;
        internal const bool IsDebugMode = true;
        private bool followCar;
        private bool isAutoRefresh;
        /// <summary>
        /// AGBarCheck instance held by the module.
        /// </summary>
        private AGBarCheck barCheck;

        #region Элементы управления
        /// <summary>
        /// Designer-created container and bar manager; InitializeComponent in the constructor
        /// creates these and every control field in this region.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar mainBar;
        private DevExpress.XtraBars.Bar bottomBar;
        private DevExpress.XtraBars.BarDockControl topDockControl;
        private DevExpress.XtraBars.BarDockControl bottomDockControl;
        private DevExpress.XtraBars.BarDockControl leftDockControl;
        private DevExpress.XtraBars.BarDockControl rightDockControl;
        private DevExpress.XtraBars.BarEditItem fileNameEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit mapFileLookUp;
        /// <summary>
        /// disable3DCheck is forced to the checked state by OnLayerItemClick before the 3D item
        /// group is applied.
        /// </summary>
        internal DevExpress.XtraBars.BarCheckItem disable3DCheck;
        private DevExpress.XtraBars.BarCheckItem setGridCheck;
        internal DevExpress.XtraBars.BarSubItem viewSubItem;
        private DevExpress.XtraBars.BarCheckItem showRoadsItem;
        private DevExpress.XtraBars.BarCheckItem showSatelliteItem;
        private DevExpress.XtraBars.BarButtonItem zoomInItem;
        private DevExpress.XtraBars.BarButtonItem zoomOutItem;
        internal DevExpress.XtraBars.BarSubItem layersSubItem;
        private DevExpress.XtraBars.BarCheckItem showCarsItem;
        private DevExpress.XtraBars.BarCheckItem showRoutesItem;
        private DevExpress.XtraBars.BarCheckItem showGeofencesItem;
        private DevExpress.XtraBars.BarCheckItem showPoisItem;
        private DevExpress.XtraBars.BarCheckItem showTrafficLightsItem;
        private DevExpress.XtraBars.BarCheckItem showCamerasItem;
        private DevExpress.XtraBars.BarCheckItem showSpeedItem;
        private DevExpress.XtraBars.BarCheckItem showAltitudeItem;
        private DevExpress.XtraBars.BarCheckItem showFuelItem;
        private DevExpress.XtraBars.BarCheckItem showTemperatureItem;
        private DevExpress.XtraBars.BarCheckItem showDriverItem;
        private DevExpress.XtraBars.BarCheckItem routeCheckItem;
        private DevExpress.XtraBars.BarCheckItem hideTrackCheck;
        private DevExpress.XtraBars.BarCheckItem showTrackPointCheck;
        private DevExpress.XtraBars.BarButtonItem printItem;
        private DevExpress.XtraBars.BarCheckItem drawTrackStatusCheck;
        private DevExpress.XtraBars.BarSubItem toolsSubItem;
        private System.Windows.Forms.Timer refreshTimer;
        private System.Windows.Forms.Timer progressTimer;
        private DevExpress.XtraBars.Bar infoBar;
        private DevExpress.XtraBars.BarCheckItem infoMapCheck;
        internal DevExpress.XtraBars.BarStaticItem coordinatesStatus;
        internal DevExpress.XtraBars.BarStaticItem scaleStatus;
        internal DevExpress.XtraBars.BarStaticItem zoomStatus;
        internal DevExpress.XtraBars.BarStaticItem timeStatus;
        internal DevExpress.XtraBars.BarStaticItem addressStatus;
        private DevExpress.XtraBars.BarStaticItem speedStatus;
        private DevExpress.XtraBars.BarStaticItem distanceStatus;
        private DevExpress.XtraBars.BarStaticItem fuelStatus;
        private DevExpress.XtraBars.BarStaticItem altitudeStatus;
        private DevExpress.XtraBars.BarStaticItem vehicleStatus;
        internal DevExpress.XtraBars.BarStaticItem mapNameStatus;
        private DevExpress.XtraBars.BarCheckItem showDirectionCheck;
        private DevExpress.XtraBars.BarCheckItem drawRulerCheck;
        private DevExpress.XtraBars.BarEditItem mapValueEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar progressBarEdit;
        /// <summary>
        /// The map viewer area; the constructor hands its painter, settings and tools delegates
        /// into this class, and the load and click handlers refresh or invalidate it.
        /// </summary>
        private ucMapViewerArea mapViewer;
        private DevExpress.XtraBars.BarCheckItem showMarkersItem;
        private DevExpress.XtraBars.BarStaticItem infoStatus;
        private DevExpress.XtraBars.BarCheckItem resetCheckItem;
        private DevExpress.XtraBars.BarListItem mapListItem;
        internal DevExpress.XtraBars.BarCheckItem hideVmPoiCheck;
        private DevExpress.XtraBars.BarEditItem levelOfDetailEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemZoomTrackBar zoomTrackBar;
        private DevExpress.XtraBars.BarCheckItem onOffSelectionCheck;
        private DevExpress.XtraBars.BarSubItem displaySubItem;
        private DevExpress.XtraBars.BarCheckItem showSatelliteViewItem;
        private DevExpress.XtraBars.BarCheckItem showHybridViewItem;
        private DevExpress.XtraBars.BarCheckItem showStreetViewItem;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraBars.BarCheckItem geoFenceCheckItem;
        private DevExpress.XtraBars.BarStaticItem cursorStatus;
        internal DevExpress.XtraBars.BarStaticItem pointStatus;
        private DevExpress.XtraBars.BarCheckItem showNamesItem;
        private DevExpress.XtraBars.BarStaticItem lengthStatus;
        private DevExpress.XtraBars.BarSubItem editSubItem;
        private DevExpress.XtraBars.BarCheckItem showNorthArrowItem;
        private DevExpress.XtraBars.BarCheckItem showScaleBarItem;
        private DevExpress.XtraBars.BarCheckItem showGridLinesItem;
        private DevExpress.XtraBars.BarCheckItem showMeasureItem;
        private DevExpress.XtraBars.BarCheckItem vehicleCenterCheck;
        private DevExpress.XtraBars.BarSubItem geofenceSubItem;
        private DevExpress.XtraBars.BarCheckItem drawPolygonItem;
        private DevExpress.XtraBars.BarCheckItem drawCircleItem;
        private DevExpress.XtraBars.BarCheckItem drawRectangleItem;
        private DevExpress.XtraBars.BarSubItem routeSubItem;
        private DevExpress.XtraBars.BarSubItem exportMenu;
        private DevExpress.XtraBars.BarButtonItem calculateRouteItem;
        private DevExpress.XtraBars.BarButtonItem clearRouteItem;
        private System.Windows.Forms.SaveFileDialog saveDialog;
        private DevExpress.XtraBars.BarCheckItem showStopMarkersItem;
        private DevExpress.XtraBars.BarCheckItem showRouteLabelsItem;
        private DevExpress.XtraBars.BarCheckItem showDirectionsItem;
        private DevExpress.XtraBars.BarCheckItem showTrafficFlowItem;
        private DevExpress.XtraBars.BarButtonItem exportRouteItem;
        internal DevExpress.XtraBars.BarSubItem mapSourceSubItem;
        private DevExpress.XtraBars.BarCheckItem showDepotsItem;
        private DevExpress.XtraBars.BarCheckItem showZonesItem;
        private DevExpress.XtraBars.BarCheckItem showBorderItem;
        internal DevExpress.XtraBars.BarSubItem filterSubItem;
        internal DevExpress.XtraBars.BarCheckItem filterActiveItem;
        internal DevExpress.XtraBars.BarCheckItem filterInvertItem;
        private DevExpress.XtraBars.BarEditItem addressEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox addressComboBox;
        private DevExpress.XtraBars.BarButtonItem reloadItem;
        private DevExpress.XtraBars.BarSubItem helpSubItem;
        private DevExpress.XtraBars.BarCheckItem showWeatherItem;
        private DevExpress.XtraBars.BarCheckItem showTollsItem;
        private DevExpress.XtraBars.BarCheckItem showParkingItem;
        private DevExpress.XtraBars.BarCheckItem showFuelStationsItem;
        private DevExpress.XtraBars.BarStaticItem selectionStatus;
        private DevExpress.XtraBars.BarSubItem mapToolsSubItem;
        private DevExpress.XtraBars.BarCheckItem showGeoPointsItem;
        private DevExpress.XtraBars.BarCheckItem showGeoLinesItem;
        private DevExpress.XtraBars.BarCheckItem showGeoAreasItem;
        private DevExpress.XtraBars.BarButtonItem captionButton;
        private DevExpress.XtraBars.BarCheckItem downloadCheckItem;
        private DevExpress.XtraBars.BarCheckItem chpEnabledCheck;
        private DevExpress.XtraBars.BarCheckItem labelToggleItem;
        private DevExpress.XtraBars.BarCheckItem showHistoryItem;
        private DevExpress.Utils.FlyoutPanel infoFlyoutPanel;
        private DevExpress.Utils.FlyoutPanelControl infoFlyoutControl;
        private DevExpress.XtraEditors.LabelControl infoLabel;
        private DevExpress.XtraBars.BarStaticItem legendStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit layerCheckedComboBox;
        private DevExpress.XtraBars.BarButtonItem exportCsvItem;
        private DevExpress.XtraBars.BarCheckItem showFilterItem;
        private DevExpress.XtraBars.BarSubItem exportSubItem;
        private DevExpress.XtraBars.BarButtonItem exportKmlItem;
        private DevExpress.XtraBars.BarButtonItem exportGpxItem;
        private DevExpress.XtraBars.BarButtonItem exportShapeItem;
        private DevExpress.XtraBars.BarButtonItem importMapItem;
        private DevExpress.XtraBars.BarButtonItem importRouteItem;
        private DevExpress.XtraBars.BarButtonItem zoomToFitItem;
        private DevExpress.XtraBars.BarButtonItem zoomToCarItem;
        private DevExpress.XtraBars.BarButtonItem centerMapItem;
        private DevExpress.XtraBars.BarButtonItem resetViewItem;
        private DevExpress.XtraBars.BarButtonItem fullScreenItem;
        private DevExpress.XtraBars.BarCheckItem showTimeLabelsItem;
        private DevExpress.XtraBars.BarCheckItem showSpeedLabelsItem;
        private DevExpress.XtraBars.BarEditItem routeEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar timeRangeProgressBar;
        private DevExpress.XtraBars.BarCheckItem cmwOptionItem;
        private DevExpress.XtraBars.BarEditItem alphaEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar playbackTrackBar;
        private DevExpress.XtraBars.BarEditItem playbackEditItem;
        internal DevExpress.XtraBars.BarSubItem playbackSubItem;
        private DevExpress.XtraBars.BarButtonItem playItem;
        private DevExpress.XtraBars.BarButtonItem pauseItem;
        private DevExpress.XtraBars.BarButtonItem stopItem;
        private DevExpress.XtraBars.BarButtonItem stepForwardItem;
        private DevExpress.XtraBars.BarButtonItem stepBackItem;
        private DevExpress.XtraBars.BarCheckItem showTrackStopRadiusItem;
        private DevExpress.XtraBars.BarCheckItem colorMultiTrackItem;
        private DevExpress.XtraBars.BarCheckItem autoCenterItem;
        private DevExpress.XtraBars.BarEditItem exportIndicatorItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar loadingProgressBar;
        private DevExpress.XtraBars.BarCheckItem showTooltipsItem;
        private DevExpress.XtraBars.BarSubItem settingsSubItem;
        private DevExpress.XtraBars.BarEditItem opacityEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemTrackBar opacityTrackBar;
        #endregion

        #region Переводимые строки
        /// <summary>
        /// Field initializers run before the constructor body, so these captions are resolved from
        /// ResourceStringTable even when the constructor returns early in design mode.
        /// </summary>
        [Translatable]
        public string[] arrayProjection = new string[] { ResourceStringTable.GetString(7616), ResourceStringTable.GetString(7645), ResourceStringTable.GetString(7662), ResourceStringTable.GetString(7674), ResourceStringTable.GetString(7437) };
        [Translatable]
        public string[] arrayAGMapType = new string[] { ResourceStringTable.GetString(7454), ResourceStringTable.GetString(7462), ResourceStringTable.GetString(7467), ResourceStringTable.GetString(7487), ResourceStringTable.GetString(7492), ResourceStringTable.GetString(7503) };
        [Translatable]
        public string strMilliSeconds = ResourceStringTable.GetString(7508);
        [Translatable]
        public string changesSave = ResourceStringTable.GetString(7505);
        [Translatable]
        public string changesConvertingMap = ResourceStringTable.GetString(7536);
        [Translatable]
        public string changesDownloadMap = ResourceStringTable.GetString(7821);
        /// <summary>
        /// Three captions fetched by numeric resource id and kept together as an array.
        /// </summary>
        [Translatable]
        public string[] statusGraph = new string[] { ResourceStringTable.GetString(7845), ResourceStringTable.GetString(7846), ResourceStringTable.GetString(7851) };
        [Translatable]
        public string strRouteCalculated = ResourceStringTable.GetString(7864);
        [Translatable]
        public string strLoadingAllRoutes = ResourceStringTable.GetString(7883);
        [Translatable]
        public string strSortRoutes = ResourceStringTable.GetString(7908);
        [Translatable]
        public string strNoConnectGeoFenceSelector = ResourceStringTable.GetString(7925);
        [Translatable]
        public string strGeofenceEditingUnavailable = ResourceStringTable.GetString(7701);
        [Translatable]
        public string strGeofenceNotInclude = ResourceStringTable.GetString(7783);
        [Translatable]
        public string strVehicleNotInclude = ResourceStringTable.GetString(8083);
        [Translatable]
        public string strExportIndicator = ResourceStringTable.GetString(8141);
        #endregion

        #region Работа с транспортом на карте

        /// <summary>
        /// Store of visibility settings, created with an argument of 50.
        /// </summary>
        private VisibilitySettingStore visibilityStore = new VisibilitySettingStore(50);

        /// <summary>
        /// Address lookup task; the constructor sets its OnCompleted to ShowAddressSuggestions and
        /// its OnFinished to SetStatusItemVisible.
        /// </summary>
        private AddressGeocodeTask addressSource = new AddressGeocodeTask();

        /// <summary>
        /// Map title caption read from the resource table when the control is constructed.
        /// </summary>
        private string defaultMapTitle = ResourceStringTable.GetString(8138);

        /// <summary>
        /// Информация транспорта для отображения на карте
        /// </summary>
        private List<CarInfoForMap> carInfoList = new List<CarInfoForMap>();

        /// <summary>
        /// Список идентификаторов транспортных средств
        /// </summary>
        private List<int> carIdList = new List<int>();

        /// <summary>
        /// Map file entries; OnMapSelectionChanged does nothing while mapFiles is empty, even if
        /// the look-up has a selection.
        /// </summary>
        private List<MapFileEntry> mapFiles = new List<MapFileEntry>();
        private List<MapFileEntry> dataRowsSecondary = new List<MapFileEntry>();

        private List<object> objectMaps = new List<object>();

        #endregion
        #region Другое
        /// <summary>
        /// Saved positions and sizes of the auxiliary forms; they start at Point.Empty and -1 until
        /// a value is stored.
        /// </summary>
        private Point convertFormLocation = Point.Empty;
        private Point formLocation = Point.Empty;
        private int formWidth = -1;
        private int formHeight = -1;
        private Point downloadFormLocation = Point.Empty;
        private int downloadFormWidth = -1;
        private int downloadFormHeight = -1;
        private int lastDownloadTabIndex = -1;

        /// <summary>
        /// Map load workers still running; OnMapLoadCompleted removes the finishing worker from
        /// this list before doing anything else.
        /// </summary>
        private List<ProgressWorker> loadWorkers = new List<ProgressWorker>();

        /// <summary>
        /// Fifteen MapIndexState entries in five rows of three; in each row the third value goes
        /// 600, 300, 150 and the first two values halve with it, e.g. 7020, 4980 at 600 become
        /// 3510, 2490 at 300 and 1755, 1245 at 150; the second value at 600 in each row equals the
        /// first value at 600 in the row before (7020, 9900, 14040, 19860).
        /// </summary>
        private MapIndexState[] exportTargets =
        {
            new MapIndexState(7020, 4980, 600), new MapIndexState(3510, 2490, 300), new MapIndexState(1755, 1245, 150),
            new MapIndexState(9900, 7020, 600), new MapIndexState(4950, 3510, 300), new MapIndexState(2475, 1755, 150),
            new MapIndexState(14040, 9900, 600), new MapIndexState(7020, 4950, 300), new MapIndexState(3510, 2475, 150),
            new MapIndexState(19860, 14040, 600), new MapIndexState(9930, 7020, 300), new MapIndexState(4965, 3510, 150),
            new MapIndexState(28080, 19860, 600), new MapIndexState(14040, 9930, 300), new MapIndexState(7020, 4965, 150)
        };

        /// <summary>
        /// Converted form name and loaded rows, shared within the assembly.
        /// </summary>
        internal string convertFormName = string.Empty;
        internal List<MapFileEntry> loadedDataRows = new List<MapFileEntry>();
        #endregion

        #endregion

        /// <summary>
        /// Конструктор
        /// </summary>
        public ucModulMap()
        {
            // In design mode, nothing below runs: no designer components, no item arrays, no
            // viewer callbacks.
            if (DesignMode) return;

            // Creates every control field; the item arrays and delegate wiring below read those
            // fields, so this call must come first.
            InitializeComponent();

            // Collects the designer items into the group arrays declared above, so handlers can
            // pass a whole group to one call.
            Type3DItems = new DevExpress.XtraBars.BarCheckItem[] { showRoadsItem, showSatelliteItem };
            barCheckItems = new DevExpress.XtraBars.BarCheckItem[] { showDriverItem, showCarsItem, showRoutesItem, showGeofencesItem, showPoisItem, showTrafficLightsItem, showCamerasItem, showSpeedItem, showAltitudeItem, showFuelItem, showTemperatureItem };
            mainBarItems = new DevExpress.XtraBars.BarItem[] { hideTrackCheck, showTrackPointCheck, showDirectionCheck, drawTrackStatusCheck, toolsSubItem };
            MapTypeItems = new DevExpress.XtraBars.BarCheckItem[] { showSatelliteViewItem, showHybridViewItem, showStreetViewItem };
            RouteModeItems = new DevExpress.XtraBars.BarCheckItem[] { showNorthArrowItem, showScaleBarItem, showGridLinesItem, showTimeLabelsItem };
            GeoFenceItems = new DevExpress.XtraBars.BarCheckItem[] { drawPolygonItem, drawCircleItem, drawRectangleItem, showHistoryItem, showSpeedLabelsItem };
            VehicleModeItems = new DevExpress.XtraBars.BarCheckItem[] { showGeoPointsItem, showGeoLinesItem, showGeoAreasItem, showFilterItem };
            RasterSourceItems = new DevExpress.XtraBars.BarCheckItem[] { showDepotsItem, showZonesItem, showBorderItem };
            TimeIntervalItems = new DevExpress.XtraBars.BarCheckItem[] { showStopMarkersItem, showRouteLabelsItem, showDirectionsItem, showTrafficFlowItem };
            AddressModeItems = new DevExpress.XtraBars.BarCheckItem[] { showWeatherItem, showTollsItem, showParkingItem, showFuelStationsItem };

            // Hands the viewer's painter, settings and tools delegates that call back into this
            // control; from here on, viewer events reach these methods.
            mapViewer.MapPainter.Overlay = new IntBoolHandler(SetSecondaryEditValue);
            mapViewer.MapPainter.Marker = new StringFlagsHandler(UpdateMapListMenu);
            mapViewer.frameSettings.StatusCaptionChanged = new StatusHandler(SetStatusCaption);
            mapViewer.mapSettings.RouteStatusChanged = new ModeValueHandler(UpdateRouteStatus);
            // Address lookup results go to ShowAddressSuggestions, and its finish signal goes to
            // SetStatusItemVisible.
            addressSource.OnCompleted = new FileListHandler(ShowAddressSuggestions);
            addressSource.OnFinished = new EnabledChangedHandler(SetStatusItemVisible);
            mapViewer.PanTool = new ConditionCheck(OpenSelectedMapFile);
            mapViewer.ZoomTool = new GeneralInfoHandler(ApplyGeneralMap);
            mapViewer.AfterActionHandler = new ActionHandler(OnMapAction);
            mapViewer.InfoTool = new ItemsHandler(ShowGeoFenceForm);

            // Each map-type check item carries its AGMapType in Tag (vector, raster, internet), so
            // a handler can read the type from the item it gets.
            showSatelliteViewItem.Tag = AGMapType.Vector;
            showHybridViewItem.Tag = AGMapType.Raster;
            showStreetViewItem.Tag = AGMapType.Internet;
        }

        /// <summary>
        /// Overrides background painting with an empty body and skips the base call, so the control
        /// paints no background of its own.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Runs when the map look-up changes; it takes the selected row from the sender, which is
        /// cast to LookUpEdit, and passes that row to RefreshMapView.
        /// </summary>
        private void OnMapSelectionChanged(object sender, EventArgs e)
        {
            // With no map file entries, the selection is ignored.
            if (mapFiles.Count > 0)
            {
                // GetSelectedDataRow returns the data row behind the selection, cast here to
                // MapFileEntry; it can be null when nothing is picked, which the check below
                // handles.
                MapFileEntry eventNewMapName = (MapFileEntry)(sender as LookUpEdit).GetSelectedDataRow();

                // Если имя не выбрано, завершаем обработку
                if (null == eventNewMapName)
                    return;

                // Only a non-null selection reaches RefreshMapView.
                RefreshMapView(eventNewMapName);
            }
        }

        /// <summary>
        /// Обработчик события завершения загрузки карты в фоне
        /// </summary>
        private void OnMapLoadCompleted(Object sender, RunWorkerCompletedEventArgs e)
        {
            // -1 marks that the map has not yet been found in LocalListMaps.
            int indexObj = -1;                                              // начальный индекс карты
            MapLayerSettings final;                                         // конечный объект парсинга

            // The closure carries this control as Owner and the map's general information into the
            // cross-module call at the end.
            GeoFenceFormClosure closure = new GeoFenceFormClosure();
            closure.Owner = this;

            // The sender is the worker that ran LoadMapInBackground; it is dropped from
            // loadWorkers first so the list only holds loads still running.
            ProgressWorker sendDataResult = sender as ProgressWorker;
            loadWorkers.Remove(sendDataResult);

            // общая информация о карте
            closure.GeneralInformation = sendDataResult.JobContext as ClassWithGeneralInformationMap;

            // индекс карты
            indexObj = moduleCommon.LocalListMaps.IndexOf(closure.GeneralInformation);
            // If the map the worker was started for is not in LocalListMaps (IndexOf gave -1), the
            // result is discarded: nothing is stored, refreshed or sent to other modules.
            if (indexObj == -1)
                return;

            // получаем карту
            closure.GeneralInformation = moduleCommon.LocalListMaps[indexObj];

            // The result is the MapLayerSettings built by LoadMapInBackground from
            // MapViewport.LoadOptions.
            final = e.Result as MapLayerSettings;

            // Если нет ошибки при конвертации, карта добавляется в общий список
            if (!final.IsVisible)
            {
                // Success branch: the map type from the loader goes into the list entry, and a
                // ClassWithPointerMap holding the index, absolute file name and loaded source
                // object is built for the typed arrays.
                closure.GeneralInformation.typeMapFile = final.MapType;
                ClassWithPointerMap infMapNew = new ClassWithPointerMap(indexObj);
                infMapNew.AbsFileName = moduleCommon.LocalListMaps[indexObj].AbsFileName;
                infMapNew.objectMap = final.Source;
                // Load time and message from the loader are copied onto the general information
                // even on success.
                closure.GeneralInformation.timeLoadMap = final.Scale;
                closure.GeneralInformation.strErrorMessage = final.ErrorMessage;
                // Only vector and raster maps are added to a typed array; any other type keeps its
                // list entry but gets no IndexArrayHandle here.
                switch (closure.GeneralInformation.typeMapFile)
                {
                    // IndexArrayHandle is read from Count before Add, so it equals the new entry's
                    // position; e.g. with 3 vector maps already loaded the new one gets handle 3
                    // and sits at arrayVectorMaps[3].
                    case AGMapType.Vector:
                        closure.GeneralInformation.IndexArrayHandle = moduleCommon.arrayVectorMaps.Count;
                        moduleCommon.arrayVectorMaps.Add(infMapNew);
                        break;
                    case AGMapType.Raster:
                        closure.GeneralInformation.IndexArrayHandle = moduleCommon.arrayRasterMaps.Count;
                        moduleCommon.arrayRasterMaps.Add(infMapNew);
                        break;
                }
            }
            else // произошла ошибка
            {
                // Failure branch: the list entry is marked AGMapType.Delete, keeps the loader's
                // error message, and the message is logged through the viewer.
                closure.GeneralInformation.typeMapFile = AGMapType.Delete;
                closure.GeneralInformation.strErrorMessage = final.ErrorMessage;
                mapViewer.LogError(final.ErrorMessage);
            }

            // The view refreshes for both success and failure, so a failed map shows its Delete
            // state.
            RefreshMapView(closure.GeneralInformation);

            // Asks the shell for the module GUIDs that match closure.IsSignalModule.
            Guid[] array = mapViewer.Shell.GetModulesGuidArray(closure.IsSignalModule);

            // ExecuteByAnotherProvider is called once per GUID with closure.LoadSignalMap; an
            // empty GUID array means no other module is notified.
            for (int i = 0; i < array.Length; i++)
            {
                mapViewer.Shell.ExecuteByAnotherProvider(closure.LoadSignalMap, array[i]);
            }
        }

        /// <summary>
        /// Обработчик события загрузки карты в фоне
        /// </summary>
        private void LoadMapInBackground(Object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread; the argument must be the map path string, and
            // MapViewport.LoadOptions does the actual reading.
            MapLayerOptions arguments = MapViewport.LoadOptions(e.Argument as string);
            // Copies the loaded options into a MapLayerSettings, which reaches OnMapLoadCompleted
            // as e.Result.
            e.Result = new MapLayerSettings(arguments.Tag, arguments.Scale, arguments.Caption, arguments.IsVisible, arguments.MapType);
        }

        /// <summary>
        /// Layer item click: the 3D disable option is forced on, then the roads/satellite group is
        /// applied.
        /// </summary>
        private void OnLayerItemClick(object sender, ItemClickEventArgs e)
        {
            // Only clicks that come through an item link are handled.
            if (e.Link != null)
            {
                // PerformClick simulates a click on the unchecked item, which raises its own click
                // handling, so it is only called when the item is not yet checked.
                if (!disable3DCheck.Checked)
                {
                    disable3DCheck.PerformClick();
                }
                // SetCheckedItems returns whether the group was applied; repaint happens only
                // then, and only when the viewport shows a file layer.
                if (mapViewer.OverviewMap.SetCheckedItems(Type3DItems, disable3DCheck))
                {
                    if (mapViewer.MapViewport.IsFileLayer)
                    {
                        mapViewer.Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// Same as OnLayerItemClick except that disable3DCheck is left as the user set it.
        /// </summary>
        private void OnViewItemClick(object sender, ItemClickEventArgs e)
        {
            if (e.Link != null)
            {
                // Both conditions must hold for a repaint: the overview map accepted the group and
                // the viewport is showing a file layer.
                if (mapViewer.OverviewMap.SetCheckedItems(Type3DItems, disable3DCheck) && mapViewer.MapViewport.IsFileLayer)
                {
                    mapViewer.Invalidate();
                }
            }
        }
    }
}
