/*
 * Builds a settings sheet of DevExpress editors for correction options, with each editor bound by
 * data binding to a property of the same name. The two lookup arrays are attached to the two
 * lookup editors on Load, and each editor stores the Value of the chosen item. The constructor
 * first saves the park search row height and the chrome around the defaults panel. The two event
 * handlers use those saved values to collapse and restore their sections.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler {
    public partial class DeviceDataHandlerGrpIndOptCorrectionSheet : ModuleControl, IWebLookups {
        #region Private

        /// <summary>
        /// Choices for cmbParkSearch, and its row count on Load. Choosing Off hides the park search
        /// group.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] parkSearchLookUpEditItems = new LookUpEditItem[] {
                                          new LookUpEditItem(AutoGRAPHShell.Modules.DeviceDataHandler.ParksSearch.Off , "Off"),
                                          new LookUpEditItem(AutoGRAPHShell.Modules.DeviceDataHandler.ParksSearch.StopIssue, "Stop Issue"),
                                          new LookUpEditItem(AutoGRAPHShell.Modules.DeviceDataHandler.ParksSearch.ParkIssue, "Park Issue") };

        /// <summary>
        /// Choices for cmbCalculateDistanceBy. It has no Off entry, so no section depends on it.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] distanceCalculationLookUpEditItems = new LookUpEditItem[] {
                                          new LookUpEditItem(AutoGRAPHShell.Modules.DeviceDataHandler.DistanceCalculation.StopIssue, "Stop Issue"),
                                          new LookUpEditItem(AutoGRAPHShell.Modules.DeviceDataHandler.DistanceCalculation.ParkIssue, "Park Issue") };

        LookUpEdit cmbParkSearch;
        CheckEdit chkDeviceTimeCorrection;
        LabelControl lblParkSearchStart;
        LabelControl lblParkSearchInterval;
        SpinEdit spcParkSearchStart;
        SpinEdit spcParkSearchInterval;
        LabelControl lblCalculateDistance;
        LabelControl lblCalculateDistanceBy;
        LookUpEdit cmbCalculateDistanceBy;
        CheckEdit chkApplyUniformTime;
        /// <summary>
        /// Row 5 of panelMain, which holds grpParkSearch. Its height is set to zero to collapse the
        /// row.
        /// </summary>
        RowStyle rowStyle8;
        /// <summary>
        /// The designer height of row 5 (91), kept so that the row can be restored.
        /// </summary>
        float rowStyle8Height;

        TableLayoutPanel panelMain;
        GroupControl grpParkSearch;
        CheckEdit chkAbortTestOnStop;
        GroupControl grpDefaults;
        SpinEdit spcDefaultUsageMax;
        LabelControl lblDefaultUsageMax;
        SpinEdit spcDefaultUsageMin;
        LabelControl lblDefaultUsageMin;
        CheckEdit chkApplyDefaults;
        PanelControl panelDefaults;
        GroupControl grpUniformTime;
        DateEdit dtpStart;
        DateEdit dtpEnd;
        LabelControl lblStart;
        LabelControl lblEnd;
        SpinEdit spcMinMoving;
        CheckEdit chkChangeRecordIntervals;
        LabelControl lblMinMoving;

        System.ComponentModel.IContainer components;
        /// <summary>
        /// Height of grpDefaults outside its panel and padding. With the designer sizes, this is 83
        /// - 44 - 16 = 23.
        /// </summary>
        int additionalHeight;
        /// <summary>
        /// Holds the vertical padding of grpDefaults, 8 + 8 = 16, and not a width.
        /// </summary>
        int additionalWidth;

        #endregion

        #region Code

        public DeviceDataHandlerGrpIndOptCorrectionSheet() {
            InitializeComponent();

            // Returns before any measuring, so the designer layout stays as drawn.
            if (DesignMode)
                return;

            rowStyle8 = panelMain.RowStyles[5];
            rowStyle8Height = rowStyle8.Height;
            var padding = grpDefaults.Padding;
            additionalWidth = padding.Vertical;
            additionalHeight = grpDefaults.Height - panelDefaults.Height - additionalWidth;
        }

        /// <summary>
        /// The cast assumes EditValue holds a ParksSearch value from the bound item's Value member.
        /// </summary>
        void ParkSearch_EditValueChanged(object sender, EventArgs e) {
            grpParkSearch.Visible = (ParksSearch)cmbParkSearch.EditValue != ParksSearch.Off;
            rowStyle8.Height = grpParkSearch.Visible ? rowStyle8Height : 0;
        }

        void Defaults_CheckedChanged(object sender, EventArgs e) {
            panelDefaults.Visible = chkApplyDefaults.Checked;
            // With the designer sizes, the checked state gives 44 + 16 + 23 = 83, the original
            // height. The unchecked state gives 23 + 4 = 27, which leaves the header and checkbox
            // in view.
            grpDefaults.Height = panelDefaults.Visible ? panelDefaults.Height + additionalWidth + additionalHeight : additionalHeight + 4;
        }

        void DeviceDataHandlerPreferencesCorrectionSheet_Load(object sender, EventArgs e) {
            cmbParkSearch.Properties.DataSource = parkSearchLookUpEditItems;
            // Setting DropDownRows to the item count (3 here, 2 below) shows every choice without
            // scrolling.
            cmbParkSearch.Properties.DropDownRows = parkSearchLookUpEditItems.Length;
            cmbCalculateDistanceBy.Properties.DataSource = distanceCalculationLookUpEditItems;
            cmbCalculateDistanceBy.Properties.DropDownRows = distanceCalculationLookUpEditItems.Length;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.chkChangeRecordIntervals = new DevExpress.XtraEditors.CheckEdit();
            this.cmbCalculateDistanceBy = new DevExpress.XtraEditors.LookUpEdit();
            this.lblCalculateDistanceBy = new DevExpress.XtraEditors.LabelControl();
            this.spcParkSearchInterval = new DevExpress.XtraEditors.SpinEdit();
            this.lblParkSearchInterval = new DevExpress.XtraEditors.LabelControl();
            this.spcParkSearchStart = new DevExpress.XtraEditors.SpinEdit();
            this.lblParkSearchStart = new DevExpress.XtraEditors.LabelControl();
            this.cmbParkSearch = new DevExpress.XtraEditors.LookUpEdit();
            this.lblCalculateDistance = new DevExpress.XtraEditors.LabelControl();
            this.chkDeviceTimeCorrection = new DevExpress.XtraEditors.CheckEdit();
            this.panelMain = new System.Windows.Forms.TableLayoutPanel();
            this.grpDefaults = new DevExpress.XtraEditors.GroupControl();
            this.panelDefaults = new DevExpress.XtraEditors.PanelControl();
            this.spcDefaultUsageMax = new DevExpress.XtraEditors.SpinEdit();
            this.lblDefaultUsageMax = new DevExpress.XtraEditors.LabelControl();
            this.spcDefaultUsageMin = new DevExpress.XtraEditors.SpinEdit();
            this.lblDefaultUsageMin = new DevExpress.XtraEditors.LabelControl();
            this.chkApplyDefaults = new DevExpress.XtraEditors.CheckEdit();
            this.grpUniformTime = new DevExpress.XtraEditors.GroupControl();
            this.dtpEnd = new DevExpress.XtraEditors.DateEdit();
            this.lblEnd = new DevExpress.XtraEditors.LabelControl();
            this.dtpStart = new DevExpress.XtraEditors.DateEdit();
            this.lblStart = new DevExpress.XtraEditors.LabelControl();
            this.grpParkSearch = new DevExpress.XtraEditors.GroupControl();
            this.chkAbortTestOnStop = new DevExpress.XtraEditors.CheckEdit();
            this.chkApplyUniformTime = new DevExpress.XtraEditors.CheckEdit();
            this.spcMinMoving = new DevExpress.XtraEditors.SpinEdit();
            this.lblMinMoving = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkChangeRecordIntervals.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCalculateDistanceBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcParkSearchInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcParkSearchStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbParkSearch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDeviceTimeCorrection.Properties)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpDefaults)).BeginInit();
            this.grpDefaults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDefaults)).BeginInit();
            this.panelDefaults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spcDefaultUsageMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcDefaultUsageMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkApplyDefaults.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpUniformTime)).BeginInit();
            this.grpUniformTime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dtpEnd.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpStart.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpParkSearch)).BeginInit();
            this.grpParkSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkAbortTestOnStop.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkApplyUniformTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcMinMoving.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkChangeRecordIntervals
            // 
            this.chkChangeRecordIntervals.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.panelMain.SetColumnSpan(this.chkChangeRecordIntervals, 3);
            this.chkChangeRecordIntervals.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ChangeRecordIntervals", true));
            this.chkChangeRecordIntervals.Location = new System.Drawing.Point(12, 239);
            this.chkChangeRecordIntervals.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.chkChangeRecordIntervals.Name = "chkChangeRecordIntervals";
            this.chkChangeRecordIntervals.Properties.Caption = "Change Record Intervals";
            this.chkChangeRecordIntervals.Size = new System.Drawing.Size(348, 19);
            this.chkChangeRecordIntervals.TabIndex = 10;
            // 
            // cmbCalculateDistanceBy
            // 
            this.cmbCalculateDistanceBy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbCalculateDistanceBy.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "DistanceCalculation", true));
            this.cmbCalculateDistanceBy.Location = new System.Drawing.Point(288, 215);
            this.cmbCalculateDistanceBy.Margin = new System.Windows.Forms.Padding(0);
            this.cmbCalculateDistanceBy.Name = "cmbCalculateDistanceBy";
            this.cmbCalculateDistanceBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbCalculateDistanceBy.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Display")});
            this.cmbCalculateDistanceBy.Properties.DisplayMember = "Display";
            this.cmbCalculateDistanceBy.Properties.NullText = "";
            this.cmbCalculateDistanceBy.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.cmbCalculateDistanceBy.Properties.ShowFooter = false;
            this.cmbCalculateDistanceBy.Properties.ShowHeader = false;
            this.cmbCalculateDistanceBy.Properties.ValueMember = "Value";
            this.cmbCalculateDistanceBy.Size = new System.Drawing.Size(72, 20);
            this.cmbCalculateDistanceBy.TabIndex = 9;
            // 
            // lblCalculateDistanceBy
            // 
            this.lblCalculateDistanceBy.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.panelMain.SetColumnSpan(this.lblCalculateDistanceBy, 2);
            this.lblCalculateDistanceBy.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCalculateDistanceBy.Location = new System.Drawing.Point(0, 215);
            this.lblCalculateDistanceBy.Margin = new System.Windows.Forms.Padding(0);
            this.lblCalculateDistanceBy.Name = "lblCalculateDistanceBy";
            this.lblCalculateDistanceBy.Size = new System.Drawing.Size(288, 20);
            this.lblCalculateDistanceBy.TabIndex = 8;
            this.lblCalculateDistanceBy.Text = "Calculate Distance By:";
            // 
            // spcParkSearchInterval
            // 
            this.spcParkSearchInterval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spcParkSearchInterval.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ParkSearchInterval", true));
            this.spcParkSearchInterval.EditValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.spcParkSearchInterval.Location = new System.Drawing.Point(278, 53);
            this.spcParkSearchInterval.Margin = new System.Windows.Forms.Padding(0);
            this.spcParkSearchInterval.Name = "spcParkSearchInterval";
            this.spcParkSearchInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spcParkSearchInterval.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spcParkSearchInterval.Properties.Mask.EditMask = "n0";
            this.spcParkSearchInterval.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spcParkSearchInterval.Properties.MaxValue = new decimal(new int[] {
            600,
            0,
            0,
            0});
            this.spcParkSearchInterval.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spcParkSearchInterval.Size = new System.Drawing.Size(72, 20);
            this.spcParkSearchInterval.TabIndex = 3;
            // 
            // lblParkSearchInterval
            // 
            this.lblParkSearchInterval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lblParkSearchInterval.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblParkSearchInterval.Location = new System.Drawing.Point(10, 53);
            this.lblParkSearchInterval.Margin = new System.Windows.Forms.Padding(0);
            this.lblParkSearchInterval.Name = "lblParkSearchInterval";
            this.lblParkSearchInterval.Size = new System.Drawing.Size(268, 20);
            this.lblParkSearchInterval.TabIndex = 2;
            this.lblParkSearchInterval.Text = "Search Length (Minutes):";
            // 
            // spcParkSearchStart
            // 
            this.spcParkSearchStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spcParkSearchStart.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ParkSearchStart", true));
            this.spcParkSearchStart.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spcParkSearchStart.Location = new System.Drawing.Point(278, 29);
            this.spcParkSearchStart.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.spcParkSearchStart.Name = "spcParkSearchStart";
            this.spcParkSearchStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spcParkSearchStart.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spcParkSearchStart.Properties.Mask.EditMask = "n0";
            this.spcParkSearchStart.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spcParkSearchStart.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spcParkSearchStart.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spcParkSearchStart.Size = new System.Drawing.Size(72, 20);
            this.spcParkSearchStart.TabIndex = 1;
            // 
            // lblParkSearchStart
            // 
            this.lblParkSearchStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lblParkSearchStart.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblParkSearchStart.Location = new System.Drawing.Point(10, 29);
            this.lblParkSearchStart.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lblParkSearchStart.Name = "lblParkSearchStart";
            this.lblParkSearchStart.Size = new System.Drawing.Size(268, 20);
            this.lblParkSearchStart.TabIndex = 0;
            this.lblParkSearchStart.Text = "Search Start (Minutes):";
            // 
            // cmbParkSearch
            // 
            this.cmbParkSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbParkSearch.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ParkSearch", true));
            this.cmbParkSearch.Location = new System.Drawing.Point(288, 100);
            this.cmbParkSearch.Margin = new System.Windows.Forms.Padding(0);
            this.cmbParkSearch.Name = "cmbParkSearch";
            this.cmbParkSearch.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbParkSearch.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Display", "Display")});
            this.cmbParkSearch.Properties.DisplayMember = "Display";
            this.cmbParkSearch.Properties.NullText = "";
            this.cmbParkSearch.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.cmbParkSearch.Properties.ShowFooter = false;
            this.cmbParkSearch.Properties.ShowHeader = false;
            this.cmbParkSearch.Properties.ValueMember = "Value";
            this.cmbParkSearch.Size = new System.Drawing.Size(72, 20);
            this.cmbParkSearch.TabIndex = 6;
            this.cmbParkSearch.EditValueChanged += new System.EventHandler(this.ParkSearch_EditValueChanged);
            // 
            // lblCalculateDistance
            // 
            this.lblCalculateDistance.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.panelMain.SetColumnSpan(this.lblCalculateDistance, 2);
            this.lblCalculateDistance.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblCalculateDistance.Location = new System.Drawing.Point(0, 100);
            this.lblCalculateDistance.Margin = new System.Windows.Forms.Padding(0);
            this.lblCalculateDistance.Name = "lblCalculateDistance";
            this.lblCalculateDistance.Size = new System.Drawing.Size(288, 20);
            this.lblCalculateDistance.TabIndex = 5;
            this.lblCalculateDistance.Text = "Calculate Distance:";
            // 
            // chkDeviceTimeCorrection
            // 
            this.panelMain.SetColumnSpan(this.chkDeviceTimeCorrection, 3);
            this.chkDeviceTimeCorrection.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "DeviceTimeCorrection", true));
            this.chkDeviceTimeCorrection.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkDeviceTimeCorrection.Location = new System.Drawing.Point(0, 48);
            this.chkDeviceTimeCorrection.Margin = new System.Windows.Forms.Padding(0);
            this.chkDeviceTimeCorrection.Name = "chkDeviceTimeCorrection";
            this.chkDeviceTimeCorrection.Properties.Caption = "Device Time Correction";
            this.chkDeviceTimeCorrection.Size = new System.Drawing.Size(360, 19);
            this.chkDeviceTimeCorrection.TabIndex = 3;
            // 
            // panelMain
            // 
            this.panelMain.ColumnCount = 3;
            this.panelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.panelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.panelMain.Controls.Add(this.grpDefaults, 0, 9);
            this.panelMain.Controls.Add(this.grpUniformTime, 0, 8);
            this.panelMain.Controls.Add(this.chkChangeRecordIntervals, 0, 7);
            this.panelMain.Controls.Add(this.cmbCalculateDistanceBy, 2, 6);
            this.panelMain.Controls.Add(this.lblCalculateDistanceBy, 0, 6);
            this.panelMain.Controls.Add(this.grpParkSearch, 0, 5);
            this.panelMain.Controls.Add(this.cmbParkSearch, 2, 4);
            this.panelMain.Controls.Add(this.lblCalculateDistance, 0, 4);
            this.panelMain.Controls.Add(this.chkAbortTestOnStop, 0, 3);
            this.panelMain.Controls.Add(this.chkDeviceTimeCorrection, 0, 2);
            this.panelMain.Controls.Add(this.chkApplyUniformTime, 0, 1);
            this.panelMain.Controls.Add(this.spcMinMoving, 2, 0);
            this.panelMain.Controls.Add(this.lblMinMoving, 0, 0);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.RowCount = 10;
            this.panelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.panelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.panelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.panelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.panelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.panelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.panelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.panelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.panelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.panelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.panelMain.Size = new System.Drawing.Size(360, 500);
            this.panelMain.TabIndex = 0;
            // 
            // grpDefaults
            // 
            this.panelMain.SetColumnSpan(this.grpDefaults, 3);
            this.grpDefaults.Controls.Add(this.panelDefaults);
            this.grpDefaults.Controls.Add(this.chkApplyDefaults);
            this.grpDefaults.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpDefaults.Location = new System.Drawing.Point(0, 358);
            this.grpDefaults.Margin = new System.Windows.Forms.Padding(0);
            this.grpDefaults.Name = "grpDefaults";
            this.grpDefaults.Padding = new System.Windows.Forms.Padding(8);
            this.grpDefaults.Size = new System.Drawing.Size(360, 83);
            this.grpDefaults.TabIndex = 12;
            // 
            // panelDefaults
            // 
            this.panelDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.panelDefaults.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelDefaults.Controls.Add(this.spcDefaultUsageMax);
            this.panelDefaults.Controls.Add(this.lblDefaultUsageMax);
            this.panelDefaults.Controls.Add(this.spcDefaultUsageMin);
            this.panelDefaults.Controls.Add(this.lblDefaultUsageMin);
            this.panelDefaults.Location = new System.Drawing.Point(10, 29);
            this.panelDefaults.Margin = new System.Windows.Forms.Padding(0);
            this.panelDefaults.Name = "panelDefaults";
            this.panelDefaults.Size = new System.Drawing.Size(340, 44);
            this.panelDefaults.TabIndex = 1;
            // 
            // spcDefaultUsageMax
            // 
            this.spcDefaultUsageMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spcDefaultUsageMax.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "DefaultUsageMax", true));
            this.spcDefaultUsageMax.EditValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spcDefaultUsageMax.Location = new System.Drawing.Point(268, 24);
            this.spcDefaultUsageMax.Margin = new System.Windows.Forms.Padding(0);
            this.spcDefaultUsageMax.Name = "spcDefaultUsageMax";
            this.spcDefaultUsageMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spcDefaultUsageMax.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spcDefaultUsageMax.Properties.Mask.EditMask = "n0";
            this.spcDefaultUsageMax.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spcDefaultUsageMax.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spcDefaultUsageMax.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spcDefaultUsageMax.Size = new System.Drawing.Size(72, 20);
            this.spcDefaultUsageMax.TabIndex = 3;
            // 
            // lblDefaultUsageMax
            // 
            this.lblDefaultUsageMax.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lblDefaultUsageMax.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblDefaultUsageMax.Location = new System.Drawing.Point(0, 24);
            this.lblDefaultUsageMax.Margin = new System.Windows.Forms.Padding(0);
            this.lblDefaultUsageMax.Name = "lblDefaultUsageMax";
            this.lblDefaultUsageMax.Size = new System.Drawing.Size(268, 20);
            this.lblDefaultUsageMax.TabIndex = 2;
            this.lblDefaultUsageMax.Text = "Default Usage Maximum:";
            // 
            // spcDefaultUsageMin
            // 
            this.spcDefaultUsageMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spcDefaultUsageMin.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "DefaultUsageMin", true));
            this.spcDefaultUsageMin.EditValue = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.spcDefaultUsageMin.Location = new System.Drawing.Point(268, 0);
            this.spcDefaultUsageMin.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.spcDefaultUsageMin.Name = "spcDefaultUsageMin";
            this.spcDefaultUsageMin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spcDefaultUsageMin.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spcDefaultUsageMin.Properties.Mask.EditMask = "n0";
            this.spcDefaultUsageMin.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spcDefaultUsageMin.Properties.MaxValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.spcDefaultUsageMin.Properties.MinValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spcDefaultUsageMin.Size = new System.Drawing.Size(72, 20);
            this.spcDefaultUsageMin.TabIndex = 1;
            // 
            // lblDefaultUsageMin
            // 
            this.lblDefaultUsageMin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lblDefaultUsageMin.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblDefaultUsageMin.Location = new System.Drawing.Point(0, 0);
            this.lblDefaultUsageMin.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lblDefaultUsageMin.Name = "lblDefaultUsageMin";
            this.lblDefaultUsageMin.Size = new System.Drawing.Size(268, 20);
            this.lblDefaultUsageMin.TabIndex = 0;
            this.lblDefaultUsageMin.Text = "Default Usage Minimum:";
            // 
            // chkApplyDefaults
            // 
            this.chkApplyDefaults.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.chkApplyDefaults.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ApplyDefaults", true));
            this.chkApplyDefaults.EditValue = true;
            this.chkApplyDefaults.Location = new System.Drawing.Point(0, 0);
            this.chkApplyDefaults.Margin = new System.Windows.Forms.Padding(0);
            this.chkApplyDefaults.Name = "chkApplyDefaults";
            this.chkApplyDefaults.Properties.Caption = "Apply Defaults";
            this.chkApplyDefaults.Size = new System.Drawing.Size(360, 19);
            this.chkApplyDefaults.TabIndex = 0;
            this.chkApplyDefaults.CheckedChanged += new System.EventHandler(this.Defaults_CheckedChanged);
            // 
            // grpUniformTime
            // 
            this.panelMain.SetColumnSpan(this.grpUniformTime, 3);
            this.grpUniformTime.Controls.Add(this.dtpEnd);
            this.grpUniformTime.Controls.Add(this.lblEnd);
            this.grpUniformTime.Controls.Add(this.dtpStart);
            this.grpUniformTime.Controls.Add(this.lblStart);
            this.grpUniformTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpUniformTime.Location = new System.Drawing.Point(0, 267);
            this.grpUniformTime.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.grpUniformTime.Name = "grpUniformTime";
            this.grpUniformTime.Padding = new System.Windows.Forms.Padding(8);
            this.grpUniformTime.Size = new System.Drawing.Size(360, 83);
            this.grpUniformTime.TabIndex = 11;
            this.grpUniformTime.Text = "Uniform Time";
            // 
            // dtpEnd
            // 
            this.dtpEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpEnd.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "End", true));
            this.dtpEnd.EditValue = new System.DateTime(2014, 10, 15, 0, 0, 0, 0);
            this.dtpEnd.Location = new System.Drawing.Point(230, 53);
            this.dtpEnd.Margin = new System.Windows.Forms.Padding(0);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtpEnd.Properties.Appearance.Options.UseTextOptions = true;
            this.dtpEnd.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtpEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtpEnd.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.dtpEnd.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtpEnd.Properties.CalendarTimeProperties.Mask.EditMask = "T";
            this.dtpEnd.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = true;
            this.dtpEnd.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtpEnd.Properties.Mask.EditMask = "G";
            this.dtpEnd.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtpEnd.Properties.ShowToday = false;
            this.dtpEnd.Size = new System.Drawing.Size(120, 20);
            this.dtpEnd.TabIndex = 3;
            // 
            // lblEnd
            // 
            this.lblEnd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lblEnd.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblEnd.Location = new System.Drawing.Point(10, 53);
            this.lblEnd.Margin = new System.Windows.Forms.Padding(0);
            this.lblEnd.Name = "lblEnd";
            this.lblEnd.Size = new System.Drawing.Size(220, 20);
            this.lblEnd.TabIndex = 2;
            this.lblEnd.Text = "End:";
            // 
            // dtpStart
            // 
            this.dtpStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpStart.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "Start", true));
            this.dtpStart.EditValue = new System.DateTime(2014, 4, 15, 0, 0, 0, 0);
            this.dtpStart.Location = new System.Drawing.Point(230, 29);
            this.dtpStart.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.dtpStart.Properties.Appearance.Options.UseTextOptions = true;
            this.dtpStart.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.dtpStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dtpStart.Properties.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.dtpStart.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dtpStart.Properties.CalendarTimeProperties.Mask.EditMask = "T";
            this.dtpStart.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = true;
            this.dtpStart.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.dtpStart.Properties.Mask.EditMask = "G";
            this.dtpStart.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.dtpStart.Properties.ShowToday = false;
            this.dtpStart.Size = new System.Drawing.Size(120, 20);
            this.dtpStart.TabIndex = 1;
            // 
            // lblStart
            // 
            this.lblStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.lblStart.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblStart.Location = new System.Drawing.Point(10, 29);
            this.lblStart.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(220, 20);
            this.lblStart.TabIndex = 0;
            this.lblStart.Text = "Start:";
            // 
            // grpParkSearch
            // 
            this.panelMain.SetColumnSpan(this.grpParkSearch, 3);
            this.grpParkSearch.Controls.Add(this.spcParkSearchInterval);
            this.grpParkSearch.Controls.Add(this.lblParkSearchInterval);
            this.grpParkSearch.Controls.Add(this.spcParkSearchStart);
            this.grpParkSearch.Controls.Add(this.lblParkSearchStart);
            this.grpParkSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpParkSearch.Location = new System.Drawing.Point(0, 124);
            this.grpParkSearch.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.grpParkSearch.Name = "grpParkSearch";
            this.grpParkSearch.Padding = new System.Windows.Forms.Padding(8);
            this.grpParkSearch.Size = new System.Drawing.Size(360, 83);
            this.grpParkSearch.TabIndex = 7;
            this.grpParkSearch.Text = "Park Search";
            // 
            // chkAbortTestOnStop
            // 
            this.panelMain.SetColumnSpan(this.chkAbortTestOnStop, 3);
            this.chkAbortTestOnStop.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "AbortTestOnStop", true));
            this.chkAbortTestOnStop.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkAbortTestOnStop.Location = new System.Drawing.Point(0, 72);
            this.chkAbortTestOnStop.Margin = new System.Windows.Forms.Padding(0);
            this.chkAbortTestOnStop.Name = "chkAbortTestOnStop";
            this.chkAbortTestOnStop.Properties.Caption = "Abort Test On Stop";
            this.chkAbortTestOnStop.Size = new System.Drawing.Size(360, 19);
            this.chkAbortTestOnStop.TabIndex = 4;
            // 
            // chkApplyUniformTime
            // 
            this.panelMain.SetColumnSpan(this.chkApplyUniformTime, 3);
            this.chkApplyUniformTime.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ApplyUniformTime", true));
            this.chkApplyUniformTime.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkApplyUniformTime.Location = new System.Drawing.Point(0, 24);
            this.chkApplyUniformTime.Margin = new System.Windows.Forms.Padding(0);
            this.chkApplyUniformTime.Name = "chkApplyUniformTime";
            this.chkApplyUniformTime.Properties.Caption = "Apply Uniform Time";
            this.chkApplyUniformTime.Size = new System.Drawing.Size(360, 19);
            this.chkApplyUniformTime.TabIndex = 2;
            // 
            // spcMinMoving
            // 
            this.spcMinMoving.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.spcMinMoving.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "MinMoving", true));
            this.spcMinMoving.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spcMinMoving.Location = new System.Drawing.Point(288, 0);
            this.spcMinMoving.Margin = new System.Windows.Forms.Padding(0);
            this.spcMinMoving.Name = "spcMinMoving";
            this.spcMinMoving.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spcMinMoving.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spcMinMoving.Properties.Mask.EditMask = "n0";
            this.spcMinMoving.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spcMinMoving.Properties.MaxValue = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.spcMinMoving.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spcMinMoving.Size = new System.Drawing.Size(72, 20);
            this.spcMinMoving.TabIndex = 1;
            // 
            // lblMinMoving
            // 
            this.lblMinMoving.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.panelMain.SetColumnSpan(this.lblMinMoving, 2);
            this.lblMinMoving.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMinMoving.Location = new System.Drawing.Point(0, 0);
            this.lblMinMoving.Margin = new System.Windows.Forms.Padding(0);
            this.lblMinMoving.Name = "lblMinMoving";
            this.lblMinMoving.Size = new System.Drawing.Size(288, 20);
            this.lblMinMoving.TabIndex = 0;
            this.lblMinMoving.Text = "Allow Usage Of:";
            // 
            // DeviceDataHandlerGrpIndOptCorrectionSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.panelMain);
            this.Name = "DeviceDataHandlerGrpIndOptCorrectionSheet";
            this.Size = new System.Drawing.Size(360, 500);
            this.Text = "Group Individual Options";
            this.Load += new System.EventHandler(this.DeviceDataHandlerPreferencesCorrectionSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkChangeRecordIntervals.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbCalculateDistanceBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcParkSearchInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcParkSearchStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbParkSearch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDeviceTimeCorrection.Properties)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpDefaults)).EndInit();
            this.grpDefaults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelDefaults)).EndInit();
            this.panelDefaults.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.spcDefaultUsageMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcDefaultUsageMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkApplyDefaults.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpUniformTime)).EndInit();
            this.grpUniformTime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dtpEnd.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpStart.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpParkSearch)).EndInit();
            this.grpParkSearch.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkAbortTestOnStop.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkApplyUniformTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spcMinMoving.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
