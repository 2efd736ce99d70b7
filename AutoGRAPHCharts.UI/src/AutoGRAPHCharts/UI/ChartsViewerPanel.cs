/*
 * Plots the parameters checked in a tree list as swift-plot chart series, against either file
 * distance or time, and syncs the selection with other shell modules. LoadViewerState is the main
 * path: it clears the chart, reads the checked names, and builds one series per name through
 * DisplayCharts and AddSeries. It then sets the X axis type and style, and reapplies the start
 * position when the current device changes. Panel state is saved and restored through the
 * SetControlSettings and GetControlSettings events. A popup menu item turns the chart's anchor and
 * hover times into a report time span and pushes it to other modules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace AutoGRAPHCharts.UI {

  public partial class ChartsViewerPanel: AGInterfaces.UI.ModuleControl {

    /// <summary>
    /// Shell service handed to the tree, used for the full-screen toggle, and cast to
    /// IAutoGRAPHShell when reloading or calling other modules.
    /// </summary>
    readonly AGInterfaces.UI.IAutoGRAPHShell sh;
    /// <summary>
    /// Wraps the chart control: series creation, selection, hover time, axis formats and time zone
    /// all go through it.
    /// </summary>
    readonly SwiftPlotChart view;
    /// <summary>
    /// This field and the next one hold the last device and source info.
    /// UpdateAttrsAfterDevOrCntlDepChanges compares them with the viewer's current values to decide
    /// whether to move to the start position.
    /// </summary>
    Guid selectedDeviceGuid;
    AGInterfaces.SourceInfo selectedDSGroupOrDevice;

    /// <summary>
    /// AddSeries clamps ordinate values to this range; for example 2.5e7 becomes 1e6 and -3e6
    /// becomes -1e6.
    /// </summary>
    const double MaxValYAxEntry = 1e+6;
    const double MinValYAxEntry = -1e+6;

    /// <summary>
    /// These strings are translatable; the last three are passed to the view once, on load.
    /// </summary>
    [AGInterfaces.Translatable] public string str_TypeDiscrete = "Discrete";
    [AGInterfaces.Translatable] public string str_TypeLinear = "Linear";
    [AGInterfaces.Translatable] public string str_DateTimeFormat = "dd/MM/yy HH:mm:ss.fff";
    [AGInterfaces.Translatable] public string str_StageDuration = "Stage duration";
    [AGInterfaces.Translatable] public string str_OffsetInStage = "Offset in stage";

    /// <summary>
    /// Because the attribute's error flag is true, calling this constructor from code fails to
    /// compile; it only runs InitializeComponent.
    /// </summary>
    [Obsolete("Use constructor with parameters", true)]
    public ChartsViewerPanel() {
      this.InitializeComponent();
    }

    /// <summary>
    /// Reads the tree's current group; SelectDeviceInModule passes it to other modules.
    /// </summary>
    internal Guid SelectedDeviceId {
      get {
        return this.groupsTree.CurrentGroupId;
      }
    }

    /// <summary>
    /// The display range is reset after the selection update, so the axis shows the new selection.
    /// </summary>
    internal void ApplyStartTime(DateTime dt) {
      this.view.UpdateSelection(dt);
      this.view.ResetXAxDisplayRange();
    }

    internal void ApplyEndTime(DateTime dt) {
      this.view.SetHoverTime(dt);
    }

    /// <summary>
    /// The handler unsubscribes itself so that setup runs only once; in design mode it returns
    /// before doing so.
    /// </summary>
    void InChartsViewerPanel_Load(object sender, EventArgs e) {
      if (this.DesignMode) return;
      this.Load -= this.InChartsViewerPanel_Load;
      this.groupsTree.ShellService = this.sh;
      this.groupsTree.ShowCheckBoxes = true;
      this.chartViewer.LookAndFeel.StyleChanged += this.OnChartStyleChanged;
      this.view.SetLabelFormats(this.str_DateTimeFormat, this.str_StageDuration, this.str_OffsetInStage);
    }

    void OnSetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e) {
      ChartViewerSettings settings = e.SettingsObject as ChartViewerSettings;
      if (settings == null) return;
      // Copies the tree visibility, splitter state, favorites and the two toolbar states into the
      // settings object; any other settings type is ignored.
      settings.arrayVisibilityInfo = this.groupsTree.VisibilityStore.GetVisibilitySettingStore();
      settings.SplitterPosition = this.splitter.SplitterPosition;
      settings.Collapsed = this.splitter.Collapsed;
      settings.Favorites = this.groupsTree.GetSelectedNames();
      settings.EnableFavorites = this.mParamFilter.Checked;
      // DependFDist is true when the time button is down, and OnGetControlSettings reads it back
      // the same way.
      settings.DependFDist = this.mCurvesDependFromTime.Down;
    }

    void OnGetControlSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e) {
      ChartViewerSettings settings = e.SettingsObject as ChartViewerSettings;
      if (settings == null) return;
      this.groupsTree.VisibilityStore.SetVisibilitySettingStore(settings.arrayVisibilityInfo);
      // Values of -1 or less leave the designer default of 300.
      if (settings.SplitterPosition > -1) this.splitter.SplitterPosition = settings.SplitterPosition;
      this.splitter.Collapsed = settings.Collapsed;
      this.groupsTree.SetSelectedNames(settings.Favorites);
      this.mParamFilter.Checked = settings.EnableFavorites;
      // Both buttons share GroupIndex 1, so both are set explicitly to keep exactly one of them
      // down.
      this.mCurvesDependFromFileDist.Down = !settings.DependFDist;
      this.mCurvesDependFromTime.Down = settings.DependFDist;
    }

    void UpdateViewByDependence(string[] freeParams, bool listIsChanged) {
      bool dependFDist = this.mCurvesDependFromFileDist.Down;
      AGInterfaces.AbscissType abscissType = dependFDist ? AGInterfaces.AbscissType.FileDistance : AGInterfaces.AbscissType.Time;
      // A changed list adds series for new names; otherwise the existing series are updated. The
      // chart stays enabled only if at least one series exists.
      if (listIsChanged) this.DisplayCharts(freeParams, abscissType);
      else this.UpdateCharts(freeParams);
      this.view.AttachToSeries();
      this.RefreshDiagramStyle();
      this.chartViewer.Enabled = this.chartViewer.Series.Any();
    }

    /// <summary>
    /// The chart is disabled and cleared first, so an empty check list or a failed build leaves it
    /// empty and disabled. The tree gets the field shell, while the parameter supplies the viewer
    /// provider.
    /// </summary>
    internal void LoadViewerState(AGInterfaces.IAutoGRAPHShell sh) {
      this.chartViewer.Enabled = false;
      this.view.ClearSeries();
      AGInterfaces.AbscissType abscissType = this.mCurvesDependFromFileDist.Down ? AGInterfaces.AbscissType.FileDistance : AGInterfaces.AbscissType.Time;
      this.groupsTree.ShellService = this.sh;
      string[] freeParams = this.groupsTree.GetCheckedNames();
      if (!freeParams.Any()) return;
      if (!this.DisplayCharts(freeParams, abscissType)) return;
      this.view.SetXAxValueType(((AGInterfaces.UI.ModuleProviders.IViewerProvider)sh.Viewer).GetCurrentUDT(), ((AGInterfaces.UI.ModuleProviders.IViewerProvider)sh.Viewer).GetZeroUDT());
      this.RefreshDiagramStyle();
      this.UpdateAttrsAfterDevOrCntlDepChanges(sh);
      this.chartViewer.Enabled = this.chartViewer.Series.Any(); 
    }

    /// <summary>
    /// Only a device or source change moves the view to the viewer's start position, so reloads for
    /// the same device keep the current position.
    /// </summary>
    void UpdateAttrsAfterDevOrCntlDepChanges(AGInterfaces.IAutoGRAPHShell sh) {
      AGInterfaces.SourceInfo newSelSourceInfo;
      Guid newSelectedDeviceGuid = ((AGInterfaces.UI.ModuleProviders.IViewerProvider)sh.Viewer).GetCurrentDSGroupOrDevice(out newSelSourceInfo);
      bool curDevOrAttrChanged = this.IsCurrentDeviceChanged(newSelectedDeviceGuid, newSelSourceInfo);
      if (!curDevOrAttrChanged) return;
      this.view.ApplyPosition(((AGInterfaces.UI.ModuleProviders.IViewerProvider)sh.Viewer).GetStartPosition());
      this.selectedDeviceGuid = newSelectedDeviceGuid;
      this.selectedDSGroupOrDevice = newSelSourceInfo;
    }

    /// <summary>
    /// A change is reported when the guid differs, when nothing was stored yet, or when the source
    /// info says the position cannot be restored.
    /// </summary>
    bool IsCurrentDeviceChanged(Guid newSelectedDeviceGuid, AGInterfaces.SourceInfo newSelSourceInfo) {
      if (this.selectedDeviceGuid != newSelectedDeviceGuid) return true;
      if (this.selectedDSGroupOrDevice == null) return true;
      return !AGInterfaces.SourceInfo.CanRestorePosition(this.selectedDSGroupOrDevice, newSelSourceInfo);
    }

    internal void SetTreeShell(AGInterfaces.IAutoGRAPHShell sh, bool enable) {
      ParamsTreeList tree = this.groupsTree;
      AGInterfaces.IAutoGRAPHShell locSh = sh;
      tree.ShellService = locSh;
      // When the tree reports a refresh, the check column is hidden again according to the filter
      // toggle.
      if (this.groupsTree.RefreshCharts(enable)) this.groupsTree.SetCheckColumnHidden(this.mParamFilter.Checked, null);
    }

    /// <summary>
    /// Returns false for an empty list before touching the chart. BeginInit and EndInit batch the
    /// additions, and the result is true only if at least one series was created.
    /// </summary>
    bool DisplayCharts(string[] freeParams, AGInterfaces.AbscissType abscissType) {
      Func<string, Series> addSeriesFunc = (name) => this.AddSeries(name, abscissType);
      if (!freeParams.Any()) return false;
      this.chartViewer.BeginInit();
      Series[] newSeries = freeParams.Select(addSeriesFunc).Where(s => s != null).ToArray();
      this.chartViewer.Series.AddRange(newSeries);
      this.chartViewer.EndInit();
      return newSeries.Any();
    }

    /// <summary>
    /// Returns null for a name already on the chart, missing tree data, or missing arrays, and
    /// DisplayCharts drops those nulls.
    /// </summary>
    Series AddSeries(string paramName, AGInterfaces.AbscissType abscissType) {
      Series ser = this.chartViewer.GetSeriesByName(paramName);
      if (ser != null) return null;
      var data = this.groupsTree.GetChartWithGraph(paramName, abscissType, true);
      if (data == null) return null;
      AGInterfaces.DevPrmChartInfo curveInfo = data.Item1;
      AGInterfaces.GraphArrays curArr = data.Item2;
      if (curArr == null) return null;
      // Clamping applies only when the ordinate is a double array; other array types pass through
      // unchanged.
      double[] fake = curArr.ordinate as double[];
      if (fake != null) {
        for (int i = 0; i < fake.Length; i++)
          fake[i] = fake[i] < MinValYAxEntry ? MinValYAxEntry :
                    fake[i] > MaxValYAxEntry ? MaxValYAxEntry : fake[i];

      }
      // Each new series overwrites the chart time zone, so the last series added sets it.
      this.view.ChartTimeZone = curArr.timeZoneInfo;
      return this.view.CreateSeries(curveInfo, curArr);
    }

    void OnSetDependenceFileDistance(object sender, ItemClickEventArgs e) {
      // A reload happens only when the clicked button ends up down.
      bool depend = ((BarBaseButtonItem)e.Item).Down;
      if (depend) this.LoadViewerState((AGInterfaces.IAutoGRAPHShell)this.sh);
    }

    void OnSetDependencTime(object sender, ItemClickEventArgs e) {
      bool depend = ((BarBaseButtonItem)e.Item).Down;
      if (depend) this.LoadViewerState((AGInterfaces.IAutoGRAPHShell)this.sh);
    }

    void RefreshDiagramStyle() {
      this.view.ApplyDiagramStyle();
    }

    void OnSplitRightMouseDown(object sender, MouseEventArgs e) {
      // Only the middle button toggles full screen.
      if (e.Button == MouseButtons.Middle) this.sh.FullScreen = !this.sh.FullScreen;
    }

    void OnDisplayFilterClick(object sender, ItemClickEventArgs e) {
      // While the filter is on, the expand/collapse button is hidden.
      bool check = ((BarCheckItem)e.Item).Checked;
      this.groupsTree.SetCheckColumnHidden(check, null);
      this.mRefreshParams.Visibility = check ? BarItemVisibility.Never : BarItemVisibility.Always;
    }

    void OnSetTimeSpanClick(object sender, ItemClickEventArgs e) {
      DateTime? anchorTime = this.view.GetAnchorTime();
      DateTime? hoverTime = this.view.GetHoverTime();
      // Both anchor and hover times are needed; they are converted from UTC to the chart zone.
      if (!anchorTime.HasValue || !hoverTime.HasValue) return;
      DateTime first = TimeZoneInfo.ConvertTimeFromUtc(anchorTime.Value, this.view.ChartTimeZone);
      DateTime second = TimeZoneInfo.ConvertTimeFromUtc(hoverTime.Value, this.view.ChartTimeZone);
      // The times are ordered, so anchor 12:00 and hover 10:00 give a span of 10:00 to 12:00.
      AGInterfaces.ReportTimeSpan timeSpan = first > second ? new AGInterfaces.ReportTimeSpan(second, first) : new AGInterfaces.ReportTimeSpan(first, second);
      AGInterfaces.IAutoGRAPHShell shell = (AGInterfaces.IAutoGRAPHShell)this.sh;
      Func<AGInterfaces.IAutoGRAPHShell, object> applyTimeSpan = s => {
        ((AGInterfaces.UI.ITimeSpanSelector)s.module).SetTimeSpan((AGInterfaces.UI.IAutoGRAPHShell)s, timeSpan);
        return null;
      };
      // Each time-span selector module gets the span, then each device selector module gets the
      // tree's current group.
      Guid[] modules = shell.GetModulesGuidArray(m => m is AGInterfaces.ITimeSpanSelector);
      foreach (Guid module in modules) shell.ExecuteByAnotherProvider(applyTimeSpan, module);
      modules = shell.GetModulesGuidArray(m => m is AGInterfaces.IDeviceSelector);
      foreach (Guid module in modules) shell.ExecuteByAnotherProvider(new Func<AGInterfaces.IAutoGRAPHShell, object>(this.SelectDeviceInModule), module);
    }

    /// <summary>
    /// Returns null only because the shell callback must return an object.
    /// </summary>
    object SelectDeviceInModule(AGInterfaces.IAutoGRAPHShell shell) {
      ((AGInterfaces.UI.IDeviceSelector)shell.module).SetCurrentGroupOrDevice((AGInterfaces.UI.IAutoGRAPHShell)shell, this.SelectedDeviceId, AGInterfaces.SourceType.Group);
      return null;
    }

    void OnSeriesViewMouseDown(object sender, MouseEventArgs e) {
      if (e.Button == MouseButtons.Right) {
        // The menu opens only on a right click with Control alone held, at the cursor position.
        if (Control.ModifierKeys == Keys.Control) this.menuResetPointPosition.ShowPopup(Control.MousePosition);
      }
    }

    void OnToggleExpandAll(object sender, ItemClickEventArgs e) { this.groupsTree.ToggleExpandAll(); }

    /// <summary>
    /// Posting the editor pushes the buffered text (500 ms delay) into EditValueChanged.
    /// </summary>
    void OnFlushFilter(object sender, EventArgs e) { this.barManager1.ActiveEditItemLink.PostEditor(); }

    /// <summary>
    /// The undo button clears the search text.
    /// </summary>
    void OnFlushFilterButtonClick(object sender, ButtonPressedEventArgs e) { this.refreshFiltersEditItem.EditValue = string.Empty; }

    void OnFlushFilterEditValueChanged(object sender, EventArgs e) {
      // A null edit value is treated as an empty search.
      this.groupsTree.SetSearchText(this.refreshFiltersEditItem.EditValue?.ToString() ?? string.Empty);
    }

    void OnMenuItemClearAllClick(object sender, ItemClickEventArgs e) { this.groupsTree.UncheckAll(); }

    protected override void Dispose(bool disposing) {
      if (disposing && (this.components != null)) {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Also wires the menu item "Autoperspective" to OnSetTimeSpanClick, and sets the file-distance
    /// button down by default.
    /// </summary>
    void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChartsViewerPanel));
      this.splitter = new SplitContainerControl();
      this.chartViewer = new ChartControl();
      this.chartTooltip = new DevExpress.Utils.ToolTipController();
      this.groupsTree = new ParamsTreeList();
      this.TreeLeftBar = new StandaloneBarDockControl();
      this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
      this.menuShowParams = new PopupMenu();
      this.menuItemClearAll = new DevExpress.XtraBars.BarButtonItem();
      this.bar1 = new DevExpress.XtraBars.Bar();
      this.mCurvesDependFromFileDist = new DevExpress.XtraBars.BarButtonItem();
      this.mCurvesDependFromTime = new DevExpress.XtraBars.BarButtonItem();
      this.mRefreshParams = new DevExpress.XtraBars.BarButtonItem();
      this.mParamFilter = new DevExpress.XtraBars.BarCheckItem();
      this.refreshFiltersEditItem = new DevExpress.XtraBars.BarEditItem();
      this.repositoryItemHistoryText = new RepositoryItemButtonEdit();
      this.barDockControlTop = new BarDockControl();
      this.barDockControlBottom = new BarDockControl();
      this.barDockControlTopLeft = new BarDockControl();
      this.barDockControlRight = new BarDockControl();
      this.mSetDefScaleForPlot = new DevExpress.XtraBars.BarButtonItem();
      this.images = new ImageCollection();
      this.menuResetPointPosition = new PopupMenu();
      ((System.ComponentModel.ISupportInitialize)(this.splitter)).BeginInit();
      this.splitter.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chartViewer)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.menuShowParams)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHistoryText)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.images)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.menuResetPointPosition)).BeginInit();
      this.SuspendLayout();
      // 
      // splitter
      // 
      this.splitter.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
      this.splitter.Dock = DockStyle.Fill;
      this.splitter.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
      this.splitter.Location = new System.Drawing.Point(0, 0);
      this.splitter.Name = "splitter";
      // 
      // splitter.Panel1
      // 
      this.splitter.Panel1.Controls.Add(this.chartViewer);
      this.splitter.Panel1.Text = "splitter.Panel1";
      // 
      // splitter.Panel2
      // 
      this.splitter.Panel2.Controls.Add(this.groupsTree);
      this.splitter.Panel2.Controls.Add(this.TreeLeftBar);
      this.splitter.Panel2.Text = "splitter.Panel2";
      this.splitter.Size = new System.Drawing.Size(1274, 587);
      this.splitter.SplitterPosition = 300;
      this.splitter.TabIndex = 0;
      // 
      // chartViewer
      // 
      this.chartViewer.AutoLayout = false;
      this.chartViewer.BorderOptions.Visibility = DevExpress.Utils.DefaultBoolean.False;
      this.chartViewer.CacheToMemory = true;
      this.chartViewer.CrosshairOptions.HighlightPoints = false;
      this.chartViewer.CrosshairOptions.ShowCrosshairLabels = false;
      this.chartViewer.CrosshairOptions.ShowGroupHeaders = false;
      this.chartViewer.CrosshairOptions.ShowOnlyInFocusedPane = false;
      this.chartViewer.Cursor = System.Windows.Forms.Cursors.Hand;
      this.chartViewer.Dock = DockStyle.Fill;
      this.chartViewer.Legend.Name = "Default Legend";
      this.chartViewer.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
      this.chartViewer.Location = new System.Drawing.Point(0, 0);
      this.chartViewer.Name = "mSeriesView";
      this.chartViewer.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
      this.chartViewer.Size = new System.Drawing.Size(969, 587);
      this.chartViewer.TabIndex = 0;
      this.chartViewer.ToolTipController = this.chartTooltip;
      this.chartViewer.ToolTipOptions.ShowForPoints = false;
      this.chartViewer.MouseClick += this.OnSeriesViewMouseDown;
      this.chartViewer.MouseDown += this.OnSplitRightMouseDown;
      // 
      // chartTooltip
      // 
      this.chartTooltip.AllowHtmlText = true;
      this.chartTooltip.AutoPopDelay = 10000;
      this.chartTooltip.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
      // 
      // groupsTree
      // 
      this.groupsTree.Dock = DockStyle.Fill;
      this.groupsTree.Location = new System.Drawing.Point(0, 31);
      this.groupsTree.Name = "groupsTree";
      this.barManager1.SetPopupContextMenu(this.groupsTree, this.menuShowParams);
      this.groupsTree.Size = new System.Drawing.Size(300, 556);
      this.groupsTree.TabIndex = 1;
      // 
      // TreeLeftBar
      // 
      this.TreeLeftBar.AutoSize = true;
      this.TreeLeftBar.CausesValidation = false;
      this.TreeLeftBar.Dock = DockStyle.Top;
      this.TreeLeftBar.Location = new System.Drawing.Point(0, 0);
      this.TreeLeftBar.Manager = this.barManager1;
      this.TreeLeftBar.Name = "TreeLeftBar";
      this.TreeLeftBar.Size = new System.Drawing.Size(300, 31);
      this.TreeLeftBar.Text = "TreeLeftBar";
      // 
      // barManager1
      // 
      this.barManager1.AllowCustomization = false;
      this.barManager1.AllowMoveBarOnToolbar = false;
      this.barManager1.AllowQuickCustomization = false;
      this.barManager1.AllowShowToolbarsPopup = false;
      this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
      this.barManager1.DockControls.Add(this.barDockControlTop);
      this.barManager1.DockControls.Add(this.barDockControlBottom);
      this.barManager1.DockControls.Add(this.barDockControlTopLeft);
      this.barManager1.DockControls.Add(this.barDockControlRight);
      this.barManager1.DockControls.Add(this.TreeLeftBar);
      this.barManager1.Form = this;
      this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.mCurvesDependFromFileDist,
            this.mCurvesDependFromTime,
            this.mParamFilter,
            this.mSetDefScaleForPlot,
            this.mRefreshParams,
            this.refreshFiltersEditItem,
            this.menuItemClearAll});
      this.barManager1.MaxItemId = 15;
      this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemHistoryText});
      // 
      // menuShowParams
      // 
      this.menuShowParams.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItemClearAll)});
      this.menuShowParams.Manager = this.barManager1;
      this.menuShowParams.Name = "menuShowParams";
      // 
      // menuItemClearAll
      // 
      this.menuItemClearAll.Caption = "Uncheck all";
      this.menuItemClearAll.Id = 14;
      this.menuItemClearAll.Name = "menuItemClearAll";
      this.menuItemClearAll.ItemClick += this.OnMenuItemClearAllClick;
      // 
      // bar1
      // 
      this.bar1.BarName = "CommandBar";
      this.bar1.DockCol = 0;
      this.bar1.DockRow = 0;
      this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
      this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mCurvesDependFromFileDist),
            new DevExpress.XtraBars.LinkPersistInfo(this.mCurvesDependFromTime),
            new DevExpress.XtraBars.LinkPersistInfo(this.mRefreshParams),
            new DevExpress.XtraBars.LinkPersistInfo(this.mParamFilter),
            new DevExpress.XtraBars.LinkPersistInfo(this.refreshFiltersEditItem, true)});
      this.bar1.OptionsBar.AllowQuickCustomization = false;
      this.bar1.OptionsBar.DisableCustomization = true;
      this.bar1.OptionsBar.DrawDragBorder = false;
      this.bar1.OptionsBar.UseWholeRow = true;
      this.bar1.StandaloneBarDockControl = this.TreeLeftBar;
      this.bar1.Text = "CommandBar";
      // 
      // mCurvesDependFromFileDist
      // 
      this.mCurvesDependFromFileDist.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      this.mCurvesDependFromFileDist.Caption = "Depend from sled. dist.";
      this.mCurvesDependFromFileDist.Down = true;
      this.mCurvesDependFromFileDist.GroupIndex = 1;
      this.mCurvesDependFromFileDist.Id = 1;
      this.mCurvesDependFromFileDist.Name = "mCurvesDependFromFileDist";
      this.mCurvesDependFromFileDist.ItemClick += this.OnSetDependenceFileDistance;
      // 
      // mCurvesDependFromTime
      // 
      this.mCurvesDependFromTime.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
      this.mCurvesDependFromTime.Caption = "Depend from time";
      this.mCurvesDependFromTime.GroupIndex = 1;
      this.mCurvesDependFromTime.Id = 2;
      this.mCurvesDependFromTime.Name = "mCurvesDependFromTime";
      this.mCurvesDependFromTime.ItemClick += this.OnSetDependencTime;
      // 
      // mRefreshParams
      // 
      this.mRefreshParams.Alignment = BarItemLinkAlignment.Right;
      this.mRefreshParams.Hint = "Expand or collapse all";
      this.mRefreshParams.Id = 11;
      this.mRefreshParams.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("refreshParamsBarItem.ImageOptions.SvgImage")));
      this.mRefreshParams.Name = "mRefreshParams";
      this.mRefreshParams.ItemClick += this.OnToggleExpandAll;
      // 
      // mParamFilter
      // 
      this.mParamFilter.Alignment = BarItemLinkAlignment.Right;
      this.mParamFilter.Hint = "Параметры - фильтр";
      this.mParamFilter.Id = 8;
      this.mParamFilter.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("showParamFilterEditItem.Image")));
      this.mParamFilter.Name = "mParamFilter";
      this.mParamFilter.CheckedChanged += this.OnDisplayFilterClick;
      // 
      // refreshFiltersEditItem
      // 
      this.refreshFiltersEditItem.AutoFillWidth = true;
      this.refreshFiltersEditItem.Caption = "refreshFiltersEditItem";
      this.refreshFiltersEditItem.Edit = this.repositoryItemHistoryText;
      this.refreshFiltersEditItem.Id = 13;
      this.refreshFiltersEditItem.Name = "refreshFiltersEditItem";
      this.refreshFiltersEditItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
      this.refreshFiltersEditItem.EditValueChanged += this.OnFlushFilterEditValueChanged;
      // 
      // repositoryItemHistoryText
      // 
      this.repositoryItemHistoryText.AutoHeight = false;
      this.repositoryItemHistoryText.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Undo)});
      this.repositoryItemHistoryText.EditValueChangedDelay = 500;
      this.repositoryItemHistoryText.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
      this.repositoryItemHistoryText.Name = "repositoryItemHistoryText";
      this.repositoryItemHistoryText.ButtonClick += this.OnFlushFilterButtonClick;
      this.repositoryItemHistoryText.EditValueChanged += this.OnFlushFilter;
      // 
      // barDockControlTop
      // 
      this.barDockControlTop.CausesValidation = false;
      this.barDockControlTop.Dock = DockStyle.Top;
      this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
      this.barDockControlTop.Manager = this.barManager1;
      this.barDockControlTop.Size = new System.Drawing.Size(1274, 0);
      // 
      // barDockControlBottom
      // 
      this.barDockControlBottom.CausesValidation = false;
      this.barDockControlBottom.Dock = DockStyle.Bottom;
      this.barDockControlBottom.Location = new System.Drawing.Point(0, 587);
      this.barDockControlBottom.Manager = this.barManager1;
      this.barDockControlBottom.Size = new System.Drawing.Size(1274, 0);
      // 
      // barDockControlTopLeft
      // 
      this.barDockControlTopLeft.CausesValidation = false;
      this.barDockControlTopLeft.Dock = DockStyle.Left;
      this.barDockControlTopLeft.Location = new System.Drawing.Point(0, 0);
      this.barDockControlTopLeft.Manager = this.barManager1;
      this.barDockControlTopLeft.Size = new System.Drawing.Size(0, 587);
      // 
      // barDockControlRight
      // 
      this.barDockControlRight.CausesValidation = false;
      this.barDockControlRight.Dock = DockStyle.Right;
      this.barDockControlRight.Location = new System.Drawing.Point(1274, 0);
      this.barDockControlRight.Manager = this.barManager1;
      this.barDockControlRight.Size = new System.Drawing.Size(0, 587);
      // 
      // mSetDefScaleForPlot
      // 
      this.mSetDefScaleForPlot.Caption = "Autoperspective";
      this.mSetDefScaleForPlot.Id = 10;
      this.mSetDefScaleForPlot.Name = "mSetDefScaleForPlot";
      this.mSetDefScaleForPlot.ItemClick += this.OnSetTimeSpanClick;
      // 
      // images
      // 
      this.images.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("images.ImageStream")));
      this.images.InsertImage(global::AutoGRAPHCharts.UI.Properties.Resources.Icon01, "Graphics.pan", typeof(global::AutoGRAPHCharts.UI.Properties.Resources), 0);
      this.images.Images.SetKeyName(0, "Graphics.pan");
      this.images.InsertImage(global::AutoGRAPHCharts.UI.Properties.Resources.Icon02, "SettingsIcon_16x16.png", typeof(global::AutoGRAPHCharts.UI.Properties.Resources), 1);
      this.images.Images.SetKeyName(1, "SettingsIcon_16x16.png");
      this.images.InsertImage(global::AutoGRAPHCharts.UI.Properties.Resources.Icon04, "bbiUncheckedChartsByFilters", typeof(global::AutoGRAPHCharts.UI.Properties.Resources), 2);
      this.images.Images.SetKeyName(2, "bbiUncheckedChartsByFilters");
      this.images.InsertImage(global::AutoGRAPHCharts.UI.Properties.Resources.Icon05, "nms_barCleanHistory_16x16", typeof(global::AutoGRAPHCharts.UI.Properties.Resources), 3);
      this.images.Images.SetKeyName(3, "nms_barCleanHistory_16x16");
      this.images.InsertImage(global::AutoGRAPHCharts.UI.Properties.Resources.Icon09, "btnDisplayChartsFilter", typeof(global::AutoGRAPHCharts.UI.Properties.Resources), 4);
      this.images.Images.SetKeyName(4, "btnDisplayChartsFilter");
      this.images.InsertImage(global::AutoGRAPHCharts.UI.Properties.Resources.Icon11, "Attributes.pan", typeof(global::AutoGRAPHCharts.UI.Properties.Resources), 5);
      this.images.Images.SetKeyName(5, "Attributes.pan");
      this.images.InsertImage(global::AutoGRAPHCharts.UI.Properties.Resources.Icon06, "clear_16x16.png", typeof(global::AutoGRAPHCharts.UI.Properties.Resources), 6);
      this.images.Images.SetKeyName(6, "clear_16x16.png");
      this.images.InsertImage(global::AutoGRAPHCharts.UI.Properties.Resources.Icon10, "undo_16x16.png", typeof(global::AutoGRAPHCharts.UI.Properties.Resources), 7);
      this.images.Images.SetKeyName(7, "undo_16x16.png");
      this.images.InsertImage(global::AutoGRAPHCharts.UI.Properties.Resources.Icon12, "FileDistance.png", typeof(global::AutoGRAPHCharts.UI.Properties.Resources), 8);
      this.images.Images.SetKeyName(8, "FileDistance.png");
      // 
      // menuResetPointPosition
      // 
      this.menuResetPointPosition.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mSetDefScaleForPlot)});
      this.menuResetPointPosition.Manager = this.barManager1;
      this.menuResetPointPosition.Name = "menuResetPointPosition";
      // 
      // ChartsViewerPanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.splitter);
      this.Controls.Add(this.barDockControlTopLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Name = "ChartsViewerPanel";
      this.ShowInFullScreen = true;
      this.Size = new System.Drawing.Size(1274, 587);
      this.Text = "Charts";
      this.SetControlSettings += this.OnSetControlSettings;
      this.GetControlSettings += this.OnGetControlSettings;
      this.Load += this.InChartsViewerPanel_Load;
      ((System.ComponentModel.ISupportInitialize)(this.splitter)).EndInit();
      this.splitter.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.chartViewer)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.menuShowParams)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHistoryText)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.images)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.menuResetPointPosition)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    System.ComponentModel.IContainer components;
    SplitContainerControl splitter;
    ChartControl chartViewer;
    ImageCollection images;
    StandaloneBarDockControl TreeLeftBar;
    BarDockControl barDockControlTop;
    BarDockControl barDockControlBottom;
    BarDockControl barDockControlTopLeft;
    BarDockControl barDockControlRight;
    /// <summary>
    /// The two dependence buttons form one check group, so they act as a two-way mode switch.
    /// </summary>
    BarButtonItem mCurvesDependFromFileDist;
    BarButtonItem mCurvesDependFromTime;
    Bar bar1;
    DevExpress.XtraBars.BarManager barManager1;
    ParamsTreeList groupsTree;
    BarCheckItem mParamFilter;
    DevExpress.Utils.ToolTipController chartTooltip;
    BarButtonItem mSetDefScaleForPlot;
    PopupMenu menuResetPointPosition;
    BarButtonItem mRefreshParams;
    BarEditItem refreshFiltersEditItem;
    RepositoryItemButtonEdit repositoryItemHistoryText;
    PopupMenu menuShowParams;
    BarButtonItem menuItemClearAll;
  }
}
