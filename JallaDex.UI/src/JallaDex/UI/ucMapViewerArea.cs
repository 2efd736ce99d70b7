/*
 * A Windows Forms control that draws a map and routes mouse input to a fixed stack of map layers.
 * The constructor creates the viewport, overview map, tile loader and raster layer at the
 * control's current size, wires callbacks on the layer objects, and fixes the order of
 * `mapLayers`. Each mouse handler offers the event to `MapViewport` first. It then walks
 * `mapLayers` from the last entry to the first, stopping at a layer that handles the event or at
 * an active layer. The wheel handler sets `isPanning`, and the next paint reads and clears it to
 * choose `cursorState`.
 */
#region Import directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using AGInterfaces;
using AGInterfaces.UI;
using JallaDex.UI.Properties;

using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraWaitForm;

using GeoClasses;

using InternetMaps;
#endregion

namespace JallaDex.UI
{
    public partial class ucMapViewerArea : UserControl
    {
        /// <summary>
        /// Background erasing is skipped so WinForms does not fill the control before each paint;
        /// `PaintMap` is expected to cover the clip area itself, and restoring the base call would
        /// let the background flash between paints.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e){ }

        #region Constructors

        /// <summary>
        /// `InitializeComponent` must run first, because the later steps use designer-created
        /// components such as `BarManagerMain`, the popup menus and the timers, and read `Width`
        /// and `Height` after the designer has sized the control.
        /// </summary>
        public ucMapViewerArea()
        {
            InitializeComponent();

            // Wheel input goes to `HandleMouseWheel`, where the viewport gets the first chance to
            // react before any layer sees the event.
            this.MouseWheel += new MouseEventHandler(this.HandleMouseWheel);

            defaultToolTipController.AutoPopDelay = 0;

            // Builds a tooltip show-arguments object with empty title and text, placed at the
            // bottom right, Windows 7 style and a small icon, and keeps it in `toolTipShowArgs`
            // instead of building it at display time.
            ToolTipControllerShowEventArgs show = new ToolTipControllerShowEventArgs(
                this,
                this,
                string.Empty,
                string.Empty,
                ToolTipLocation.BottomRight,
                true,
                true,
                10,
                ToolTipStyle.Windows7,
                ToolTipIconType.WindLogo,
                ToolTipIconSize.Small,
                (object) null,
                -1,
                (AppearanceObject) null,
                (AppearanceObject) null);
            this.toolTipShowArgs = show;

            // The viewport, overview map, tile loader and raster layer are all created with the
            // same `Width` and `Height`, so they start with matching pixel sizes.
            MapViewport = new MapViewport(Width, Height);
            OverviewMap = new VectorMapControl(Width, Height);

            MapPainter = new MapTileLoader(Width, Height);
            // The tile loader reports through two delegates: object information goes to
            // `ShowSelectObjectMessage`, and results go to `UpdateCopyButton`.
            MapPainter.MapInfoHandler = ShowSelectObjectMessage;
            MapPainter.MapResultHandler = UpdateCopyButton;

            rasterLayer = new RasterMapLayer(Width, Height);

            // The tile loader's redraw callback is set only after `rasterLayer` exists.
            MapPainter.Renderer = RedrawMap;

            // The callbacks on `chpView` are assigned before `AttachMenu`, so they are already in
            // place when the layer gets `MapPopupMenu` and the bar manager.
            chpView.Features = OnChpViewChanged;
            chpView.Renderer = UpdateBarItemStates;
            chpView.Layer = ApplyCursor;
            chpView.BusyChanged = SetConvertButtons;
            chpView.DefaultStyle = ShowConstructionError;
            chpView.AttachMenu(MapPopupMenu, this, BarManagerMain);

            // `mapSettings` is wired the same way as `chpView`, but it attaches to
            // `LayerPopupMenu` instead of the map popup.
            mapSettings.Features = OnMapSettingsChanged;
            mapSettings.Renderer = UpdateMenuItems;
            mapSettings.AttachMenu(LayerPopupMenu, this, BarManagerMain);

            mapSettings.TextRequested = OnMapSettingsTextChanged;

            // Array order sets input priority. The mouse handlers loop from the highest index
            // down, so `frameSettings` sees each event first and `chpView` sees it last.
            // Reordering this array changes which layer wins a click or wheel turn.
            mapLayers = new global::ShellHost[]
            {
                chpView,
                SelectionState,
                mapSettings,
                Context,
                frameSettings
            };

            overlayImage = Resources.BitmapIcon59;
        }

