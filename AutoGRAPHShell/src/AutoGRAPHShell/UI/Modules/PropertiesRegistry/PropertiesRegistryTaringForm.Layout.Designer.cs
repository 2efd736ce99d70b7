using System.ComponentModel;
using AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    partial class PropertiesRegistryTaringForm
    {
        private void InitializeLayout()
        {
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.SecondaryAxisY secondaryAxisY1 = new DevExpress.XtraCharts.SecondaryAxisY();
            DevExpress.XtraCharts.SecondaryAxisY secondaryAxisY2 = new DevExpress.XtraCharts.SecondaryAxisY();
            DevExpress.XtraCharts.Series series5 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView13 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.XYMarkerWidenAnimation xyMarkerWidenAnimation5 = new DevExpress.XtraCharts.XYMarkerWidenAnimation();
            DevExpress.XtraCharts.LinearEasingFunction linearEasingFunction5 = new DevExpress.XtraCharts.LinearEasingFunction();
            DevExpress.XtraCharts.Series series6 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView14 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series7 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView15 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series8 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView16 = new DevExpress.XtraCharts.LineSeriesView();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PropertiesRegistryTaringForm));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions imageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            this.chartControl = new MovableLineChartControl();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.autoTaringCheck = new DevExpress.XtraEditors.CheckEdit();
            this.thresholdLabel = new DevExpress.XtraEditors.LabelControl();
            this.divisionLabel = new DevExpress.XtraEditors.LabelControl();
            this.durationTrackBar = new DevExpress.XtraEditors.TrackBarControl();
            this.divisionTrackBar = new DevExpress.XtraEditors.TrackBarControl();
            this.deviceInputLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
            this.intervalSelector = new DateTimeIntervalSelector();
            this.rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.chartLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.buttonLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.chartGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.deviceInputLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.intervalLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.gridGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.thresholdLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.toleranceLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.chartLayoutItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.gridLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.autoTaringLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.spaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.captionItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.nameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.valueSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.inputColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.thresholdSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.errorColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.toleranceSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.dependsOnSupplyCheck = new DevExpress.XtraEditors.CheckEdit();
            this.periodLabel = new DevExpress.XtraEditors.LabelControl();
            this.approximationLookUp = new DevExpress.XtraEditors.LookUpEdit();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.chartPictureBox = new System.Windows.Forms.PictureBox();
            this.settingsTabs = new DevExpress.XtraTab.XtraTabControl();
            this.generalTab = new DevExpress.XtraTab.XtraTabPage();
            this.chartTab = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoTaringCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationTrackBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.divisionTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.divisionTrackBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceInputLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalSelector.PropertiesDate.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalSelector.PropertiesDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalSelector.PropertiesTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceInputLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thresholdLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toleranceLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartLayoutItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoTaringLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thresholdSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toleranceSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dependsOnSupplyCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.approximationLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsTabs)).BeginInit();
            this.settingsTabs.SuspendLayout();
            this.generalTab.SuspendLayout();
            this.chartTab.SuspendLayout();
            this.SuspendLayout();
            // 
            // chartControl
            // 
            this.chartControl.AllowEmptySelection = false;
            this.chartControl.CrosshairOptions.GroupHeaderPattern = "{A}";
            this.chartControl.CrosshairOptions.ValueSelectionMode = DevExpress.XtraCharts.CrosshairValueSelectionMode.Exact;
            this.chartControl.DataBindings = null;
            xyDiagram1.AxisX.DateTimeScaleOptions.AggregateFunction = DevExpress.XtraCharts.AggregateFunction.None;
            xyDiagram1.AxisX.DateTimeScaleOptions.MeasureUnit = DevExpress.XtraCharts.DateTimeMeasureUnit.Second;
            xyDiagram1.AxisX.Label.TextPattern = "{A}";
            xyDiagram1.AxisX.VisibleInPanesSerializable = StringDecoder.DecodeString("", 59176);
            xyDiagram1.AxisX.VisualRange.Auto = false;
            xyDiagram1.AxisX.VisualRange.MaxValueSerializable = StringDecoder.DecodeString("", 58075);
            xyDiagram1.AxisX.VisualRange.MinValueSerializable = StringDecoder.DecodeString("", 59483);
            xyDiagram1.AxisY.GridLines.Visible = false;
            xyDiagram1.AxisY.Title.Visibility = DevExpress.Utils.DefaultBoolean.Default;
            xyDiagram1.AxisY.VisibleInPanesSerializable = StringDecoder.DecodeString("", 59176);
            xyDiagram1.AxisY.VisualRange.Auto = false;
            xyDiagram1.AxisY.VisualRange.MaxValueSerializable = StringDecoder.DecodeString("", 60990);
            xyDiagram1.AxisY.VisualRange.MinValueSerializable = StringDecoder.DecodeString("", 59217);
            xyDiagram1.AxisY.WholeRange.AlwaysShowZeroLevel = false;
            xyDiagram1.EnableAxisXScrolling = true;
            xyDiagram1.EnableAxisXZooming = true;
            xyDiagram1.EnableAxisYScrolling = true;
            xyDiagram1.EnableAxisYZooming = true;
            secondaryAxisY1.AxisID = 0;
            secondaryAxisY1.Name = StringDecoder.DecodeString("", 58122);
            secondaryAxisY1.Title.Visibility = DevExpress.Utils.DefaultBoolean.Default;
            secondaryAxisY1.Visibility = DevExpress.Utils.DefaultBoolean.False;
            secondaryAxisY1.VisibleInPanesSerializable = StringDecoder.DecodeString("", 59176);
            secondaryAxisY1.VisualRange.Auto = false;
            secondaryAxisY1.VisualRange.MaxValueSerializable = StringDecoder.DecodeString("", 61463);
            secondaryAxisY1.VisualRange.MinValueSerializable = StringDecoder.DecodeString("", 58942);
            secondaryAxisY2.AxisID = 1;
            secondaryAxisY2.Name = StringDecoder.DecodeString("", 60208);
            secondaryAxisY2.NumericScaleOptions.AutoGrid = false;
            secondaryAxisY2.NumericScaleOptions.GridSpacing = 3D;
            secondaryAxisY2.Title.Text = StringDecoder.DecodeString("", 62988);
            secondaryAxisY2.Visibility = DevExpress.Utils.DefaultBoolean.False;
            secondaryAxisY2.VisibleInPanesSerializable = StringDecoder.DecodeString("", 59176);
            secondaryAxisY2.VisualRange.Auto = false;
            secondaryAxisY2.VisualRange.MaxValueSerializable = StringDecoder.DecodeString("", 61084);
            secondaryAxisY2.VisualRange.MinValueSerializable = StringDecoder.DecodeString("", 58942);
            xyDiagram1.SecondaryAxesY.AddRange(new DevExpress.XtraCharts.SecondaryAxisY[] {
            secondaryAxisY1,
            secondaryAxisY2});
            this.chartControl.Diagram = xyDiagram1;
            this.chartControl.Legend.Name = "Default Legend";
            this.chartControl.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            this.chartControl.LineSelectionPixelAccuracy = 7;
            this.chartControl.Location = new System.Drawing.Point(5, 158);
            this.chartControl.Name = "_chart";
            this.chartControl.SeriesSelectionMode = DevExpress.XtraCharts.SeriesSelectionMode.Series;
            series5.ArgumentDataMember = StringDecoder.DecodeString("", 57915);
            series5.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            series5.LegendName = "Default Legend";
            series5.Name = StringDecoder.DecodeString("", 58745);
            series5.ValueDataMembersSerializable = StringDecoder.DecodeString("", 61887);
            lineSeriesView13.AggregateFunction = DevExpress.XtraCharts.SeriesAggregateFunction.None;
            lineSeriesView13.LineMarkerOptions.Size = 5;
            lineSeriesView13.LineStyle.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
            lineSeriesView13.MarkerVisibility = DevExpress.Utils.DefaultBoolean.True;
            xyMarkerWidenAnimation5.EasingFunction = linearEasingFunction5;
            lineSeriesView13.SeriesPointAnimation = xyMarkerWidenAnimation5;
            series5.View = lineSeriesView13;
            series6.ArgumentDataMember = StringDecoder.DecodeString("", 57915);
            series6.Name = StringDecoder.DecodeString("", 62647);
            series6.ValueDataMembersSerializable = StringDecoder.DecodeString("", 60091);
            series6.View = lineSeriesView14;
            series7.ArgumentDataMember = StringDecoder.DecodeString("", 57915);
            series7.Name = StringDecoder.DecodeString("", 58514);
            series7.ValueDataMembersSerializable = StringDecoder.DecodeString("", 61457);
            lineSeriesView15.AxisYName = StringDecoder.DecodeString("", 58122);
            series7.View = lineSeriesView15;
            series8.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            series8.Name = StringDecoder.DecodeString("", 58548);
            lineSeriesView16.AggregateFunction = DevExpress.XtraCharts.SeriesAggregateFunction.None;
            lineSeriesView16.AxisYName = StringDecoder.DecodeString("", 60208);
            series8.View = lineSeriesView16;
            series8.Visible = false;
            this.chartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            series5,
            series6,
            series7,
            series8};
            this.chartControl.SeriesTemplate.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            this.chartControl.Size = new System.Drawing.Size(504, 236);
            this.chartControl.TabIndex = 16;
            this.chartControl.CustomDrawCrosshair += new DevExpress.XtraCharts.CustomDrawCrosshairEventHandler(this.OnCustomDrawCrosshair);
            this.chartControl.Click += new System.EventHandler(this.OnChartMouseUp);
            this.chartControl.DoubleClick += new System.EventHandler(this.OnChartSelectionChanged);
            this.chartControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridKeyDown2);
            this.chartControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnChartMouseDown);
            this.chartControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnChartMouseMove);
            this.chartControl.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnChartMouseLeave);
            this.chartControl.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnChartPreviewKeyDown);
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.autoTaringCheck);
            this.layoutControl.Controls.Add(this.thresholdLabel);
            this.layoutControl.Controls.Add(this.divisionLabel);
            this.layoutControl.Controls.Add(this.durationTrackBar);
            this.layoutControl.Controls.Add(this.divisionTrackBar);
            this.layoutControl.Controls.Add(this.deviceInputLookUpEdit);
            this.layoutControl.Controls.Add(this.refreshButton);
            this.layoutControl.Controls.Add(this.intervalSelector);
            this.layoutControl.Controls.Add(this.chartControl);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "_layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1200, 678, 450, 400);
            this.layoutControl.Root = this.rootGroup;
            this.layoutControl.Size = new System.Drawing.Size(514, 416);
            this.layoutControl.TabIndex = 1;
            this.layoutControl.Text = "Root";
            // 
            // autoTaringCheck
            // 
            this.autoTaringCheck.AutoSizeInLayoutControl = true;
            this.autoTaringCheck.EditValue = true;
            this.autoTaringCheck.Location = new System.Drawing.Point(334, 132);
            this.autoTaringCheck.Name = "_checkEditRealTime";
            this.autoTaringCheck.Properties.Caption = "Обновлять в реальном времени";
            this.autoTaringCheck.Size = new System.Drawing.Size(102, 19);
            this.autoTaringCheck.StyleController = this.layoutControl;
            this.autoTaringCheck.TabIndex = 14;
            this.autoTaringCheck.ToolTip = "Будет обновляться последний интервал";
            this.autoTaringCheck.CheckedChanged += new System.EventHandler(this.OnEnableCheckChanged);
            // 
            // thresholdLabel
            // 
            this.thresholdLabel.Location = new System.Drawing.Point(505, 76);
            this.thresholdLabel.Name = "_labelControlScale";
            this.thresholdLabel.Size = new System.Drawing.Size(0, 13);
            this.thresholdLabel.StyleController = this.layoutControl;
            this.thresholdLabel.TabIndex = 14;
            // 
            // divisionLabel
            // 
            this.divisionLabel.Location = new System.Drawing.Point(505, 27);
            this.divisionLabel.Name = "_labelControlFrequency";
            this.divisionLabel.Size = new System.Drawing.Size(0, 13);
            this.divisionLabel.StyleController = this.layoutControl;
            this.divisionLabel.TabIndex = 13;
            // 
            // durationTrackBar
            // 
            this.durationTrackBar.EditValue = 10;
            this.durationTrackBar.Location = new System.Drawing.Point(371, 76);
            this.durationTrackBar.Name = "_trackBarControlScale";
            this.durationTrackBar.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.durationTrackBar.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.durationTrackBar.Properties.LargeChange = 10;
            this.durationTrackBar.Properties.Maximum = 120;
            this.durationTrackBar.Properties.Minimum = 10;
            this.durationTrackBar.Properties.SmallChange = 5;
            this.durationTrackBar.Properties.TickFrequency = 5;
            this.durationTrackBar.Size = new System.Drawing.Size(130, 45);
            this.durationTrackBar.StyleController = this.layoutControl;
            this.durationTrackBar.TabIndex = 13;
            this.durationTrackBar.Value = 10;
            this.durationTrackBar.EditValueChanged += new System.EventHandler(this.OnValueTrackBarChanged);
            this.durationTrackBar.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnTrackBarChanging);
            // 
            // divisionTrackBar
            // 
            this.divisionTrackBar.EditValue = 1;
            this.divisionTrackBar.Location = new System.Drawing.Point(371, 27);
            this.divisionTrackBar.Name = "_trackBarControlFrequency";
            this.divisionTrackBar.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.divisionTrackBar.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.divisionTrackBar.Properties.Maximum = 20;
            this.divisionTrackBar.Properties.Minimum = 1;
            this.divisionTrackBar.Size = new System.Drawing.Size(130, 45);
            this.divisionTrackBar.StyleController = this.layoutControl;
            this.divisionTrackBar.TabIndex = 12;
            this.divisionTrackBar.Value = 1;
            this.divisionTrackBar.EditValueChanged += new System.EventHandler(this.OnDivisionTrackBarChanged);
            // 
            // deviceInputLookUpEdit
            // 
            this.deviceInputLookUpEdit.Location = new System.Drawing.Point(44, 104);
            this.deviceInputLookUpEdit.Name = "_lookUpEditLineSelector";
            this.deviceInputLookUpEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.deviceInputLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.deviceInputLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayName", "Root")});
            this.deviceInputLookUpEdit.Properties.DisplayMember = "DisplayName";
            this.deviceInputLookUpEdit.Properties.NullText = "";
            this.deviceInputLookUpEdit.Properties.ShowFooter = false;
            this.deviceInputLookUpEdit.Properties.ShowHeader = false;
            this.deviceInputLookUpEdit.Properties.ShowLines = false;
            this.deviceInputLookUpEdit.Properties.ValueMember = "Name";
            this.deviceInputLookUpEdit.Size = new System.Drawing.Size(188, 20);
            this.deviceInputLookUpEdit.StyleController = this.layoutControl;
            this.deviceInputLookUpEdit.TabIndex = 11;
            this.deviceInputLookUpEdit.EditValueChanged += new System.EventHandler(this.OnStateChanged);
            // 
            // refreshButton
            // 
            this.refreshButton.AutoWidthInLayoutControl = true;
            this.refreshButton.Location = new System.Drawing.Point(440, 132);
            this.refreshButton.Name = "_buttonsView";
            this.refreshButton.Padding = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.refreshButton.Size = new System.Drawing.Size(69, 22);
            this.refreshButton.StyleController = this.layoutControl;
            this.refreshButton.TabIndex = 15;
            this.refreshButton.Text = "Применить";
            this.refreshButton.Click += new System.EventHandler(this.OnRefreshClick);
            // 
            // intervalSelector
            // 
            this.intervalSelector.CurrentPresetIndex = -1;
            this.intervalSelector.DateTimeFrom = new System.DateTime(2017, 1, 1, 0, 0, 0, 0);
            this.intervalSelector.DateTimeFromUtc = new System.DateTime(2017, 1, 1, 0, 0, 0, 0);
            this.intervalSelector.DateTimeTo = new System.DateTime(2017, 1, 2, 23, 59, 59, 999);
            this.intervalSelector.DateTimeToUtc = new System.DateTime(2017, 1, 2, 23, 59, 59, 999);
            this.intervalSelector.ExcludePeriodEnd = false;
            this.intervalSelector.GroupTextVisible = true;
            this.intervalSelector.Location = new System.Drawing.Point(9, 27);
            this.intervalSelector.MaxIntervalLength = System.TimeSpan.Parse("31.00:00:00");
            this.intervalSelector.Name = "_dateTimeIntervalSelector";
            this.intervalSelector.PresetSelectorEnabled = false;
            this.intervalSelector.PresetSelectorVisible = false;
            this.intervalSelector.PropertiesDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.intervalSelector.PropertiesDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.intervalSelector.PropertiesDate.EditValueChangedDelay = 400;
            this.intervalSelector.PropertiesDate.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.intervalSelector.PropertiesDate.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.intervalSelector.PropertiesTime.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.intervalSelector.PropertiesTime.EditValueChangedDelay = 400;
            this.intervalSelector.PropertiesTime.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.intervalSelector.Size = new System.Drawing.Size(223, 73);
            this.intervalSelector.TabIndex = 10;
            this.intervalSelector.TimeZone = ((System.TimeZoneInfo)(resources.GetObject(StringDecoder.DecodeString("", 60727))));
            this.intervalSelector.WithTime = true;
            this.intervalSelector.IntervalChanged += new System.EventHandler(this.OnStateChanged);
            // 
            // rootGroup
            // 
            this.rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootGroup.GroupBordersVisible = false;
            this.rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.chartLayoutItem,
            this.buttonLayoutItem,
            this.chartGroup,
            this.gridGroup,
            this.autoTaringLayoutItem,
            this.spaceItem,
            this.captionItem});
            this.rootGroup.Location = new System.Drawing.Point(0, 0);
            this.rootGroup.Name = "Root";
            this.rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.rootGroup.Size = new System.Drawing.Size(514, 416);
            this.rootGroup.Text = "Root";
            this.rootGroup.TextVisible = false;
            // 
            // chartLayoutItem
            // 
            this.chartLayoutItem.Control = this.chartControl;
            this.chartLayoutItem.CustomizationFormText = "layoutControlItemChart";
            this.chartLayoutItem.Location = new System.Drawing.Point(0, 153);
            this.chartLayoutItem.Name = "layoutControlItemChart";
            this.chartLayoutItem.Size = new System.Drawing.Size(508, 240);
            this.chartLayoutItem.Text = "Root";
            this.chartLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.chartLayoutItem.TextVisible = false;
            // 
            // buttonLayoutItem
            // 
            this.buttonLayoutItem.Control = this.refreshButton;
            this.buttonLayoutItem.CustomizationFormText = "layoutControlItem5";
            this.buttonLayoutItem.FillControlToClientArea = false;
            this.buttonLayoutItem.Location = new System.Drawing.Point(435, 127);
            this.buttonLayoutItem.Name = "layoutControlItem5";
            this.buttonLayoutItem.Size = new System.Drawing.Size(73, 26);
            this.buttonLayoutItem.Text = "Root";
            this.buttonLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.buttonLayoutItem.TextVisible = false;
            // 
            // chartGroup
            // 
            this.chartGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.deviceInputLayoutItem,
            this.intervalLayoutItem});
            this.chartGroup.Location = new System.Drawing.Point(0, 0);
            this.chartGroup.Name = StringDecoder.DecodeString("", 62788);
            this.chartGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.chartGroup.Size = new System.Drawing.Size(235, 127);
            this.chartGroup.Text = StringDecoder.DecodeString("", 58350);
            // 
            // deviceInputLayoutItem
            // 
            this.deviceInputLayoutItem.Control = this.deviceInputLookUpEdit;
            this.deviceInputLayoutItem.Location = new System.Drawing.Point(0, 77);
            this.deviceInputLayoutItem.Name = "lookUpEditItemLineSelector";
            this.deviceInputLayoutItem.Size = new System.Drawing.Size(227, 24);
            this.deviceInputLayoutItem.Text = "Выбранная кана";
            this.deviceInputLayoutItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.deviceInputLayoutItem.TextSize = new System.Drawing.Size(30, 13);
            this.deviceInputLayoutItem.TextToControlDistance = 5;
            // 
            // intervalLayoutItem
            // 
            this.intervalLayoutItem.Control = this.intervalSelector;
            this.intervalLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.intervalLayoutItem.Name = "dateTimeIntervalSelectorItem";
            this.intervalLayoutItem.Size = new System.Drawing.Size(227, 77);
            this.intervalLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.intervalLayoutItem.TextVisible = false;
            this.intervalLayoutItem.TrimClientAreaToControl = false;
            // 
            // gridGroup
            // 
            this.gridGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.thresholdLayoutItem,
            this.toleranceLayoutItem,
            this.chartLayoutItem2,
            this.gridLayoutItem});
            this.gridGroup.Location = new System.Drawing.Point(235, 0);
            this.gridGroup.Name = "layoutControlGroup3";
            this.gridGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.gridGroup.Size = new System.Drawing.Size(273, 127);
            this.gridGroup.Text = "Дискретность выборки графика";
            // 
            // thresholdLayoutItem
            // 
            this.thresholdLayoutItem.Control = this.divisionTrackBar;
            this.thresholdLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.thresholdLayoutItem.Name = "trackBarControlItemFrequency";
            this.thresholdLayoutItem.Size = new System.Drawing.Size(261, 49);
            this.thresholdLayoutItem.Text = "Для каждой N-ой точки на графике";
            this.thresholdLayoutItem.TextSize = new System.Drawing.Size(124, 13);
            // 
            // toleranceLayoutItem
            // 
            this.toleranceLayoutItem.Control = this.durationTrackBar;
            this.toleranceLayoutItem.Location = new System.Drawing.Point(0, 49);
            this.toleranceLayoutItem.Name = "trackBarControlItemScale";
            this.toleranceLayoutItem.Size = new System.Drawing.Size(261, 52);
            this.toleranceLayoutItem.Text = "Показывать данные за N-ые часы";
            this.toleranceLayoutItem.TextSize = new System.Drawing.Size(124, 13);
            // 
            // chartLayoutItem2
            // 
            this.chartLayoutItem2.Control = this.divisionLabel;
            this.chartLayoutItem2.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.chartLayoutItem2.FillControlToClientArea = false;
            this.chartLayoutItem2.Location = new System.Drawing.Point(261, 0);
            this.chartLayoutItem2.Name = "LabelItemFrequency";
            this.chartLayoutItem2.Size = new System.Drawing.Size(4, 49);
            this.chartLayoutItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.chartLayoutItem2.Text = "Root";
            this.chartLayoutItem2.TextSize = new System.Drawing.Size(0, 0);
            this.chartLayoutItem2.TextVisible = false;
            // 
            // gridLayoutItem
            // 
            this.gridLayoutItem.Control = this.thresholdLabel;
            this.gridLayoutItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.gridLayoutItem.FillControlToClientArea = false;
            this.gridLayoutItem.Location = new System.Drawing.Point(261, 49);
            this.gridLayoutItem.Name = "LabelItemScale";
            this.gridLayoutItem.Size = new System.Drawing.Size(4, 52);
            this.gridLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.gridLayoutItem.Text = "Root";
            this.gridLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.gridLayoutItem.TextVisible = false;
            // 
            // autoTaringLayoutItem
            // 
            this.autoTaringLayoutItem.Control = this.autoTaringCheck;
            this.autoTaringLayoutItem.CustomizationFormText = "checkEditBar";
            this.autoTaringLayoutItem.Location = new System.Drawing.Point(329, 127);
            this.autoTaringLayoutItem.Name = "checkEditBar";
            this.autoTaringLayoutItem.Size = new System.Drawing.Size(106, 26);
            this.autoTaringLayoutItem.Text = "Root";
            this.autoTaringLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.autoTaringLayoutItem.TextVisible = false;
            // 
            // spaceItem
            // 
            this.spaceItem.AllowHotTrack = false;
            this.spaceItem.CustomizationFormText = "layoutControlItem3";
            this.spaceItem.Location = new System.Drawing.Point(0, 127);
            this.spaceItem.MinSize = new System.Drawing.Size(1, 1);
            this.spaceItem.Name = "layoutControlItem3";
            this.spaceItem.Size = new System.Drawing.Size(329, 26);
            this.spaceItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.SupportHorzAlignment;
            this.spaceItem.Text = "Root";
            this.spaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // captionItem
            // 
            this.captionItem.AllowHotTrack = false;
            this.captionItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.captionItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.captionItem.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.captionItem.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.captionItem.Location = new System.Drawing.Point(0, 393);
            this.captionItem.Name = "simpleLabelItemAction";
            this.captionItem.OptionsPrint.AppearanceItemCaption.Options.UseTextOptions = true;
            this.captionItem.OptionsPrint.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.captionItem.OptionsPrint.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.captionItem.Size = new System.Drawing.Size(508, 17);
            this.captionItem.Text = "simpleLabelItemAction";
            this.captionItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.captionItem.TextSize = new System.Drawing.Size(359, 13);
            this.captionItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // gridControl
            // 
            this.gridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left));
            this.gridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControl.Location = new System.Drawing.Point(9, 56);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Margin = new System.Windows.Forms.Padding(0, 0, 4, 9);
            this.gridControl.Name = "_gridControlResiduals";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.valueSpinEdit,
            this.thresholdSpinEdit,
            this.toleranceSpinEdit});
            this.gridControl.Size = new System.Drawing.Size(286, 420);
            this.gridControl.TabIndex = 3;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.nameColumn,
            this.inputColumn,
            this.errorColumn});
            this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "_gridViewResiduals";
            this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridView.OptionsClipboard.CopyColumnHeaders = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsMenu.EnableFooterMenu = false;
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridView.OptionsNavigation.UseTabKey = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.DrawRowIndicator);
            this.gridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnSelectionChanged);
            this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnFocusedRowChanged);
            this.gridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnCellValueChanged);
            this.gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnGridKeyDown);
            // 
            // nameColumn
            // 
            this.nameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.nameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.nameColumn.Caption = "Эталон";
            this.nameColumn.ColumnEdit = this.valueSpinEdit;
            this.nameColumn.FieldName = "outputVal";
            this.nameColumn.Name = "_gridColumnReference";
            this.nameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 0;
            // 
            // valueSpinEdit
            // 
            this.valueSpinEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.valueSpinEdit.AutoHeight = false;
            this.valueSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, imageOptions1),
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)2)});
            this.valueSpinEdit.DisplayFormat.FormatString = "F3";
            this.valueSpinEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.valueSpinEdit.EditFormat.FormatString = "F3";
            this.valueSpinEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.valueSpinEdit.Mask.UseMaskAsDisplayFormat = true;
            this.valueSpinEdit.Name = "_repositoryItemSpinEditReference";
            this.valueSpinEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.HandleGridButtonPressed);
            this.valueSpinEdit.EditValueChanged += new System.EventHandler(this.PreserveEditorSelection);
            // 
            // inputColumn
            // 
            this.inputColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.inputColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.inputColumn.Caption = "Измерено";
            this.inputColumn.ColumnEdit = this.thresholdSpinEdit;
            this.inputColumn.DisplayFormat.FormatString = "F3";
            this.inputColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.inputColumn.FieldName = "inputVal";
            this.inputColumn.Name = "_gridColumnMeasuredValue";
            this.inputColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.inputColumn.Visible = true;
            this.inputColumn.VisibleIndex = 1;
            // 
            // thresholdSpinEdit
            // 
            this.thresholdSpinEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.thresholdSpinEdit.AutoHeight = false;
            this.thresholdSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.thresholdSpinEdit.DisplayFormat.FormatString = "F3";
            this.thresholdSpinEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.thresholdSpinEdit.EditFormat.FormatString = "F3";
            this.thresholdSpinEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.thresholdSpinEdit.Mask.UseMaskAsDisplayFormat = true;
            this.thresholdSpinEdit.Name = "_repositoryItemSpinEditMeasured";
            this.thresholdSpinEdit.EditValueChanged += new System.EventHandler(this.PreserveEditorSelection);
            // 
            // errorColumn
            // 
            this.errorColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.errorColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.errorColumn.Caption = "Ошибка";
            this.errorColumn.ColumnEdit = this.toleranceSpinEdit;
            this.errorColumn.FieldName = "supplyVal";
            this.errorColumn.Name = "_gridColumnApproximationError";
            this.errorColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.errorColumn.Visible = true;
            this.errorColumn.VisibleIndex = 2;
            // 
            // toleranceSpinEdit
            // 
            this.toleranceSpinEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.toleranceSpinEdit.AutoHeight = false;
            this.toleranceSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.toleranceSpinEdit.DisplayFormat.FormatString = "F3";
            this.toleranceSpinEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.toleranceSpinEdit.EditFormat.FormatString = "F3";
            this.toleranceSpinEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.toleranceSpinEdit.Mask.UseMaskAsDisplayFormat = true;
            this.toleranceSpinEdit.Name = "_repositoryItemSpinEditError";
            this.toleranceSpinEdit.EditValueChanged += new System.EventHandler(this.PreserveEditorSelection);
            // 
            // dependsOnSupplyCheck
            // 
            this.dependsOnSupplyCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dependsOnSupplyCheck.Location = new System.Drawing.Point(9, 9);
            this.dependsOnSupplyCheck.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.dependsOnSupplyCheck.Name = "_checkEditShowChannels";
            this.dependsOnSupplyCheck.Properties.Caption = "Загружать с шаблонов параметры и отображать N-ю кану";
            this.dependsOnSupplyCheck.Size = new System.Drawing.Size(810, 19);
            this.dependsOnSupplyCheck.TabIndex = 0;
            this.dependsOnSupplyCheck.CheckedChanged += new System.EventHandler(this.OnDependsOnSupplyChanged);
            // 
            // periodLabel
            // 
            this.periodLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.periodLabel.Location = new System.Drawing.Point(9, 32);
            this.periodLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.periodLabel.Name = "_labelControlSelectedChannel";
            this.periodLabel.Size = new System.Drawing.Size(106, 20);
            this.periodLabel.TabIndex = 1;
            this.periodLabel.Text = "Выбранная кана:";
            // 
            // approximationLookUp
            // 
            this.approximationLookUp.Location = new System.Drawing.Point(115, 32);
            this.approximationLookUp.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.approximationLookUp.Name = "_lookUpEditSelectedUnit";
            this.approximationLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.approximationLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayName", "Расходомер")});
            this.approximationLookUp.Properties.DisplayMember = "DisplayName";
            this.approximationLookUp.Properties.NullText = "";
            this.approximationLookUp.Properties.PopupFormMinSize = new System.Drawing.Size(10, 10);
            this.approximationLookUp.Properties.PopupSizeable = false;
            this.approximationLookUp.Properties.ShowFooter = false;
            this.approximationLookUp.Properties.ShowHeader = false;
            this.approximationLookUp.Properties.ValueMember = "Name";
            this.approximationLookUp.Size = new System.Drawing.Size(180, 20);
            this.approximationLookUp.TabIndex = 2;
            this.approximationLookUp.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.SyncPopupWidth);
            this.approximationLookUp.EditValueChanged += new System.EventHandler(this.OnDependsOnSupplyChanged);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.okButton.Location = new System.Drawing.Point(739, 485);
            this.okButton.Margin = new System.Windows.Forms.Padding(0);
            this.okButton.Name = "_buttonRemoveLine";
            this.okButton.Size = new System.Drawing.Size(80, 23);
            this.okButton.TabIndex = 100;
            this.okButton.Text = "Отмена";
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cancelButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.cancelButton.Location = new System.Drawing.Point(655, 485);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.cancelButton.Name = "_buttonAddLine";
            this.cancelButton.Size = new System.Drawing.Size(80, 23);
            this.cancelButton.TabIndex = 99;
            this.cancelButton.Text = "ОК";
            // 
            // chartPictureBox
            // 
            this.chartPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartPictureBox.Location = new System.Drawing.Point(0, 0);
            this.chartPictureBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.chartPictureBox.Name = "_picturebox";
            this.chartPictureBox.Size = new System.Drawing.Size(514, 416);
            this.chartPictureBox.TabIndex = 6;
            this.chartPictureBox.TabStop = false;
            this.chartPictureBox.SizeChanged += new System.EventHandler(this.OnSettingsChanged);
            this.chartPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PictureBoxChart_MouseDown);
            this.chartPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PictureBoxChart_MouseDown);
            // 
            // settingsTabs
            // 
            this.settingsTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.settingsTabs.Location = new System.Drawing.Point(299, 32);
            this.settingsTabs.Name = "_tabControl";
            this.settingsTabs.SelectedTabPage = this.generalTab;
            this.settingsTabs.Size = new System.Drawing.Size(520, 444);
            this.settingsTabs.TabIndex = 7;
            this.settingsTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.generalTab,
            this.chartTab});
            // 
            // generalTab
            // 
            this.generalTab.Controls.Add(this.chartPictureBox);
            this.generalTab.Name = "_tabPageGraph";
            this.generalTab.Size = new System.Drawing.Size(514, 416);
            this.generalTab.Text = "График";
            // 
            // chartTab
            // 
            this.chartTab.Controls.Add(this.layoutControl);
            this.chartTab.Name = "_tabPageEditingTable";
            this.chartTab.Size = new System.Drawing.Size(514, 416);
            this.chartTab.Text = "Таблица с параметрами";
            // 
            // PropertiesRegistryTaringForm
            // 
            this.AcceptButton = this.cancelButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(828, 517);
            this.Controls.Add(this.settingsTabs);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.approximationLookUp);
            this.Controls.Add(this.periodLabel);
            this.Controls.Add(this.dependsOnSupplyCheck);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(560, 240);
            this.Name = "PropertiesRegistryResidualsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Окно вывода графиков";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.Load += new System.EventHandler(this.OnFormLoad);
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.autoTaringCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationTrackBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.divisionTrackBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.divisionTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceInputLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalSelector.PropertiesDate.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalSelector.PropertiesDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalSelector.PropertiesTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceInputLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thresholdLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toleranceLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartLayoutItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoTaringLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thresholdSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toleranceSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dependsOnSupplyCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.approximationLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsTabs)).EndInit();
            this.settingsTabs.ResumeLayout(false);
            this.generalTab.ResumeLayout(false);
            this.chartTab.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
