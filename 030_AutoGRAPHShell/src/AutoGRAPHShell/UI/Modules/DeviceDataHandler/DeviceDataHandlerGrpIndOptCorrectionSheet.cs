/*
 * A settings sheet whose editors are each bound through bs to one property of the bound object.
 * The constructor records layout sizes after the designer code has built the controls, and two
 * handlers use those sizes to collapse or expand sections. Choosing None in parkSearchLookup hides
 * the parkings group and sets its table row to zero height. Clearing optionsCheck hides
 * optionsPanel and shrinks optionsGrp to its header.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DeviceDataHandlerGrpIndOptCorrectionSheet : ModuleControl, IWebLookups
    {
        RowStyle parkSearchRow;
        float parkSearchHeight;
        int optionsPanelMargin;
        int optionsGrpInitialHeight;

        public DeviceDataHandlerGrpIndOptCorrectionSheet()
        {
            InitializeComponent();

            // At design time these sizes are not recorded, so both handlers depend on this
            // constructor having run at run time.
            if (DesignMode)
                return;

            // Index 5 must stay the row that parkSearchGrp is placed in by InitializeComponent;
            // that row is 91 pixels high.
            parkSearchRow = tableLayoutPanel1.RowStyles[5];

            optionsPanelMargin = optionsGrp.Padding.Vertical;
            parkSearchHeight = parkSearchRow.Height;
            // Height of optionsGrp without its panel: 83 - 44 - 16 (Padding(8) top plus bottom) =
            // 23.
            optionsGrpInitialHeight = optionsGrp.Height - optionsPanel.Height - optionsPanelMargin;
        }

        void ParkSearchLookup_EditValueChanged(object sender, EventArgs e)
        {
            parkSearchGrp.Visible = 
                (ParksSearch) parkSearchLookup.EditValue != ParksSearch.None;

            // Hiding the control alone would leave an empty 91-pixel gap, so the row is also set
            // to 0 and later restored from the saved height.
            parkSearchRow.Height = parkSearchGrp.Visible ? parkSearchHeight : 0f;
        }

        void Options_CheckedChanged(object sender, EventArgs e)
        {
            optionsPanel.Visible = optionsCheck.Checked;
            // Expanded gives 44 + 16 + 23 = 83, the designer height; collapsed gives 23 + 4 = 27.
            optionsGrp.Height = optionsPanel.Visible ? optionsPanel.Height + optionsPanelMargin + optionsGrpInitialHeight : optionsGrpInitialHeight + 4;
        }

        /// <summary>
        /// Pairs each ParksSearch value with the caption shown for it; the handler hides the group
        /// only for None.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] parkSearchLookUpEditItems = new LookUpEditItem[] {
            new LookUpEditItem(ParksSearch.None, "None"),
            new LookUpEditItem(ParksSearch.Before, "Server-side"),
            new LookUpEditItem(ParksSearch.Between, "Composed from GPS")
        };

        [Translatable]
        public LookUpEditItem[] distanceCalculationLookUpEditItems = new LookUpEditItem[] {
            new LookUpEditItem(DistanceCalculation.FromServerObject, "Server-side"),
            new LookUpEditItem(DistanceCalculation.FromGpsCoordinates, "Composed from GPS")
        };

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Module Designer"

        IContainer components;
        LookUpEdit parkSearchLookup;
        CheckEdit emptyDataCheckEdit;
        LabelControl maxParkLength;
        LabelControl minParkLength;
        SpinEdit maxParkLengthSpin;
        SpinEdit minParkLengthSpin;
        LabelControl speedSearchLabel;
        LabelControl parkSearchLabel;
        LookUpEdit distance2minSpeedLookup;
        CheckEdit ignoreOutsideDatesEdit;
        TableLayoutPanel tableLayoutPanel1;
        GroupControl parkSearchGrp;
        CheckEdit emptyDataFlagsCheck;
        GroupControl optionsGrp;
        SpinEdit distImpSensUserDefinedSpin;
        LabelControl distImpSensUserDefinedLabel;
        SpinEdit sensorAverageSizeSpin;
        LabelControl sensorAverageSizeLabel;
        CheckEdit optionsCheck;
        PanelControl optionsPanel;
        GroupControl datesGrp;
        DateEdit minDateEdit;
        DateEdit maxDateEdit;
        LabelControl maxDateLabel;
        LabelControl minDateLabel;
        SpinEdit sampleSizeSpin;
        CheckEdit sampleSizeCheckEdit;
        LabelControl sampleSizeLabel;

        /// <summary>
        /// Places the controls in a 10-row table and wires both handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.ignoreOutsideDatesEdit = new DevExpress.XtraEditors.CheckEdit();
            this.distance2minSpeedLookup = new DevExpress.XtraEditors.LookUpEdit();
            this.speedSearchLabel = new DevExpress.XtraEditors.LabelControl();
            this.minParkLengthSpin = new DevExpress.XtraEditors.SpinEdit();
            this.minParkLength = new DevExpress.XtraEditors.LabelControl();
            this.maxParkLengthSpin = new DevExpress.XtraEditors.SpinEdit();
            this.maxParkLength = new DevExpress.XtraEditors.LabelControl();
            this.parkSearchLookup = new DevExpress.XtraEditors.LookUpEdit();
            this.parkSearchLabel = new DevExpress.XtraEditors.LabelControl();
            this.emptyDataCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.optionsGrp = new DevExpress.XtraEditors.GroupControl();
            this.optionsPanel = new DevExpress.XtraEditors.PanelControl();
            this.distImpSensUserDefinedSpin = new DevExpress.XtraEditors.SpinEdit();
            this.distImpSensUserDefinedLabel = new DevExpress.XtraEditors.LabelControl();
            this.sensorAverageSizeSpin = new DevExpress.XtraEditors.SpinEdit();
            this.sensorAverageSizeLabel = new DevExpress.XtraEditors.LabelControl();
            this.optionsCheck = new DevExpress.XtraEditors.CheckEdit();
            this.datesGrp = new DevExpress.XtraEditors.GroupControl();
            this.minDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.minDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.maxDateEdit = new DevExpress.XtraEditors.DateEdit();
            this.maxDateLabel = new DevExpress.XtraEditors.LabelControl();
            this.parkSearchGrp = new DevExpress.XtraEditors.GroupControl();
            this.emptyDataFlagsCheck = new DevExpress.XtraEditors.CheckEdit();
            this.sampleSizeCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.sampleSizeSpin = new DevExpress.XtraEditors.SpinEdit();
            this.sampleSizeLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ignoreOutsideDatesEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.distance2minSpeedLookup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minParkLengthSpin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxParkLengthSpin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parkSearchLookup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptyDataCheckEdit.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionsGrp)).BeginInit();
            this.optionsGrp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optionsPanel)).BeginInit();
            this.optionsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.distImpSensUserDefinedSpin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sensorAverageSizeSpin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.datesGrp)).BeginInit();
            this.datesGrp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.minDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parkSearchGrp)).BeginInit();
            this.parkSearchGrp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.emptyDataFlagsCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleSizeCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleSizeSpin.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ignoreOutsideDatesEdit
            // 
            this.ignoreOutsideDatesEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.ignoreOutsideDatesEdit, 3);
            this.ignoreOutsideDatesEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ConsiderOnlyPointsIn", true));
            this.ignoreOutsideDatesEdit.Location = new System.Drawing.Point(12, 239);
            this.ignoreOutsideDatesEdit.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.ignoreOutsideDatesEdit.Name = "ignoreOutsideDatesEdit";
            this.ignoreOutsideDatesEdit.Properties.Caption = "Consider only reports at the dates selected above";
            this.ignoreOutsideDatesEdit.Size = new System.Drawing.Size(348, 19);
            this.ignoreOutsideDatesEdit.TabIndex = 10;
            // 
            // distance2minSpeedLookup
            // 
            this.distance2minSpeedLookup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.distance2minSpeedLookup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "CalculateDistThere", true));
            this.distance2minSpeedLookup.Location = new System.Drawing.Point(288, 215);
            this.distance2minSpeedLookup.Margin = new System.Windows.Forms.Padding(0);
            this.distance2minSpeedLookup.Name = "distance2minSpeedLookup";
            this.distance2minSpeedLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.distance2minSpeedLookup.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayValue", "Column1")});
            this.distance2minSpeedLookup.Properties.DisplayMember = "DisplayValue";
            this.distance2minSpeedLookup.Properties.NullText = "";
            this.distance2minSpeedLookup.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.distance2minSpeedLookup.Properties.ShowFooter = false;
            this.distance2minSpeedLookup.Properties.ShowHeader = false;
            this.distance2minSpeedLookup.Properties.ValueMember = "EnumValue";
            this.distance2minSpeedLookup.Size = new System.Drawing.Size(72, 20);
            this.distance2minSpeedLookup.TabIndex = 9;
            // 
            // speedSearchLabel
            // 
            this.speedSearchLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.speedSearchLabel, 2);
            this.speedSearchLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.speedSearchLabel.Location = new System.Drawing.Point(0, 215);
            this.speedSearchLabel.Margin = new System.Windows.Forms.Padding(0);
            this.speedSearchLabel.Name = "speedSearchLabel";
            this.speedSearchLabel.Size = new System.Drawing.Size(288, 20);
            this.speedSearchLabel.TabIndex = 8;
            this.speedSearchLabel.Text = "Speed Search";
            // 
            // minParkLengthSpin
            // 
            this.minParkLengthSpin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.minParkLengthSpin.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SearchParkLowBound", true));
            this.minParkLengthSpin.EditValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.minParkLengthSpin.Location = new System.Drawing.Point(278, 53);
            this.minParkLengthSpin.Margin = new System.Windows.Forms.Padding(0);
            this.minParkLengthSpin.Name = "minParkLengthSpin";
            this.minParkLengthSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.minParkLengthSpin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.minParkLengthSpin.Properties.Mask.EditMask = "N0";
            this.minParkLengthSpin.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.minParkLengthSpin.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.minParkLengthSpin.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.minParkLengthSpin.Size = new System.Drawing.Size(72, 20);
            this.minParkLengthSpin.TabIndex = 3;
            // 
            // minParkLength
            // 
            this.minParkLength.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.minParkLength.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.minParkLength.Location = new System.Drawing.Point(10, 53);
            this.minParkLength.Margin = new System.Windows.Forms.Padding(0);
            this.minParkLength.Name = "minParkLength";
            this.minParkLength.Size = new System.Drawing.Size(268, 20);
            this.minParkLength.TabIndex = 2;
            this.minParkLength.Text = "Longer than";
            // 
            // maxParkLengthSpin
            // 
            this.maxParkLengthSpin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.maxParkLengthSpin.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "MaximumParkMinutes", true));
            this.maxParkLengthSpin.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.maxParkLengthSpin.Location = new System.Drawing.Point(278, 29);
            this.maxParkLengthSpin.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.maxParkLengthSpin.Name = "maxParkLengthSpin";
            this.maxParkLengthSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.maxParkLengthSpin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.maxParkLengthSpin.Properties.Mask.EditMask = "N0";
            this.maxParkLengthSpin.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.maxParkLengthSpin.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.maxParkLengthSpin.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.maxParkLengthSpin.Size = new System.Drawing.Size(72, 20);
            this.maxParkLengthSpin.TabIndex = 1;
            // 
            // maxParkLength
            // 
            this.maxParkLength.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.maxParkLength.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.maxParkLength.Location = new System.Drawing.Point(10, 29);
            this.maxParkLength.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.maxParkLength.Name = "maxParkLength";
            this.maxParkLength.Size = new System.Drawing.Size(268, 20);
            this.maxParkLength.TabIndex = 0;
            this.maxParkLength.Text = "Up to";
            // 
            // parkSearchLookup
            // 
            this.parkSearchLookup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.parkSearchLookup.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SearchParks", true));
            this.parkSearchLookup.Location = new System.Drawing.Point(288, 100);
            this.parkSearchLookup.Margin = new System.Windows.Forms.Padding(0);
            this.parkSearchLookup.Name = "parkSearchLookup";
            this.parkSearchLookup.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.parkSearchLookup.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DisplayValue", "Column1")});
            this.parkSearchLookup.Properties.DisplayMember = "DisplayValue";
            this.parkSearchLookup.Properties.NullText = "";
            this.parkSearchLookup.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.parkSearchLookup.Properties.ShowFooter = false;
            this.parkSearchLookup.Properties.ShowHeader = false;
            this.parkSearchLookup.Properties.ValueMember = "EnumValue";
            this.parkSearchLookup.Size = new System.Drawing.Size(72, 20);
            this.parkSearchLookup.TabIndex = 6;
            this.parkSearchLookup.EditValueChanged += new System.EventHandler(this.ParkSearchLookup_EditValueChanged);
            // 
            // parkSearchLabel
            // 
            this.parkSearchLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.parkSearchLabel, 2);
            this.parkSearchLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.parkSearchLabel.Location = new System.Drawing.Point(0, 100);
            this.parkSearchLabel.Margin = new System.Windows.Forms.Padding(0);
            this.parkSearchLabel.Name = "parkSearchLabel";
            this.parkSearchLabel.Size = new System.Drawing.Size(288, 20);
            this.parkSearchLabel.TabIndex = 5;
            this.parkSearchLabel.Text = "Search Parkings";
            // 
            // emptyDataCheckEdit
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.emptyDataCheckEdit, 3);
            this.emptyDataCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "OmitUseless", true));
            this.emptyDataCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.emptyDataCheckEdit.Location = new System.Drawing.Point(0, 48);
            this.emptyDataCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            this.emptyDataCheckEdit.Name = "emptyDataCheckEdit";
            this.emptyDataCheckEdit.Properties.Caption = "Omit empty messages";
            this.emptyDataCheckEdit.Size = new System.Drawing.Size(360, 19);
            this.emptyDataCheckEdit.TabIndex = 3;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tableLayoutPanel1.Controls.Add(this.optionsGrp, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.datesGrp, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.ignoreOutsideDatesEdit, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.distance2minSpeedLookup, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.speedSearchLabel, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.parkSearchGrp, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.parkSearchLookup, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.parkSearchLabel, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.emptyDataFlagsCheck, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.emptyDataCheckEdit, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.sampleSizeCheckEdit, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.sampleSizeSpin, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.sampleSizeLabel, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 10;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(360, 500);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // optionsGrp
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.optionsGrp, 3);
            this.optionsGrp.Controls.Add(this.optionsPanel);
            this.optionsGrp.Controls.Add(this.optionsCheck);
            this.optionsGrp.Dock = System.Windows.Forms.DockStyle.Top;
            this.optionsGrp.Location = new System.Drawing.Point(0, 358);
            this.optionsGrp.Margin = new System.Windows.Forms.Padding(0);
            this.optionsGrp.Name = "optionsGrp";
            this.optionsGrp.Padding = new System.Windows.Forms.Padding(8);
            this.optionsGrp.Size = new System.Drawing.Size(360, 83);
            this.optionsGrp.TabIndex = 12;
            // 
            // optionsPanel
            // 
            this.optionsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.optionsPanel.Controls.Add(this.distImpSensUserDefinedSpin);
            this.optionsPanel.Controls.Add(this.distImpSensUserDefinedLabel);
            this.optionsPanel.Controls.Add(this.sensorAverageSizeSpin);
            this.optionsPanel.Controls.Add(this.sensorAverageSizeLabel);
            this.optionsPanel.Location = new System.Drawing.Point(10, 29);
            this.optionsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.optionsPanel.Name = "optionsPanel";
            this.optionsPanel.Size = new System.Drawing.Size(340, 44);
            this.optionsPanel.TabIndex = 1;
            // 
            // distImpSensUserDefinedSpin
            // 
            this.distImpSensUserDefinedSpin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.distImpSensUserDefinedSpin.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "DistanceImpulsesPerKmUserDefined", true));
            this.distImpSensUserDefinedSpin.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.distImpSensUserDefinedSpin.Location = new System.Drawing.Point(268, 24);
            this.distImpSensUserDefinedSpin.Margin = new System.Windows.Forms.Padding(0);
            this.distImpSensUserDefinedSpin.Name = "distImpSensUserDefinedSpin";
            this.distImpSensUserDefinedSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.distImpSensUserDefinedSpin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.distImpSensUserDefinedSpin.Properties.Mask.EditMask = "N0";
            this.distImpSensUserDefinedSpin.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.distImpSensUserDefinedSpin.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.distImpSensUserDefinedSpin.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.distImpSensUserDefinedSpin.Size = new System.Drawing.Size(72, 20);
            this.distImpSensUserDefinedSpin.TabIndex = 3;
            // 
            // distImpSensUserDefinedLabel
            // 
            this.distImpSensUserDefinedLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.distImpSensUserDefinedLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.distImpSensUserDefinedLabel.Location = new System.Drawing.Point(0, 24);
            this.distImpSensUserDefinedLabel.Margin = new System.Windows.Forms.Padding(0);
            this.distImpSensUserDefinedLabel.Name = "distImpSensUserDefinedLabel";
            this.distImpSensUserDefinedLabel.Size = new System.Drawing.Size(268, 20);
            this.distImpSensUserDefinedLabel.TabIndex = 2;
            this.distImpSensUserDefinedLabel.Text = "Impulses per km";
            // 
            // sensorAverageSizeSpin
            // 
            this.sensorAverageSizeSpin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sensorAverageSizeSpin.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "DistanceImpulsesPerKmApprox", true));
            this.sensorAverageSizeSpin.EditValue = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.sensorAverageSizeSpin.Location = new System.Drawing.Point(268, 0);
            this.sensorAverageSizeSpin.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.sensorAverageSizeSpin.Name = "sensorAverageSizeSpin";
            this.sensorAverageSizeSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.sensorAverageSizeSpin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.sensorAverageSizeSpin.Properties.Mask.EditMask = "N0";
            this.sensorAverageSizeSpin.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.sensorAverageSizeSpin.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.sensorAverageSizeSpin.Properties.MinValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.sensorAverageSizeSpin.Size = new System.Drawing.Size(72, 20);
            this.sensorAverageSizeSpin.TabIndex = 1;
            // 
            // sensorAverageSizeLabel
            // 
            this.sensorAverageSizeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.sensorAverageSizeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.sensorAverageSizeLabel.Location = new System.Drawing.Point(0, 0);
            this.sensorAverageSizeLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.sensorAverageSizeLabel.Name = "sensorAverageSizeLabel";
            this.sensorAverageSizeLabel.Size = new System.Drawing.Size(268, 20);
            this.sensorAverageSizeLabel.TabIndex = 0;
            this.sensorAverageSizeLabel.Text = "Less than";
            // 
            // optionsCheck
            // 
            this.optionsCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsCheck.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "Options", true));
            this.optionsCheck.EditValue = true;
            this.optionsCheck.Location = new System.Drawing.Point(0, 0);
            this.optionsCheck.Margin = new System.Windows.Forms.Padding(0);
            this.optionsCheck.Name = "optionsCheck";
            this.optionsCheck.Properties.Caption = "Options";
            this.optionsCheck.Size = new System.Drawing.Size(360, 19);
            this.optionsCheck.TabIndex = 0;
            this.optionsCheck.CheckedChanged += new System.EventHandler(this.Options_CheckedChanged);
            // 
            // datesGrp
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.datesGrp, 3);
            this.datesGrp.Controls.Add(this.minDateEdit);
            this.datesGrp.Controls.Add(this.minDateLabel);
            this.datesGrp.Controls.Add(this.maxDateEdit);
            this.datesGrp.Controls.Add(this.maxDateLabel);
            this.datesGrp.Dock = System.Windows.Forms.DockStyle.Top;
            this.datesGrp.Location = new System.Drawing.Point(0, 267);
            this.datesGrp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.datesGrp.Name = "datesGrp";
            this.datesGrp.Padding = new System.Windows.Forms.Padding(8);
            this.datesGrp.Size = new System.Drawing.Size(360, 83);
            this.datesGrp.TabIndex = 11;
            this.datesGrp.Text = "Consider only reports between";
            // 
            // minDateEdit
            // 
            this.minDateEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.minDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "MinimumDate", true));
            this.minDateEdit.EditValue = new System.DateTime(2014, 10, 15, 0, 0, 0, 0);
            this.minDateEdit.Location = new System.Drawing.Point(230, 53);
            this.minDateEdit.Margin = new System.Windows.Forms.Padding(0);
            this.minDateEdit.Name = "minDateEdit";
            this.minDateEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.minDateEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.minDateEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.minDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.minDateEdit.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.minDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.minDateEdit.Properties.CalendarTimeProperties.Mask.EditMask = "t";
            this.minDateEdit.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = true;
            this.minDateEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.minDateEdit.Properties.Mask.EditMask = "g";
            this.minDateEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.minDateEdit.Properties.ShowToday = false;
            this.minDateEdit.Size = new System.Drawing.Size(120, 20);
            this.minDateEdit.TabIndex = 3;
            // 
            // minDateLabel
            // 
            this.minDateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.minDateLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.minDateLabel.Location = new System.Drawing.Point(10, 53);
            this.minDateLabel.Margin = new System.Windows.Forms.Padding(0);
            this.minDateLabel.Name = "minDateLabel";
            this.minDateLabel.Size = new System.Drawing.Size(220, 20);
            this.minDateLabel.TabIndex = 2;
            this.minDateLabel.Text = "Minimum date and time";
            // 
            // maxDateEdit
            // 
            this.maxDateEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.maxDateEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "MaximumDate", true));
            this.maxDateEdit.EditValue = new System.DateTime(2014, 4, 15, 0, 0, 0, 0);
            this.maxDateEdit.Location = new System.Drawing.Point(230, 29);
            this.maxDateEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.maxDateEdit.Name = "maxDateEdit";
            this.maxDateEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.maxDateEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.maxDateEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.maxDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.maxDateEdit.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.maxDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.maxDateEdit.Properties.CalendarTimeProperties.Mask.EditMask = "t";
            this.maxDateEdit.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = true;
            this.maxDateEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.maxDateEdit.Properties.Mask.EditMask = "g";
            this.maxDateEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.maxDateEdit.Properties.ShowToday = false;
            this.maxDateEdit.Size = new System.Drawing.Size(120, 20);
            this.maxDateEdit.TabIndex = 1;
            // 
            // maxDateLabel
            // 
            this.maxDateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.maxDateLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.maxDateLabel.Location = new System.Drawing.Point(10, 29);
            this.maxDateLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.maxDateLabel.Name = "maxDateLabel";
            this.maxDateLabel.Size = new System.Drawing.Size(220, 20);
            this.maxDateLabel.TabIndex = 0;
            this.maxDateLabel.Text = "Maximum date and time";
            // 
            // parkSearchGrp
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.parkSearchGrp, 3);
            this.parkSearchGrp.Controls.Add(this.minParkLengthSpin);
            this.parkSearchGrp.Controls.Add(this.minParkLength);
            this.parkSearchGrp.Controls.Add(this.maxParkLengthSpin);
            this.parkSearchGrp.Controls.Add(this.maxParkLength);
            this.parkSearchGrp.Dock = System.Windows.Forms.DockStyle.Top;
            this.parkSearchGrp.Location = new System.Drawing.Point(0, 124);
            this.parkSearchGrp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.parkSearchGrp.Name = "parkSearchGrp";
            this.parkSearchGrp.Padding = new System.Windows.Forms.Padding(8);
            this.parkSearchGrp.Size = new System.Drawing.Size(360, 83);
            this.parkSearchGrp.TabIndex = 7;
            this.parkSearchGrp.Text = "Parkings search";
            // 
            // emptyDataFlagsCheck
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.emptyDataFlagsCheck, 3);
            this.emptyDataFlagsCheck.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "EmptyFlags", true));
            this.emptyDataFlagsCheck.Dock = System.Windows.Forms.DockStyle.Top;
            this.emptyDataFlagsCheck.Location = new System.Drawing.Point(0, 72);
            this.emptyDataFlagsCheck.Margin = new System.Windows.Forms.Padding(0);
            this.emptyDataFlagsCheck.Name = "emptyDataFlagsCheck";
            this.emptyDataFlagsCheck.Properties.Caption = "Remove empty data from flags too";
            this.emptyDataFlagsCheck.Size = new System.Drawing.Size(360, 19);
            this.emptyDataFlagsCheck.TabIndex = 4;
            // 
            // sampleSizeCheckEdit
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.sampleSizeCheckEdit, 3);
            this.sampleSizeCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "OmitRandom", true));
            this.sampleSizeCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.sampleSizeCheckEdit.Location = new System.Drawing.Point(0, 24);
            this.sampleSizeCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            this.sampleSizeCheckEdit.Name = "sampleSizeCheckEdit";
            this.sampleSizeCheckEdit.Properties.Caption = "Omit random messages";
            this.sampleSizeCheckEdit.Size = new System.Drawing.Size(360, 19);
            this.sampleSizeCheckEdit.TabIndex = 2;
            // 
            // sampleSizeSpin
            // 
            this.sampleSizeSpin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sampleSizeSpin.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SampleSize", true));
            this.sampleSizeSpin.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.sampleSizeSpin.Location = new System.Drawing.Point(288, 0);
            this.sampleSizeSpin.Margin = new System.Windows.Forms.Padding(0);
            this.sampleSizeSpin.Name = "sampleSizeSpin";
            this.sampleSizeSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.sampleSizeSpin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.sampleSizeSpin.Properties.Mask.EditMask = "N0";
            this.sampleSizeSpin.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.sampleSizeSpin.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.sampleSizeSpin.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.sampleSizeSpin.Size = new System.Drawing.Size(72, 20);
            this.sampleSizeSpin.TabIndex = 1;
            // 
            // sampleSizeLabel
            // 
            this.sampleSizeLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tableLayoutPanel1.SetColumnSpan(this.sampleSizeLabel, 2);
            this.sampleSizeLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.sampleSizeLabel.Location = new System.Drawing.Point(0, 0);
            this.sampleSizeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.sampleSizeLabel.Name = "sampleSizeLabel";
            this.sampleSizeLabel.Size = new System.Drawing.Size(288, 20);
            this.sampleSizeLabel.TabIndex = 0;
            this.sampleSizeLabel.Text = "Reduce sample";
            // 
            // DeviceDataHandlerGrpIndOptCorrectionSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "DeviceDataHandlerGrpIndOptCorrectionSheet";
            this.Size = new System.Drawing.Size(360, 500);
            this.Text = "Correction";
            this.Load += new System.EventHandler(this.ModuleGroup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ignoreOutsideDatesEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.distance2minSpeedLookup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minParkLengthSpin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxParkLengthSpin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parkSearchLookup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptyDataCheckEdit.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optionsGrp)).EndInit();
            this.optionsGrp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.optionsPanel)).EndInit();
            this.optionsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.distImpSensUserDefinedSpin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sensorAverageSizeSpin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.datesGrp)).EndInit();
            this.datesGrp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.minDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parkSearchGrp)).EndInit();
            this.parkSearchGrp.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.emptyDataFlagsCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleSizeCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sampleSizeSpin.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