        #endregion

        #region Commands

        /// <summary>
        /// Localized captions and messages, each read from the resource string table by numeric id
        /// when the control is constructed. They are public fields marked `[Translatable]` rather
        /// than constants.
        /// </summary>
        [Translatable]
        public string strCheckingGeofenceTitle = ResourceStringTable.GetString(12091);
        [Translatable]
        public string strCheckingGeofenceNoError = ResourceStringTable.GetString(12117);
        [Translatable]
        public string titleMapSelectObject = ResourceStringTable.GetString(12124);
        [Translatable]
        public string titleKiloMeter = ResourceStringTable.GetString(12143);
        [Translatable]
        public string titleMeter = ResourceStringTable.GetString(12136);
        [Translatable]
        public string titleCentiMeter = ResourceStringTable.GetString(12138);
        [Translatable]
        public string titleMapLevel = ResourceStringTable.GetString(12151);
        [Translatable]
        public string titleToolTipAddress = ResourceStringTable.GetString(12157);
        [Translatable]
        public string titleConvertLine = ResourceStringTable.GetString(10373);
        [Translatable]
        public string titleAbortLine = ResourceStringTable.GetString(10381);
        [Translatable]
        public string strSpanTypeNoTrip = ResourceStringTable.GetString(10379);
        [Translatable]
        public string strSpanTypeBlind = ResourceStringTable.GetString(10387);
        [Translatable]
        public string strSpanTypePark = ResourceStringTable.GetString(10393);
        [Translatable]
        public string titleToolTipChp = ResourceStringTable.GetString(10404);
        [Translatable]
        public string titleToolTipPhoto = ResourceStringTable.GetString(10414);
        [Translatable]
        public string titleToolTipCamera = ResourceStringTable.GetString(10423);
        [Translatable]
        public string titleToolTipDate = ResourceStringTable.GetString(10431);
        [Translatable]
        public string titleToolTipTrack = ResourceStringTable.GetString(10437);
        [Translatable]
        public string titleToolTipDist = ResourceStringTable.GetString(10440);
        [Translatable]
        public string titleToolTipSegment = ResourceStringTable.GetString(10450);
        [Translatable]
        public string incorrectFormat = ResourceStringTable.GetString(10485);
        /// <summary>
        /// Three localized texts read from the resource table in the order listed.
        /// </summary>
        [Translatable]
        public string[] drawNameNullText = new string[]
        {
            ResourceStringTable.GetString(10244),
            ResourceStringTable.GetString(10252),
            ResourceStringTable.GetString(10251),
        };
        /// <summary>
        /// Entry 0 is deliberately empty, so index 0 yields no text, while indices 1 to 3 map to
        /// the three localized names.
        /// </summary>
        [Translatable]
        public string[] arr_columnNameAdd = new string[]
        {
            string.Empty,
            ResourceStringTable.GetString(10256),
            ResourceStringTable.GetString(10271),
            ResourceStringTable.GetString(10266),
        };
        [Translatable]
        public string titleStStart = ResourceStringTable.GetString(10273);
        [Translatable]
        public string titleStEnd = ResourceStringTable.GetString(10275);
        [Translatable]
        public string titleStDuration = ResourceStringTable.GetString(10285);
        [Translatable]
        public string titleKiloMeterHour = ResourceStringTable.GetString(10287);
        [Translatable]
        public string titleTo = ResourceStringTable.GetString(10282);
        [Translatable]
        public string titleAfter = ResourceStringTable.GetString(10291);
        [Translatable]
        public string titleErrorConstructionPolygon = ResourceStringTable.GetString(10297);
        [Translatable]
        public string titleErrorWidthPen = ResourceStringTable.GetString(10337);
        [Translatable]
        public string titleErrorPointsLine = ResourceStringTable.GetString(10645);
        [Translatable]
        public string titleError = ResourceStringTable.GetString(10677);
        [Translatable]
        public string titleRoute = ResourceStringTable.GetString(10675);
        [Translatable]
        public string titleNoData = ResourceStringTable.GetString(10681);
        [Translatable]
        public string titleCopyObjectDetails = ResourceStringTable.GetString(10689);
        [Translatable]
        public string titleCopyObjectDetailsLoading = ResourceStringTable.GetString(10717);
        [Translatable]
        public string titleCopyObjectDetailsNotSupported = ResourceStringTable.GetString(10748);
        [Translatable]
        public string titleErrorAutoSelectMaps = ResourceStringTable.GetString(10520);

