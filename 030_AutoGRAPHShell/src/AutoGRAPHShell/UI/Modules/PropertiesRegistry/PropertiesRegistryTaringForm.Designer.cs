namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using DevExpress.XtraCharts;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using DevExpress.XtraTab;

    /// <summary>
    /// Форма юстировки
    /// </summary>
    /// <seealso cref="DevExpress.XtraEditors.XtraForm" />
    public partial class PropertiesRegistryTaringForm : XtraForm
    {
        private void InitializeComponent()
        {
            DevExpress.XtraCharts.XYDiagram xyDiagram = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.SecondaryAxisY secondaryAxisY1 = new DevExpress.XtraCharts.SecondaryAxisY();
            DevExpress.XtraCharts.SecondaryAxisY secondaryAxisY2 = new DevExpress.XtraCharts.SecondaryAxisY();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.XYMarkerWidenAnimation xyMarkerWidenAnimation1 = new DevExpress.XtraCharts.XYMarkerWidenAnimation();
            DevExpress.XtraCharts.LinearEasingFunction linearEasingFunction1 = new DevExpress.XtraCharts.LinearEasingFunction();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView2 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView3 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.Series series4 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView4 = new DevExpress.XtraCharts.LineSeriesView();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesRegistryTaringForm));
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            this.chartControl = new AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls.MovableLineChartControl();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.autoCheck = new DevExpress.XtraEditors.CheckEdit();
            this.approximationMinLabel = new DevExpress.XtraEditors.LabelControl();
            this.approximationMaxLabel = new DevExpress.XtraEditors.LabelControl();
            this.durationTrackBar = new DevExpress.XtraEditors.TrackBarControl();
            this.approximationTrackBar = new DevExpress.XtraEditors.TrackBarControl();
            this.inputEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.autoTaringButton = new DevExpress.XtraEditors.SimpleButton();
            this.dateTimeSelector = new AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls.DateTimeIntervalSelector();
            this.rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.chartLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.autoTaringButtonLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.chartGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.inputLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.periodLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.settingsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.approximationTrackLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.tolerenceTrackLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.tolerenceLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.valueLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.autoCheckLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.spaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.captionItem = new DevExpress.XtraLayout.SimpleLabelItem();
            this.dataGrid = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.outputColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tareSpinEditor = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.selectColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.chartSpinEditor = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.statusColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.intervalSpinEditor = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.approximationCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.statusLabel = new DevExpress.XtraEditors.LabelControl();
            this.approximationEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.chartPictureBox = new System.Windows.Forms.PictureBox();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.basicPage = new DevExpress.XtraTab.XtraTabPage();
            this.autoTaringPage = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationTrackBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.approximationTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.approximationTrackBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeSelector.PropertiesDate.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeSelector.PropertiesDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeSelector.PropertiesTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoTaringButtonLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.approximationTrackLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tolerenceTrackLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tolerenceLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoCheckLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tareSpinEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartSpinEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalSpinEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.approximationCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.approximationEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.basicPage.SuspendLayout();
            this.autoTaringPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // chartControl
            // 
            this.chartControl.AllowEmptySelection = false;
            this.chartControl.CrosshairOptions.GroupHeaderPattern = StringResolver.Decode("", 57522);
            this.chartControl.CrosshairOptions.ValueSelectionMode = DevExpress.XtraCharts.CrosshairValueSelectionMode.Lower;
            this.chartControl.DataBindings = null;
            xyDiagram.AxisX.DateTimeScaleOptions.AggregateFunction = DevExpress.XtraCharts.AggregateFunction.None;
            xyDiagram.AxisX.DateTimeScaleOptions.MeasureUnit = DevExpress.XtraCharts.DateTimeMeasureUnit.Second;
            xyDiagram.AxisX.Label.TextPattern = StringResolver.Decode("", 57522);
            xyDiagram.AxisX.VisibleInPanesSerializable = StringResolver.Decode("", 57559);
            xyDiagram.AxisX.VisualRange.Auto = false;
            xyDiagram.AxisX.VisualRange.MaxValueSerializable = StringResolver.Decode("", 57735);
            xyDiagram.AxisX.VisualRange.MinValueSerializable = StringResolver.Decode("", 57731);
            xyDiagram.AxisY.GridLines.Visible = false;
            xyDiagram.AxisY.Title.Visibility = DevExpress.Utils.DefaultBoolean.Default;
            xyDiagram.AxisY.VisibleInPanesSerializable = StringResolver.Decode("", 57559);
            xyDiagram.AxisY.VisualRange.Auto = false;
            xyDiagram.AxisY.VisualRange.MaxValueSerializable = StringResolver.Decode("", 58858);
            xyDiagram.AxisY.VisualRange.MinValueSerializable = StringResolver.Decode("", 62329);
            xyDiagram.AxisY.WholeRange.AlwaysShowZeroLevel = false;
            xyDiagram.EnableAxisXScrolling = true;
            xyDiagram.EnableAxisXZooming = true;
            xyDiagram.EnableAxisYScrolling = true;
            xyDiagram.EnableAxisYZooming = true;
            secondaryAxisY1.AxisID = 0;
            secondaryAxisY1.Name = StringResolver.Decode("", 62687);
            secondaryAxisY1.Title.Visibility = DevExpress.Utils.DefaultBoolean.Default;
            secondaryAxisY1.Visibility = DevExpress.Utils.DefaultBoolean.False;
            secondaryAxisY1.VisibleInPanesSerializable = StringResolver.Decode("", 57559);
            secondaryAxisY1.VisualRange.Auto = false;
            secondaryAxisY1.VisualRange.MaxValueSerializable = StringResolver.Decode("", 60956);
            secondaryAxisY1.VisualRange.MinValueSerializable = StringResolver.Decode("", 62686);
            secondaryAxisY2.AxisID = 1;
            secondaryAxisY2.Name = StringResolver.Decode("", 57533);
            secondaryAxisY2.NumericScaleOptions.AutoGrid = false;
            secondaryAxisY2.NumericScaleOptions.GridSpacing = 3D;
            secondaryAxisY2.Title.Text = StringResolver.Decode("", 59769);
            secondaryAxisY2.Visibility = DevExpress.Utils.DefaultBoolean.False;
            secondaryAxisY2.VisibleInPanesSerializable = StringResolver.Decode("", 57559);
            secondaryAxisY2.VisualRange.Auto = false;
            secondaryAxisY2.VisualRange.MaxValueSerializable = StringResolver.Decode("", 63041);
            secondaryAxisY2.VisualRange.MinValueSerializable = StringResolver.Decode("", 62686);
            xyDiagram.SecondaryAxesY.AddRange(new DevExpress.XtraCharts.SecondaryAxisY[] {
            secondaryAxisY1,
            secondaryAxisY2});
            this.chartControl.Diagram = xyDiagram;
            this.chartControl.Legend.Name = StringResolver.Decode("", 58464);
            this.chartControl.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            this.chartControl.LineSelectionPixelAccuracy = 7;
            this.chartControl.Location = new System.Drawing.Point(5, 158);
            this.chartControl.Name = StringResolver.Decode("", 61592);
            this.chartControl.SeriesSelectionMode = DevExpress.XtraCharts.SeriesSelectionMode.Series;
            series1.ArgumentDataMember = StringResolver.Decode("", 60677);
            series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            series1.LegendName = StringResolver.Decode("", 58464);
            series1.Name = StringResolver.Decode("", 63009);
            series1.ValueDataMembersSerializable = StringResolver.Decode("", 59437);
            lineSeriesView1.AggregateFunction = DevExpress.XtraCharts.SeriesAggregateFunction.None;
            lineSeriesView1.LineMarkerOptions.Size = 5;
            lineSeriesView1.LineStyle.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
            lineSeriesView1.MarkerVisibility = DevExpress.Utils.DefaultBoolean.True;
            xyMarkerWidenAnimation1.EasingFunction = linearEasingFunction1;
            lineSeriesView1.SeriesPointAnimation = xyMarkerWidenAnimation1;
            series1.View = lineSeriesView1;
            series2.ArgumentDataMember = StringResolver.Decode("", 60677);
            series2.Name = StringResolver.Decode("", 61432);
            series2.ValueDataMembersSerializable = StringResolver.Decode("", 62032);
            series2.View = lineSeriesView2;
            series3.ArgumentDataMember = StringResolver.Decode("", 60677);
            series3.Name = StringResolver.Decode("", 58063);
            series3.ValueDataMembersSerializable = StringResolver.Decode("", 61828);
            lineSeriesView3.AxisYName = StringResolver.Decode("", 62687);
            series3.View = lineSeriesView3;
            series4.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            series4.Name = StringResolver.Decode("", 61577);
            lineSeriesView4.AggregateFunction = DevExpress.XtraCharts.SeriesAggregateFunction.None;
            lineSeriesView4.AxisYName = StringResolver.Decode("", 57533);
            series4.View = lineSeriesView4;
            series4.Visible = false;
            this.chartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            series1,
            series2,
            series3,
            series4};
            this.chartControl.SeriesTemplate.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            this.chartControl.Size = new System.Drawing.Size(504, 236);
            this.chartControl.TabIndex = 16;
            this.chartControl.CustomDrawCrosshair += new DevExpress.XtraCharts.CustomDrawCrosshairEventHandler(this.OnCustomDrawCrosshair);
            this.chartControl.Click += new System.EventHandler(this.OnChartMouseUp);
            this.chartControl.DoubleClick += new System.EventHandler(this.OnChartClick);
            this.chartControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleDeleteKeyDown);
            this.chartControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnChartMouseDown);
            this.chartControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnChartMouseMove);
            this.chartControl.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.OnChartMouseLeave);
            this.chartControl.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.HandleChartPreviewKeyDown);
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.autoCheck);
            this.layoutControl.Controls.Add(this.approximationMinLabel);
            this.layoutControl.Controls.Add(this.approximationMaxLabel);
            this.layoutControl.Controls.Add(this.durationTrackBar);
            this.layoutControl.Controls.Add(this.approximationTrackBar);
            this.layoutControl.Controls.Add(this.inputEdit);
            this.layoutControl.Controls.Add(this.autoTaringButton);
            this.layoutControl.Controls.Add(this.dateTimeSelector);
            this.layoutControl.Controls.Add(this.chartControl);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = StringResolver.Decode("", 59314);
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1200, 678, 450, 400);
            this.layoutControl.Root = this.rootGroup;
            this.layoutControl.Size = new System.Drawing.Size(514, 416);
            this.layoutControl.TabIndex = 1;
            this.layoutControl.Text = StringResolver.Decode("", 57686);
            // 
            // autoCheck
            // 
            this.autoCheck.AutoSizeInLayoutControl = true;
            this.autoCheck.EditValue = true;
            this.autoCheck.Location = new System.Drawing.Point(334, 132);
            this.autoCheck.Name = StringResolver.Decode("", 60650);
            this.autoCheck.Properties.Caption = StringResolver.Decode("", 60157);
            this.autoCheck.Size = new System.Drawing.Size(102, 19);
            this.autoCheck.StyleController = this.layoutControl;
            this.autoCheck.TabIndex = 14;
            this.autoCheck.ToolTip = StringResolver.Decode("", 62721);
            this.autoCheck.CheckedChanged += new System.EventHandler(this.OnAutoRefreshCheckedChanged);
            // 
            // approximationMinLabel
            // 
            this.approximationMinLabel.Location = new System.Drawing.Point(505, 76);
            this.approximationMinLabel.Name = StringResolver.Decode("", 59151);
            this.approximationMinLabel.Size = new System.Drawing.Size(0, 13);
            this.approximationMinLabel.StyleController = this.layoutControl;
            this.approximationMinLabel.TabIndex = 14;
            // 
            // approximationMaxLabel
            // 
            this.approximationMaxLabel.Location = new System.Drawing.Point(505, 27);
            this.approximationMaxLabel.Name = StringResolver.Decode("", 60671);
            this.approximationMaxLabel.Size = new System.Drawing.Size(0, 13);
            this.approximationMaxLabel.StyleController = this.layoutControl;
            this.approximationMaxLabel.TabIndex = 13;
            // 
            // durationTrackBar
            // 
            this.durationTrackBar.EditValue = 10;
            this.durationTrackBar.Location = new System.Drawing.Point(371, 76);
            this.durationTrackBar.Name = StringResolver.Decode("", 58363);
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
            this.durationTrackBar.EditValueChanged += new System.EventHandler(this.OnSamplesTrackBarChanged);
            this.durationTrackBar.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnRatioTrackBarChanging);
            // 
            // approximationTrackBar
            // 
            this.approximationTrackBar.EditValue = 1;
            this.approximationTrackBar.Location = new System.Drawing.Point(371, 27);
            this.approximationTrackBar.Name = StringResolver.Decode("", 62322);
            this.approximationTrackBar.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.approximationTrackBar.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.approximationTrackBar.Properties.Maximum = 20;
            this.approximationTrackBar.Properties.Minimum = 1;
            this.approximationTrackBar.Size = new System.Drawing.Size(130, 45);
            this.approximationTrackBar.StyleController = this.layoutControl;
            this.approximationTrackBar.TabIndex = 12;
            this.approximationTrackBar.Value = 1;
            this.approximationTrackBar.EditValueChanged += new System.EventHandler(this.OnRatioTrackBarChanged);
            // 
            // inputEdit
            // 
            this.inputEdit.Location = new System.Drawing.Point(44, 104);
            this.inputEdit.Name = StringResolver.Decode("", 63490);
            this.inputEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.inputEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.inputEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringResolver.Decode("", 61171), StringResolver.Decode("", 57686))});
            this.inputEdit.Properties.DisplayMember = StringResolver.Decode("", 61171);
            this.inputEdit.Properties.NullText = "";
            this.inputEdit.Properties.ShowFooter = false;
            this.inputEdit.Properties.ShowHeader = false;
            this.inputEdit.Properties.ShowLines = false;
            this.inputEdit.Properties.ValueMember = StringResolver.Decode("", 59219);
            this.inputEdit.Size = new System.Drawing.Size(188, 20);
            this.inputEdit.StyleController = this.layoutControl;
            this.inputEdit.TabIndex = 11;
            this.inputEdit.EditValueChanged += new System.EventHandler(this.OnFormRefresh);
            // 
            // autoTaringButton
            // 
            this.autoTaringButton.AutoWidthInLayoutControl = true;
            this.autoTaringButton.Location = new System.Drawing.Point(440, 132);
            this.autoTaringButton.Name = StringResolver.Decode("", 63266);
            this.autoTaringButton.Padding = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.autoTaringButton.Size = new System.Drawing.Size(69, 22);
            this.autoTaringButton.StyleController = this.layoutControl;
            this.autoTaringButton.TabIndex = 15;
            this.autoTaringButton.Text = StringResolver.Decode("", 60136);
            this.autoTaringButton.Click += new System.EventHandler(this.OnRecalculateClick);
            // 
            // dateTimeSelector
            // 
            this.dateTimeSelector.CurrentPresetIndex = -1;
            this.dateTimeSelector.DateTimeFrom = new System.DateTime(2017, 1, 1, 0, 0, 0, 0);
            this.dateTimeSelector.DateTimeFromUtc = new System.DateTime(2017, 1, 1, 0, 0, 0, 0);
            this.dateTimeSelector.DateTimeTo = new System.DateTime(2017, 1, 2, 23, 59, 59, 999);
            this.dateTimeSelector.DateTimeToUtc = new System.DateTime(2017, 1, 2, 23, 59, 59, 999);
            this.dateTimeSelector.ExcludePeriodEnd = false;
            this.dateTimeSelector.GroupTextVisible = true;
            this.dateTimeSelector.Location = new System.Drawing.Point(9, 27);
            this.dateTimeSelector.MaxIntervalLength = System.TimeSpan.Parse(StringResolver.Decode("", 61477));
            this.dateTimeSelector.Name = StringResolver.Decode("", 57647);
            this.dateTimeSelector.PresetSelectorEnabled = false;
            this.dateTimeSelector.PresetSelectorVisible = false;
            this.dateTimeSelector.PropertiesDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateTimeSelector.PropertiesDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateTimeSelector.PropertiesDate.EditValueChangedDelay = 400;
            this.dateTimeSelector.PropertiesDate.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dateTimeSelector.PropertiesDate.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dateTimeSelector.PropertiesTime.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateTimeSelector.PropertiesTime.EditValueChangedDelay = 400;
            this.dateTimeSelector.PropertiesTime.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.dateTimeSelector.Size = new System.Drawing.Size(223, 73);
            this.dateTimeSelector.TabIndex = 10;
            this.dateTimeSelector.TimeZone = ((System.TimeZoneInfo)(resources.GetObject(StringResolver.Decode("", 58778))));
            this.dateTimeSelector.WithTime = true;
            this.dateTimeSelector.IntervalChanged += new System.EventHandler(this.OnFormRefresh);
            // 
            // rootGroup
            // 
            this.rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootGroup.GroupBordersVisible = false;
            this.rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.chartLayoutItem,
            this.autoTaringButtonLayoutItem,
            this.chartGroup,
            this.settingsGroup,
            this.autoCheckLayoutItem,
            this.spaceItem,
            this.captionItem});
            this.rootGroup.Location = new System.Drawing.Point(0, 0);
            this.rootGroup.Name = StringResolver.Decode("", 59729);
            this.rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.rootGroup.Size = new System.Drawing.Size(514, 416);
            this.rootGroup.Text = StringResolver.Decode("", 57686);
            this.rootGroup.TextVisible = false;
            // 
            // chartLayoutItem
            // 
            this.chartLayoutItem.Control = this.chartControl;
            this.chartLayoutItem.CustomizationFormText = StringResolver.Decode("", 61418);
            this.chartLayoutItem.Location = new System.Drawing.Point(0, 153);
            this.chartLayoutItem.Name = StringResolver.Decode("", 61418);
            this.chartLayoutItem.Size = new System.Drawing.Size(508, 240);
            this.chartLayoutItem.Text = StringResolver.Decode("", 57686);
            this.chartLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.chartLayoutItem.TextVisible = false;
            // 
            // autoTaringButtonLayoutItem
            // 
            this.autoTaringButtonLayoutItem.Control = this.autoTaringButton;
            this.autoTaringButtonLayoutItem.CustomizationFormText = StringResolver.Decode("", 61145);
            this.autoTaringButtonLayoutItem.FillControlToClientArea = false;
            this.autoTaringButtonLayoutItem.Location = new System.Drawing.Point(435, 127);
            this.autoTaringButtonLayoutItem.Name = StringResolver.Decode("", 61145);
            this.autoTaringButtonLayoutItem.Size = new System.Drawing.Size(73, 26);
            this.autoTaringButtonLayoutItem.Text = StringResolver.Decode("", 57686);
            this.autoTaringButtonLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.autoTaringButtonLayoutItem.TextVisible = false;
            // 
            // chartGroup
            // 
            this.chartGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.inputLayoutItem,
            this.periodLayoutItem});
            this.chartGroup.Location = new System.Drawing.Point(0, 0);
            this.chartGroup.Name = StringResolver.Decode("", 57569);
            this.chartGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.chartGroup.Size = new System.Drawing.Size(235, 127);
            this.chartGroup.Text = StringResolver.Decode("", 62156);
            // 
            // inputLayoutItem
            // 
            this.inputLayoutItem.Control = this.inputEdit;
            this.inputLayoutItem.Location = new System.Drawing.Point(0, 77);
            this.inputLayoutItem.Name = StringResolver.Decode("", 63607);
            this.inputLayoutItem.Size = new System.Drawing.Size(227, 24);
            this.inputLayoutItem.Text = StringResolver.Decode("", 60610);
            this.inputLayoutItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.inputLayoutItem.TextSize = new System.Drawing.Size(30, 13);
            this.inputLayoutItem.TextToControlDistance = 5;
            // 
            // periodLayoutItem
            // 
            this.periodLayoutItem.Control = this.dateTimeSelector;
            this.periodLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.periodLayoutItem.Name = StringResolver.Decode("", 57727);
            this.periodLayoutItem.Size = new System.Drawing.Size(227, 77);
            this.periodLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.periodLayoutItem.TextVisible = false;
            this.periodLayoutItem.TrimClientAreaToControl = false;
            // 
            // settingsGroup
            // 
            this.settingsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.approximationTrackLayoutItem,
            this.tolerenceTrackLayoutItem,
            this.tolerenceLayoutItem,
            this.valueLayoutItem});
            this.settingsGroup.Location = new System.Drawing.Point(235, 0);
            this.settingsGroup.Name = StringResolver.Decode("", 62570);
            this.settingsGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(1, 1, 1, 1);
            this.settingsGroup.Size = new System.Drawing.Size(273, 127);
            this.settingsGroup.Text = StringResolver.Decode("", 58873);
            // 
            // approximationTrackLayoutItem
            // 
            this.approximationTrackLayoutItem.Control = this.approximationTrackBar;
            this.approximationTrackLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.approximationTrackLayoutItem.Name = StringResolver.Decode("", 60646);
            this.approximationTrackLayoutItem.Size = new System.Drawing.Size(261, 49);
            this.approximationTrackLayoutItem.Text = StringResolver.Decode("", 59168);
            this.approximationTrackLayoutItem.TextSize = new System.Drawing.Size(124, 13);
            // 
            // tolerenceTrackLayoutItem
            // 
            this.tolerenceTrackLayoutItem.Control = this.durationTrackBar;
            this.tolerenceTrackLayoutItem.Location = new System.Drawing.Point(0, 49);
            this.tolerenceTrackLayoutItem.Name = StringResolver.Decode("", 58559);
            this.tolerenceTrackLayoutItem.Size = new System.Drawing.Size(261, 52);
            this.tolerenceTrackLayoutItem.Text = StringResolver.Decode("", 60507);
            this.tolerenceTrackLayoutItem.TextSize = new System.Drawing.Size(124, 13);
            // 
            // tolerenceLayoutItem
            // 
            this.tolerenceLayoutItem.Control = this.approximationMaxLabel;
            this.tolerenceLayoutItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.tolerenceLayoutItem.FillControlToClientArea = false;
            this.tolerenceLayoutItem.Location = new System.Drawing.Point(261, 0);
            this.tolerenceLayoutItem.Name = StringResolver.Decode("", 61173);
            this.tolerenceLayoutItem.Size = new System.Drawing.Size(4, 49);
            this.tolerenceLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.tolerenceLayoutItem.Text = StringResolver.Decode("", 57686);
            this.tolerenceLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.tolerenceLayoutItem.TextVisible = false;
            // 
            // valueLayoutItem
            // 
            this.valueLayoutItem.Control = this.approximationMinLabel;
            this.valueLayoutItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.valueLayoutItem.FillControlToClientArea = false;
            this.valueLayoutItem.Location = new System.Drawing.Point(261, 49);
            this.valueLayoutItem.Name = StringResolver.Decode("", 62983);
            this.valueLayoutItem.Size = new System.Drawing.Size(4, 52);
            this.valueLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.valueLayoutItem.Text = StringResolver.Decode("", 57686);
            this.valueLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.valueLayoutItem.TextVisible = false;
            // 
            // autoCheckLayoutItem
            // 
            this.autoCheckLayoutItem.Control = this.autoCheck;
            this.autoCheckLayoutItem.CustomizationFormText = StringResolver.Decode("", 62066);
            this.autoCheckLayoutItem.Location = new System.Drawing.Point(329, 127);
            this.autoCheckLayoutItem.Name = StringResolver.Decode("", 62066);
            this.autoCheckLayoutItem.Size = new System.Drawing.Size(106, 26);
            this.autoCheckLayoutItem.Text = StringResolver.Decode("", 57686);
            this.autoCheckLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.autoCheckLayoutItem.TextVisible = false;
            // 
            // spaceItem
            // 
            this.spaceItem.AllowHotTrack = false;
            this.spaceItem.CustomizationFormText = StringResolver.Decode("", 59200);
            this.spaceItem.Location = new System.Drawing.Point(0, 127);
            this.spaceItem.MinSize = new System.Drawing.Size(1, 1);
            this.spaceItem.Name = StringResolver.Decode("", 59200);
            this.spaceItem.Size = new System.Drawing.Size(329, 26);
            this.spaceItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.SupportHorzAlignment;
            this.spaceItem.Text = StringResolver.Decode("", 57686);
            this.spaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // captionItem
            // 
            this.captionItem.AllowHotTrack = false;
            this.captionItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.captionItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.captionItem.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.captionItem.AppearanceItemCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.captionItem.Location = new System.Drawing.Point(0, 393);
            this.captionItem.Name = StringResolver.Decode("", 60186);
            this.captionItem.OptionsPrint.AppearanceItemCaption.Options.UseTextOptions = true;
            this.captionItem.OptionsPrint.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.captionItem.OptionsPrint.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.captionItem.Size = new System.Drawing.Size(508, 17);
            this.captionItem.Text = StringResolver.Decode("", 62066);
            this.captionItem.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.captionItem.TextSize = new System.Drawing.Size(359, 13);
            this.captionItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // dataGrid
            // 
            this.dataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dataGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.dataGrid.Location = new System.Drawing.Point(9, 56);
            this.dataGrid.MainView = this.gridView;
            this.dataGrid.Margin = new System.Windows.Forms.Padding(0, 0, 4, 9);
            this.dataGrid.Name = StringResolver.Decode("", 60219);
            this.dataGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.tareSpinEditor,
            this.chartSpinEditor,
            this.intervalSpinEditor});
            this.dataGrid.Size = new System.Drawing.Size(286, 420);
            this.dataGrid.TabIndex = 3;
            this.dataGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.outputColumn,
            this.selectColumn,
            this.statusColumn});
            this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView.GridControl = this.dataGrid;
            this.gridView.Name = StringResolver.Decode("", 60853);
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
            // outputColumn
            // 
            this.outputColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.outputColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.outputColumn.Caption = StringResolver.Decode("", 57937);
            this.outputColumn.ColumnEdit = this.tareSpinEditor;
            this.outputColumn.FieldName = StringResolver.Decode("", 60216);
            this.outputColumn.Name = StringResolver.Decode("", 57598);
            this.outputColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.outputColumn.Visible = true;
            this.outputColumn.VisibleIndex = 0;
            // 
            // tareSpinEditor
            // 
            this.tareSpinEditor.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.tareSpinEditor.AutoHeight = false;
            this.tareSpinEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, editorButtonImageOptions1),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.tareSpinEditor.DisplayFormat.FormatString = StringResolver.Decode("", 62254);
            this.tareSpinEditor.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tareSpinEditor.EditFormat.FormatString = StringResolver.Decode("", 62254);
            this.tareSpinEditor.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.tareSpinEditor.Mask.UseMaskAsDisplayFormat = true;
            this.tareSpinEditor.Name = StringResolver.Decode("", 58515);
            this.tareSpinEditor.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnEditorButtonPressed);
            this.tareSpinEditor.EditValueChanged += new System.EventHandler(this.PostEditorPreservingSelection);
            // 
            // selectColumn
            // 
            this.selectColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.selectColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.selectColumn.Caption = StringResolver.Decode("", 58386);
            this.selectColumn.ColumnEdit = this.chartSpinEditor;
            this.selectColumn.DisplayFormat.FormatString = StringResolver.Decode("", 62254);
            this.selectColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.selectColumn.FieldName = StringResolver.Decode("", 58074);
            this.selectColumn.Name = StringResolver.Decode("", 62047);
            this.selectColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.selectColumn.Visible = true;
            this.selectColumn.VisibleIndex = 1;
            // 
            // chartSpinEditor
            // 
            this.chartSpinEditor.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.chartSpinEditor.AutoHeight = false;
            this.chartSpinEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.chartSpinEditor.DisplayFormat.FormatString = StringResolver.Decode("", 62254);
            this.chartSpinEditor.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.chartSpinEditor.EditFormat.FormatString = StringResolver.Decode("", 62254);
            this.chartSpinEditor.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.chartSpinEditor.Mask.UseMaskAsDisplayFormat = true;
            this.chartSpinEditor.Name = StringResolver.Decode("", 59328);
            this.chartSpinEditor.EditValueChanged += new System.EventHandler(this.PostEditorPreservingSelection);
            // 
            // statusColumn
            // 
            this.statusColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.statusColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.statusColumn.Caption = StringResolver.Decode("", 60108);
            this.statusColumn.ColumnEdit = this.intervalSpinEditor;
            this.statusColumn.FieldName = StringResolver.Decode("", 62427);
            this.statusColumn.Name = StringResolver.Decode("", 63168);
            this.statusColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.statusColumn.Visible = true;
            this.statusColumn.VisibleIndex = 2;
            // 
            // intervalSpinEditor
            // 
            this.intervalSpinEditor.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.intervalSpinEditor.AutoHeight = false;
            this.intervalSpinEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.intervalSpinEditor.DisplayFormat.FormatString = StringResolver.Decode("", 62254);
            this.intervalSpinEditor.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.intervalSpinEditor.EditFormat.FormatString = StringResolver.Decode("", 62254);
            this.intervalSpinEditor.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.intervalSpinEditor.Mask.UseMaskAsDisplayFormat = true;
            this.intervalSpinEditor.Name = StringResolver.Decode("", 58958);
            this.intervalSpinEditor.EditValueChanged += new System.EventHandler(this.PostEditorPreservingSelection);
            // 
            // approximationCheckEdit
            // 
            this.approximationCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.approximationCheckEdit.Location = new System.Drawing.Point(9, 9);
            this.approximationCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.approximationCheckEdit.Name = StringResolver.Decode("", 57554);
            this.approximationCheckEdit.Properties.Caption = StringResolver.Decode("", 58188);
            this.approximationCheckEdit.Size = new System.Drawing.Size(810, 19);
            this.approximationCheckEdit.TabIndex = 0;
            this.approximationCheckEdit.CheckedChanged += new System.EventHandler(this.OnApproximationSettingsChanged);
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.statusLabel.Location = new System.Drawing.Point(9, 32);
            this.statusLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.statusLabel.Name = StringResolver.Decode("", 61362);
            this.statusLabel.Size = new System.Drawing.Size(106, 20);
            this.statusLabel.TabIndex = 1;
            this.statusLabel.Text = StringResolver.Decode("", 60803);
            // 
            // approximationEdit
            // 
            this.approximationEdit.Location = new System.Drawing.Point(115, 32);
            this.approximationEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.approximationEdit.Name = StringResolver.Decode("", 58868);
            this.approximationEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.approximationEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(StringResolver.Decode("", 61171), StringResolver.Decode("", 61487))});
            this.approximationEdit.Properties.DisplayMember = StringResolver.Decode("", 61171);
            this.approximationEdit.Properties.NullText = "";
            this.approximationEdit.Properties.PopupFormMinSize = new System.Drawing.Size(10, 10);
            this.approximationEdit.Properties.PopupSizeable = false;
            this.approximationEdit.Properties.ShowFooter = false;
            this.approximationEdit.Properties.ShowHeader = false;
            this.approximationEdit.Properties.ValueMember = StringResolver.Decode("", 59219);
            this.approximationEdit.Size = new System.Drawing.Size(180, 20);
            this.approximationEdit.TabIndex = 2;
            this.approximationEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnApproximationPopup);
            this.approximationEdit.EditValueChanged += new System.EventHandler(this.OnApproximationSettingsChanged);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.okButton.Location = new System.Drawing.Point(739, 485);
            this.okButton.Margin = new System.Windows.Forms.Padding(0);
            this.okButton.Name = StringResolver.Decode("", 58608);
            this.okButton.Size = new System.Drawing.Size(80, 23);
            this.okButton.TabIndex = 100;
            this.okButton.Text = StringResolver.Decode("", 58373);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cancelButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.cancelButton.Location = new System.Drawing.Point(655, 485);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.cancelButton.Name = StringResolver.Decode("", 58824);
            this.cancelButton.Size = new System.Drawing.Size(80, 23);
            this.cancelButton.TabIndex = 99;
            this.cancelButton.Text = StringResolver.Decode("", 57349);
            // 
            // chartPictureBox
            // 
            this.chartPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartPictureBox.Location = new System.Drawing.Point(0, 0);
            this.chartPictureBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.chartPictureBox.Name = StringResolver.Decode("", 59247);
            this.chartPictureBox.Size = new System.Drawing.Size(514, 416);
            this.chartPictureBox.TabIndex = 6;
            this.chartPictureBox.TabStop = false;
            this.chartPictureBox.SizeChanged += new System.EventHandler(this.OnApproximationChanged);
            this.chartPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnChartPictureMouse);
            this.chartPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnChartPictureMouse);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Location = new System.Drawing.Point(299, 32);
            this.tabControl.Name = StringResolver.Decode("", 62877);
            this.tabControl.SelectedTabPage = this.basicPage;
            this.tabControl.Size = new System.Drawing.Size(520, 444);
            this.tabControl.TabIndex = 7;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.basicPage,
            this.autoTaringPage});
            // 
            // basicPage
            // 
            this.basicPage.Controls.Add(this.chartPictureBox);
            this.basicPage.Name = StringResolver.Decode("", 62497);
            this.basicPage.Size = new System.Drawing.Size(514, 416);
            this.basicPage.Text = StringResolver.Decode("", 58744);
            // 
            // autoTaringPage
            // 
            this.autoTaringPage.Controls.Add(this.layoutControl);
            this.autoTaringPage.Name = StringResolver.Decode("", 58980);
            this.autoTaringPage.Size = new System.Drawing.Size(514, 416);
            this.autoTaringPage.Text = StringResolver.Decode("", 60406);
            // 
            // PropertiesRegistryTaringForm
            // 
            this.AcceptButton = this.cancelButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(828, 517);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.dataGrid);
            this.Controls.Add(this.approximationEdit);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.approximationCheckEdit);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(560, 240);
            this.Name = StringResolver.Decode("", 57932);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = StringResolver.Decode("", 58619);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
            this.Load += new System.EventHandler(this.OnFormLoad);
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisY2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.autoCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationTrackBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.durationTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.approximationTrackBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.approximationTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeSelector.PropertiesDate.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeSelector.PropertiesDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeSelector.PropertiesTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoTaringButtonLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inputLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.periodLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.approximationTrackLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tolerenceTrackLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tolerenceLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoCheckLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tareSpinEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartSpinEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intervalSpinEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.approximationCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.approximationEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.basicPage.ResumeLayout(false);
            this.autoTaringPage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