        #endregion

        #region Private constants

        /// <summary>
        /// Pattern with a day without a leading zero, two-digit month and year, a literal " - "
        /// separator, and 24-hour time with seconds.
        /// </summary>
        private const string DateTimeFormat = "d.MM.yy - HH:mm:ss";

        /// <summary>
        /// Literal token inside a text that is meant to be replaced by a number.
        /// </summary>
        private const string CountPlaceholder = "[count]";
        private const string SpaceText = " ";
        private const string SeparatorText = ": ";
        private const string ZeroText = "0";
        private const float LineWidth = 2;

        #endregion

        #region Private fields

        private InteractionStateData InteractionState = new InteractionStateData();

        private bool isSelecting;

        private Point lastMouseDownPoint = Point.Empty;

        /// <summary>
        /// 16 * 4 gives a square thumbnail of 64 by 64 pixels.
        /// </summary>
        private const int ThumbnailWidth = 16 * 4;

        private const int ThumbnailHeight = 16 * 4;

        private Color backColor = Color.Black;

        private BitmapDeviceRenderer canvasPainter = new BitmapDeviceRenderer();

        private DateTime lastRefreshTime = DateTime.Now;

        private bool isInitialized = false;
        private ToolTipController mapToolTipController;
        private ToolTipController defaultToolTipController = new ToolTipController();
        private SuperToolTip hoverToolTip = new SuperToolTip();
        private ToolTipControllerShowEventArgs toolTipShowArgs;
        private SuperToolTipSetupArgs toolTipSetupArgs = new SuperToolTipSetupArgs();
        /// <summary>
        /// Set by the paint handler: 100 for the first paint after a wheel step, 0 for every other
        /// paint.
        /// </summary>
        private int cursorState = 0;
        private const int MaxRecentItems = 100;

        private ProgressWorker mapDrawer;

        /// <summary>
        /// One-shot flag. `HandleMouseWheel` sets it, and the next call of the paint handler reads
        /// it and clears it.
        /// </summary>
        private bool isPanning;

        private bool isImageCached;

        private bool isBufferCurrent;

        /// <summary>
        /// Starts as a 1 by 1 bitmap instead of null, so the field holds a valid `Bitmap` before
        /// any real image is produced.
        /// </summary>
        private Bitmap cachedBitmap = new Bitmap(width: 1, height: 1);

        private Bitmap baseBitmap = new Bitmap(width: 1, height: 1);
        private Bitmap bufferBitmap;
        private Bitmap mapBuffer;
        private Bitmap overlayBitmap;
        private bool isEnabled = true;
        private object cachedState;

        /// <summary>
        /// 18 pairs of values. In each pair the first value is a count divided by 60 and the second
        /// is zero. For example, the pair (30/60, 0) holds 0.5 and 0, and the last pair holds
        /// 10800/60 = 180 and 0.
        /// </summary>
        private double[] ZoomStepsFine = new double[]
        {
            (double) 0 / (double) 60, (double) 0 / (double) 60,
            (double) 1 / (double) 60, (double) 0 / (double) 60,
            (double) 2 / (double) 60, (double) 0 / (double) 60,
            (double) 5 / (double) 60, (double) 0 / (double) 60,
            (double) 10 / (double) 60, (double) 0 / (double) 60,
            (double) 15 / (double) 60, (double) 0 / (double) 60,
            (double) 20 / (double) 60, (double) 0 / (double) 60,
            (double) 30 / (double) 60, (double) 0 / (double) 60,
            (double) 60 / (double) 60, (double) 0 / (double) 60,
            (double) 120 / (double) 60, (double) 0 / (double) 60,
            (double) 300 / (double) 60, (double) 0 / (double) 60,
            (double) 600 / (double) 60, (double) 0 / (double) 60,
            (double) 900 / (double) 60, (double) 0 / (double) 60,
            (double) 1200 / (double) 60, (double) 0 / (double) 60,
            (double) 1800 / (double) 60, (double) 0 / (double) 60,
            (double) 2700 / (double) 60, (double) 0 / (double) 60,
            (double) 3600 / (double) 60, (double) 0 / (double) 60,
            (double) 5400 / (double) 60, (double) 0 / (double) 60,
            (double) 10800 / (double) 60, (double) 0 / (double) 60,
        };

        /// <summary>
        /// Same 18 counts as `ZoomStepsFine`, but each value sits in the second slot of its pair.
        /// For example, the fourth pair is (0, 5/60), and the last is (0, 180).
        /// </summary>
        private double[] ZoomStepsCoarse = new double[]
        {
            (double) 0 / (double) 60, (double) 0 / (double) 60,
            (double) 0 / (double) 60, (double) 1 / (double) 60,
            (double) 0 / (double) 60, (double) 2 / (double) 60,
            (double) 0 / (double) 60, (double) 5 / (double) 60,
            (double) 0 / (double) 60, (double) 10 / (double) 60,
            (double) 0 / (double) 60, (double) 15 / (double) 60,
            (double) 0 / (double) 60, (double) 20 / (double) 60,
            (double) 0 / (double) 60, (double) 30 / (double) 60,
            (double) 0 / (double) 60, (double) 60 / (double) 60,
            (double) 0 / (double) 60, (double) 120 / (double) 60,
            (double) 0 / (double) 60, (double) 300 / (double) 60,
            (double) 0 / (double) 60, (double) 600 / (double) 60,
            (double) 0 / (double) 60, (double) 900 / (double) 60,
            (double) 0 / (double) 60, (double) 1200 / (double) 60,
            (double) 0 / (double) 60, (double) 1800 / (double) 60,
            (double) 0 / (double) 60, (double) 2700 / (double) 60,
            (double) 0 / (double) 60, (double) 3600 / (double) 60,
            (double) 0 / (double) 60, (double) 5400 / (double) 60,
            (double) 0 / (double) 60, (double) 10800 / (double) 60,
        };

        /// <summary>
        /// A 1-2-5 sequence in ascending order, 22 values from 5 to 50,000,000, so each decade
        /// holds three steps (for example 100, 200, 500).
        /// </summary>
        private int[] ScaleValues =
      {
            5,
            10,
            20,
            50,
            100,
            200,
            500,
            1000,
            2000,
            5000,
            10000,
            20000,
            50000,
            100000,
            200000,
            500000,
            1000000,
            2000000,
            5000000,
            10000000,
            20000000,
            50000000
        };

        private bool cursorOverridden = true;

        private bool isFrameChanged = true;

        /// <summary>
        /// 28 * 2 = 56 pixels; `markerRadius` below is exactly half of it, 28.
        /// </summary>
        private int markerSize = 28 * 2;

        private int markerRadius = 14 * 2;

        private IContainer components;
        private Timer hoverTimer;

        private BarManager BarManagerMain;
        private BarDockControl DockTop;
        private BarDockControl DockBottom;
        private BarDockControl DockLeft;
        private BarDockControl DockRight;

        private Timer scrollTimer;
        private BarButtonItem zoomInButton;
        private PopupMenu MapPopupMenu;
        private BarButtonItem panButton;
        private BarButtonItem selectButton;
        private BarButtonItem routeButton;
        private ProgressPanel LoadingPanel;
        private PopupMenu LayerPopupMenu;
        private BarButtonItem layerButton;
        private BarEditItem drawNameItem;
        private RepositoryItemTextEdit opacityTextEdit;
        private BarSubItem viewMenuItem;
        private BarEditItem scaleItem;
        private RepositoryItemTextEdit scaleTextEdit;
        private BarButtonItem gridButton;
        private RepositoryItemZoomTrackBar zoomTrackBar;
        private BarSubItem ObjectMenu;
        private BarButtonItem exportImageButton;
        private BarSubItem printMenuItem;
        private BarButtonItem printPreviewButton;
        private BarButtonItem printButton;
        private BarSubItem measureMenuItem;
        private BarEditItem measureDistanceItem;
        private RepositoryItemSpinEdit measureDistanceSpin;
        private BarButtonItem measureAreaButton;
        private RepositoryItemTextEdit measureTextEdit;
        private BarButtonItem measureClearButton;
        private BarEditItem routeWidthItem;
        private RepositoryItemSpinEdit routeWidthSpin;
        private BarButtonItem rotateLeftButton;
        private BarButtonItem rotateRightButton;
        private BarSubItem tilesMenuItem;
        private BarStaticItem coordinatesStatic;
        private BarEditItem tileSizeItem;
        private RepositoryItemSpinEdit tileSizeSpin;
        private BarEditItem tileOffsetItem;
        private RepositoryItemSpinEdit tileOffsetSpin;
        private BarStaticItem scaleStatic;
        private BarEditItem lineWidthItem;
        private RepositoryItemSpinEdit lineWidthSpin;
        private BarEditItem lineColorItem;
        private RepositoryItemSpinEdit lineColorSpin;
        private BarSubItem toolsMenuItem;
        private BarEditItem zoomItem;
        private RepositoryItemSpinEdit zoomSpin;
        private BarButtonItem fitButton;
        private Timer animationTimer;
        private BarButtonItem centerButton;
        private BarButtonItem resetButton;
        private BarSubItem mapTypeMenuItem;
        private BarEditItem mapTypeItem;
        private RepositoryItemSpinEdit mapTypeSpin;

        private PopupMenu ContextPopupMenu;
        private BarSubItem copyMenuItem;
        private BarButtonItem copyDetailsButton;
        private BarButtonItem copyCoordinatesButton;
        private BarButtonItem copyAddressButton;
        private BarButtonItem copyLinkButton;

        private SaveFileDialog SaveImageDialog;

        private SaveFileDialog SaveDataDialog;

        private BarButtonItem openFileButton;
        private BarButtonItem copyItemButton;
        private BarButtonItem saveButton;
        private BarButtonItem closeButton;
        private FolderBrowserDialog ExportFolderDialog;

        private Timer autoScrollTimer;

        private BarButtonItem helpButton;
        private BarButtonItem aboutButton;
        private BarSubItem settingsMenuItem;
        private BarButtonItem gridSettingsButton;
        private BarButtonItem labelSettingsButton;
        private BarButtonItem colorSettingsButton;
        private BarButtonItem fontSettingsButton;
        private BarEditItem backColorItem;
        private RepositoryItemColorEdit backColorEdit;
        private BarCheckItem showLabelsItem;

        /// <summary>
        /// The layer objects are created at field initialization, so they exist before the
        /// constructor wires their callbacks and places them into `mapLayers`.
        /// </summary>
        internal MapSettings mapSettings = new MapSettings();
        
        internal DistanceMeasureTool frameSettings = new DistanceMeasureTool();
        private global::ShellHost[] mapLayers;

        internal TrackMapLayer SelectionState = new TrackMapLayer();

        internal CarMapLayer Context = new CarMapLayer();
        private BarButtonItem CopyDetailsButton;

        internal bool AutoSelectPending = true;

        /// <summary>
        /// Starts at 255, the largest value for an 8-bit alpha channel.
        /// </summary>
        internal int alphaLevel = 255;

        internal ChatFileExport chpView = new ChatFileExport();

        internal MapViewport MapViewport;
        private MapViewport activeViewport;
        internal RasterMapLayer rasterLayer;
        internal MapTileLoader MapPainter;
        internal VectorMapControl OverviewMap;

        internal bool IsInteractive;

        internal ClassWithGeneralInformationMap generalInfoMap;

        internal int ZoomIndex;

        internal global::ConditionCheck PanTool;

        internal global::GeneralInfoHandler ZoomTool;
        private Stopwatch renderStopwatch;
        internal bool IsReadOnly;
        internal bool isSnapEnabled = true;
        internal float mapScale = 1.0F;
        /// <summary>
        /// Mid grey: all three channels are 128.
        /// </summary>
        internal Color backgroundColor = Color.FromArgb(red: 128, green: 128, blue: 128);

        internal IAutoGRAPHShell Shell;
        internal global::ActionHandler AfterActionHandler;
        internal global::ItemsHandler InfoTool;

        private bool isDirty;

        private GeoClasses.PointDouble centerPoint;
        private double zoomLevel;
        private object[] cachedItems;
        private Image overlayImage;

        #endregion

        internal List<AGMapType> availableMapTypes = new List<AGMapType>();

        #region Event handlers

        /// <summary>
        /// Reading and clearing `isPanning` here makes the flag one-shot. After a wheel step the
        /// first paint gets `cursorState` 100 and the following paints get 0. The clip rectangle is
        /// then passed to the overload that does the drawing.
        /// </summary>
        private void PaintMap(object sender, PaintEventArgs e)
        {
            if (isPanning)
            {
                cursorState = 100;
                isPanning = false;
            }
            else
            {
                cursorState = 0;
            }

            PaintMap(e.ClipRectangle);
        }

        /// <summary>
        /// Timer tick handler. It only invalidates the control, which schedules a repaint through
        /// the paint handler rather than drawing at once.
        /// </summary>
        private void RefreshOnTick(object sender, EventArgs e)
        {
            this.Invalidate();
        }

        /// <summary>
        /// The timer is disabled before anything else, so each start fires this handler once. `Tag`
        /// must hold a boxed `bool`: the unboxing cast throws if it is null or of another type.
        /// Only `true` clears the hint state.
        /// </summary>
        private void UpdateHoverState(object sender, EventArgs e)
        {
            hoverTimer.Enabled = false;

            if ((bool) hoverTimer.Tag)
            {
                ResetHintState();
            }
        }

        /// <summary>
        /// Clears the hint state when the control is no longer focused.
        /// </summary>
        private void HandleFocusLost(object sender, EventArgs e)
        {
            if (!this.Focused)
            {
                ResetHintState();
            }
        }

        /// <summary>
        /// The viewport decides first. If its wheel handler returns false, nothing else happens:
        /// bitmaps stay, no repaint is requested and no layer sees the event.
        /// </summary>
        private void HandleMouseWheel(object sender, MouseEventArgs e)
        {
            if (!MapViewport.OnMouseWheel(sender, e))
            {
                return;
            }

            // After the viewport accepts the wheel step, the existing bitmaps are dropped,
            // `isPanning` is set for the next paint, hints are cleared, and a repaint is queued
            // before the layers are offered the event.
            DisposeBitmaps();
            isPanning = true;
            ResetHintState();
            this.Invalidate();

            // Layers are visited from top to bottom. The loop stops after a layer that handles the
            // event or is active, even if that layer returned false. For example, if `Context`
            // (index 3) is active and `frameSettings` (index 4) ignores the event,
            // `SelectionState` and lower layers never see it.
            for (int i = mapLayers.Length - 1; i > -1; i--)
            {
                global::ShellHost layer = mapLayers[i];

                if (layer.OnMouseWheel(e, MapViewport) || layer.IsActive)
                {
                    break;
                }
            }
        }

        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
            {
                // A middle-button press runs `AfterActionHandler` when one is set; the
                // null-conditional call skips it when the field is null. The press is then still
                // processed like any other button.
                AfterActionHandler?.Invoke();
            }

            // Each press clears `isSelecting` and stops `scrollTimer` before the viewport sees the
            // event.
            isSelecting = false;
            MapViewport.OnMouseDown(sender, e);
            scrollTimer.Enabled = false;

            // When the viewport reports no pending changes, the handler returns here. In that case
            // the left-press point is not recorded and no layer sees the press.
            if (!MapViewport.HasPendingChanges())
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                // The position of a left press is kept so that the mouse-up handler can pass it to
                // `scrollTimer`.
                lastMouseDownPoint = new Point(e.X, e.Y);
            }

            for (int i = mapLayers.Length - 1; i > -1; i--)
            {
                global::ShellHost layer = mapLayers[i];

                // The first layer that handles the press triggers `ApplyLayerAction` and a
                // repaint, and ends the dispatch. A layer that is active but does not handle the
                // press also ends it, without a repaint.
                if (layer.OnMouseDown(e, MapViewport))
                {
                    ApplyLayerAction();
                    this.Invalidate();
                    return;
                }

                if (layer.IsActive)
                {
                    return;
                }
            }
        }

        private void HandleMouseUp(object sender, MouseEventArgs e)
        {
            // Stays true unless an active layer absorbs the release without handling it. In that
            // case the context menu is suppressed.
            bool showContextMenu = true;

            MapViewport.OnMouseUp(sender, e);

            if (MapViewport.HasPendingChanges())
            {
                for (int i = mapLayers.Length - 1; i > -1; i--)
                {
                    global::ShellHost layer = mapLayers[i];

                    // A layer that handles the release returns from the method early. This skips
                    // both the context menu and the `scrollTimer` start below.
                    if (layer.OnMouseUp(e, MapViewport))
                    {
                        ApplyLayerAction();
                        this.Invalidate();
                        return;
                    }

                    if (layer.IsActive)
                    {
                        showContextMenu = false;
                        break;
                    }
                }
            }

            // The context menu opens only for a right-button release that no layer absorbed while
            // `isSelecting` is false. The copy entries are enabled only when `SelectionState`
            // reports more than one point, and the menu opens at the cursor converted to screen
            // coordinates.
            if (showContextMenu && e.Button == MouseButtons.Right && !isSelecting)
            {
                copyItemButton.Enabled = copyMenuItem.Enabled = SelectionState.HasMultiplePoints();
                ContextPopupMenu.ShowPopup(this.PointToScreen(e.Location));
            }

            // After a left press has been recorded, the point goes to `scrollTimer` through its
            // `Tag` and the timer is started. `Point.Empty` is (0, 0), so a press at exactly the
            // control's top-left pixel looks the same as having no recorded press.
            if (lastMouseDownPoint != Point.Empty)
            {
                scrollTimer.Tag = lastMouseDownPoint;
                scrollTimer.Enabled = true;
            }
        }

        #endregion
    }
}
