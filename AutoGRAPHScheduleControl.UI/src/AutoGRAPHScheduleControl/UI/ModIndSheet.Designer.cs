namespace AutoGRAPHScheduleControl.UI {
    partial class ModIndSheet {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.edit_lookUpEdit_Station = new DevExpress.XtraEditors.LookUpEdit();
            this.edit_station = new DevExpress.XtraEditors.TextEdit();
            this.edit_DCDelayAsScheduled = new DevExpress.XtraEditors.CheckEdit();
            this.edit_UseSideCodes = new DevExpress.XtraEditors.CheckEdit();
            this.edit_HasCustomerRuns = new DevExpress.XtraEditors.CheckEdit();
            this.edit_AutoCoverGeneration = new DevExpress.XtraEditors.CheckEdit();
            this.edit_Isindependent = new DevExpress.XtraEditors.CheckEdit();
            this.edit_ignoreScriptErrors = new DevExpress.XtraEditors.CheckEdit();
            this.edit_stationCode = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.item_SourceScrapbook = new DevExpress.XtraLayout.LayoutControlItem();
            this.item_AutoCoverGeneration = new DevExpress.XtraLayout.LayoutControlItem();
            this.item_HasCustomerRuns = new DevExpress.XtraLayout.LayoutControlItem();
            this.item_UseSideCodes = new DevExpress.XtraLayout.LayoutControlItem();
            this.item_ignoreScriptErrors = new DevExpress.XtraLayout.LayoutControlItem();
            this.item_DCDelayAsScheduled = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.item_lookUpEdit_Station = new DevExpress.XtraLayout.LayoutControlItem();
            this.item_Station = new DevExpress.XtraLayout.LayoutControlItem();
            this.item_stationCode = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataFacets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edit_lookUpEdit_Station.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_station.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_DCDelayAsScheduled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_UseSideCodes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_HasCustomerRuns.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_AutoCoverGeneration.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_Isindependent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_ignoreScriptErrors.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_stationCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item_SourceScrapbook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item_AutoCoverGeneration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item_HasCustomerRuns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item_UseSideCodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item_ignoreScriptErrors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item_DCDelayAsScheduled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item_lookUpEdit_Station)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item_Station)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.item_stationCode)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.edit_lookUpEdit_Station);
            this.layoutControl1.Controls.Add(this.edit_station);
            this.layoutControl1.Controls.Add(this.edit_DCDelayAsScheduled);
            this.layoutControl1.Controls.Add(this.edit_UseSideCodes);
            this.layoutControl1.Controls.Add(this.edit_HasCustomerRuns);
            this.layoutControl1.Controls.Add(this.edit_AutoCoverGeneration);
            this.layoutControl1.Controls.Add(this.edit_Isindependent);
            this.layoutControl1.Controls.Add(this.edit_ignoreScriptErrors);
            this.layoutControl1.Controls.Add(this.edit_stationCode);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "dataLayoutControl1";
            this.layoutControl1.OptionsPrint.AppearanceGroupCaption.BackColor = System.Drawing.Color.LightGray;
            this.layoutControl1.OptionsPrint.AppearanceGroupCaption.Font = new System.Drawing.Font(MessageLookup.pa(26484), 10.25F);
            this.layoutControl1.OptionsPrint.AppearanceGroupCaption.Options.UseBackColor = true;
            this.layoutControl1.OptionsPrint.AppearanceGroupCaption.Options.UseFont = true;
            this.layoutControl1.OptionsPrint.AppearanceGroupCaption.Options.UseTextOptions = true;
            this.layoutControl1.OptionsPrint.AppearanceGroupCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.layoutControl1.OptionsPrint.AppearanceGroupCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.layoutControl1.OptionsPrint.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControl1.OptionsPrint.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.layoutControl1.OptionsPrint.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(558, 395);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "dataLayoutControl1";
            // 
            // edit_lookUpEdit_Station
            // 
            this.edit_lookUpEdit_Station.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dataFacets, "gStation", true));
            this.edit_lookUpEdit_Station.Enabled = false;
            this.edit_lookUpEdit_Station.Location = new System.Drawing.Point(390, 6);
            this.edit_lookUpEdit_Station.Name = "lookUpEdit_Station";
            this.edit_lookUpEdit_Station.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.edit_lookUpEdit_Station.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("gName", "Station Name")});
            this.edit_lookUpEdit_Station.Properties.DisplayMember = "gName";
            this.edit_lookUpEdit_Station.Properties.ShowFooter = false;
            this.edit_lookUpEdit_Station.Properties.ShowHeader = false;
            this.edit_lookUpEdit_Station.Properties.ShowLines = false;
            this.edit_lookUpEdit_Station.Properties.ValueMember = "gLongName";
            this.edit_lookUpEdit_Station.Size = new System.Drawing.Size(162, 20);
            this.edit_lookUpEdit_Station.StyleController = this.layoutControl1;
            this.edit_lookUpEdit_Station.TabIndex = 13;
            // 
            // edit_station
            // 
            this.edit_station.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dataFacets, "gStation", true));
            this.edit_station.Location = new System.Drawing.Point(417, 57);
            this.edit_station.Name = "station";
            this.edit_station.Size = new System.Drawing.Size(127, 20);
            this.edit_station.StyleController = this.layoutControl1;
            this.edit_station.TabIndex = 12;
            // 
            // edit_DCDelayAsScheduled
            // 
            this.edit_DCDelayAsScheduled.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dataFacets, "gDCDelayAsScheduled", true));
            this.edit_DCDelayAsScheduled.Location = new System.Drawing.Point(14, 57);
            this.edit_DCDelayAsScheduled.Name = "DCDelayAsScheduled";
            this.edit_DCDelayAsScheduled.Properties.Caption = "Use Scrapbook/Similar DC delay value if the driver doesn\'t specify it";
            this.edit_DCDelayAsScheduled.Size = new System.Drawing.Size(298, 19);
            this.edit_DCDelayAsScheduled.StyleController = this.layoutControl1;
            this.edit_DCDelayAsScheduled.TabIndex = 10;
            // 
            // edit_UseSideCodes
            // 
            this.edit_UseSideCodes.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dataFacets, "gUseSideCodes", true));
            this.edit_UseSideCodes.Location = new System.Drawing.Point(14, 172);
            this.edit_UseSideCodes.Name = "UseSideCodes";
            this.edit_UseSideCodes.Properties.Caption = "Use side code activity type";
            this.edit_UseSideCodes.Size = new System.Drawing.Size(298, 19);
            this.edit_UseSideCodes.StyleController = this.layoutControl1;
            this.edit_UseSideCodes.TabIndex = 9;
            // 
            // edit_HasCustomerRuns
            // 
            this.edit_HasCustomerRuns.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dataFacets, MessageLookup.pa(26323), true));
            this.edit_HasCustomerRuns.Location = new System.Drawing.Point(14, 149);
            this.edit_HasCustomerRuns.Name = "HasCustomerRuns";
            this.edit_HasCustomerRuns.Properties.Caption = "Validate for customer run errors (e.g. crossing paths)";
            this.edit_HasCustomerRuns.Size = new System.Drawing.Size(298, 19);
            this.edit_HasCustomerRuns.StyleController = this.layoutControl1;
            this.edit_HasCustomerRuns.TabIndex = 8;
            // 
            // edit_AutoCoverGeneration
            // 
            this.edit_AutoCoverGeneration.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dataFacets, "gAutoCoverGeneration", true));
            this.edit_AutoCoverGeneration.Location = new System.Drawing.Point(14, 126);
            this.edit_AutoCoverGeneration.Name = "AutoCoverGeneration";
            this.edit_AutoCoverGeneration.Properties.Caption = "Auto-generate covering TIPSTAF files";
            this.edit_AutoCoverGeneration.Size = new System.Drawing.Size(298, 19);
            this.edit_AutoCoverGeneration.StyleController = this.layoutControl1;
            this.edit_AutoCoverGeneration.TabIndex = 7;
            // 
            // edit_Isindependent
            // 
            this.edit_Isindependent.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dataFacets, "gSourceIsSelfAGed", true));
            this.edit_Isindependent.Location = new System.Drawing.Point(14, 103);
            this.edit_Isindependent.Name = "Isindependent";
            this.edit_Isindependent.Properties.Caption = "Source AG is independent";
            this.edit_Isindependent.Size = new System.Drawing.Size(298, 19);
            this.edit_Isindependent.StyleController = this.layoutControl1;
            this.edit_Isindependent.TabIndex = 6;
            // 
            // edit_ignoreScriptErrors
            // 
            this.edit_ignoreScriptErrors.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dataFacets, "gIgnoreScriptErrors", true));
            this.edit_ignoreScriptErrors.Location = new System.Drawing.Point(14, 80);
            this.edit_ignoreScriptErrors.Name = "ignoreScriptErrors";
            this.edit_ignoreScriptErrors.Properties.Caption = "Allow sheet creation even if the script has errors";
            this.edit_ignoreScriptErrors.Size = new System.Drawing.Size(298, 19);
            this.edit_ignoreScriptErrors.StyleController = this.layoutControl1;
            this.edit_ignoreScriptErrors.TabIndex = 5;
            // 
            // edit_stationCode
            // 
            this.edit_stationCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dataFacets, "gStationCode", true));
            this.edit_stationCode.Location = new System.Drawing.Point(137, 6);
            this.edit_stationCode.Name = "stationCode";
            this.edit_stationCode.Size = new System.Drawing.Size(183, 20);
            this.edit_stationCode.StyleController = this.layoutControl1;
            this.edit_stationCode.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroup2,
            this.layoutControlGroup3,
            this.item_Station,
            this.item_stationCode});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.layoutControlGroup1.Size = new System.Drawing.Size(558, 395);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.item_SourceScrapbook,
            this.item_AutoCoverGeneration,
            this.item_HasCustomerRuns,
            this.item_UseSideCodes,
            this.item_ignoreScriptErrors,
            this.item_DCDelayAsScheduled});
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 24);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlGroup2.Size = new System.Drawing.Size(318, 363);
            this.layoutControlGroup2.Text = "Station Settings";
            // 
            // item_SourceScrapbook
            // 
            this.item_SourceScrapbook.Control = this.edit_Isindependent;
            this.item_SourceScrapbook.Location = new System.Drawing.Point(0, 46);
            this.item_SourceScrapbook.Name = "item_SourceScrapbook";
            this.item_SourceScrapbook.Size = new System.Drawing.Size(302, 23);
            this.item_SourceScrapbook.TextSize = new System.Drawing.Size(0, 0);
            this.item_SourceScrapbook.TextVisible = false;
            // 
            // item_AutoCoverGeneration
            // 
            this.item_AutoCoverGeneration.Control = this.edit_AutoCoverGeneration;
            this.item_AutoCoverGeneration.Location = new System.Drawing.Point(0, 69);
            this.item_AutoCoverGeneration.Name = MessageLookup.pa(26467);
            this.item_AutoCoverGeneration.Size = new System.Drawing.Size(302, 23);
            this.item_AutoCoverGeneration.TextSize = new System.Drawing.Size(0, 0);
            this.item_AutoCoverGeneration.TextVisible = false;
            // 
            // item_HasCustomerRuns
            // 
            this.item_HasCustomerRuns.Control = this.edit_HasCustomerRuns;
            this.item_HasCustomerRuns.Location = new System.Drawing.Point(0, 92);
            this.item_HasCustomerRuns.Name = "item_HasCustomerRuns";
            this.item_HasCustomerRuns.Size = new System.Drawing.Size(302, 23);
            this.item_HasCustomerRuns.TextSize = new System.Drawing.Size(0, 0);
            this.item_HasCustomerRuns.TextVisible = false;
            // 
            // item_UseSideCodes
            // 
            this.item_UseSideCodes.Control = this.edit_UseSideCodes;
            this.item_UseSideCodes.Location = new System.Drawing.Point(0, 115);
            this.item_UseSideCodes.Name = "item_UseSideCodes";
            this.item_UseSideCodes.Size = new System.Drawing.Size(302, 213);
            this.item_UseSideCodes.TextSize = new System.Drawing.Size(0, 0);
            this.item_UseSideCodes.TextVisible = false;
            // 
            // item_ignoreScriptErrors
            // 
            this.item_ignoreScriptErrors.Control = this.edit_ignoreScriptErrors;
            this.item_ignoreScriptErrors.Location = new System.Drawing.Point(0, 23);
            this.item_ignoreScriptErrors.Name = "item_ignoreScriptErrors";
            this.item_ignoreScriptErrors.Size = new System.Drawing.Size(302, 23);
            this.item_ignoreScriptErrors.TextSize = new System.Drawing.Size(0, 0);
            this.item_ignoreScriptErrors.TextVisible = false;
            // 
            // item_DCDelayAsScheduled
            // 
            this.item_DCDelayAsScheduled.Control = this.edit_DCDelayAsScheduled;
            this.item_DCDelayAsScheduled.Location = new System.Drawing.Point(0, 0);
            this.item_DCDelayAsScheduled.Name = "item_DCDelayAsScheduled";
            this.item_DCDelayAsScheduled.Size = new System.Drawing.Size(302, 23);
            this.item_DCDelayAsScheduled.TextSize = new System.Drawing.Size(0, 0);
            this.item_DCDelayAsScheduled.TextVisible = false;
            // 
            // layoutControlGroup3
            // 
            this.layoutControlGroup3.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.item_lookUpEdit_Station});
            this.layoutControlGroup3.Location = new System.Drawing.Point(318, 24);
            this.layoutControlGroup3.Name = "layoutControlGroup3";
            this.layoutControlGroup3.OptionsItemText.TextAlignMode = DevExpress.XtraLayout.TextAlignModeGroup.AlignLocal;
            this.layoutControlGroup3.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlGroup3.Size = new System.Drawing.Size(232, 363);
            this.layoutControlGroup3.Text = "ADAPT";
            // 
            // item_lookUpEdit_Station
            // 
            this.item_lookUpEdit_Station.Control = this.edit_station;
            this.item_lookUpEdit_Station.Location = new System.Drawing.Point(0, 0);
            this.item_lookUpEdit_Station.MaxSize = new System.Drawing.Size(216, 24);
            this.item_lookUpEdit_Station.MinSize = new System.Drawing.Size(216, 24);
            this.item_lookUpEdit_Station.Name = "item_lookUpEdit_Station";
            this.item_lookUpEdit_Station.Size = new System.Drawing.Size(216, 328);
            this.item_lookUpEdit_Station.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.item_lookUpEdit_Station.Text = "Look up ADAPT station";
            this.item_lookUpEdit_Station.TextSize = new System.Drawing.Size(82, 13);
            // 
            // item_Station
            // 
            this.item_Station.Control = this.edit_lookUpEdit_Station;
            this.item_Station.Location = new System.Drawing.Point(318, 0);
            this.item_Station.Name = "item_Station";
            this.item_Station.Size = new System.Drawing.Size(232, 24);
            this.item_Station.Text = "ADAPT station";
            this.item_Station.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.AutoSize;
            this.item_Station.TextSize = new System.Drawing.Size(61, 13);
            this.item_Station.TextToControlDistance = 5;
            // 
            // item_stationCode
            // 
            this.item_stationCode.Control = this.edit_stationCode;
            this.item_stationCode.Location = new System.Drawing.Point(0, 0);
            this.item_stationCode.Name = "item_stationCode";
            this.item_stationCode.Size = new System.Drawing.Size(318, 24);
            this.item_stationCode.Text = "Station code";
            this.item_stationCode.TextSize = new System.Drawing.Size(128, 13);
            // 
            // ModIndSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "ModIndSheet";
            this.Size = new System.Drawing.Size(558, 395);
            this.Text = "Individual Sheets";
            this.Load += new System.EventHandler(this.ModIndSheets_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataFacets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edit_lookUpEdit_Station.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_station.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_DCDelayAsScheduled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_UseSideCodes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_HasCustomerRuns.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_AutoCoverGeneration.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_Isindependent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_ignoreScriptErrors.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edit_stationCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item_SourceScrapbook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item_AutoCoverGeneration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item_HasCustomerRuns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item_UseSideCodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item_ignoreScriptErrors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item_DCDelayAsScheduled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item_lookUpEdit_Station)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item_Station)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.item_stationCode)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.TextEdit edit_stationCode;
        private DevExpress.XtraLayout.LayoutControlItem item_stationCode;
        private DevExpress.XtraEditors.CheckEdit edit_ignoreScriptErrors;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem item_ignoreScriptErrors;
        private DevExpress.XtraEditors.TextEdit edit_station;
        private DevExpress.XtraEditors.CheckEdit edit_DCDelayAsScheduled;
        private DevExpress.XtraEditors.CheckEdit edit_UseSideCodes;
        private DevExpress.XtraEditors.CheckEdit edit_HasCustomerRuns;
        private DevExpress.XtraEditors.CheckEdit edit_AutoCoverGeneration;
        private DevExpress.XtraEditors.CheckEdit edit_Isindependent;
        private DevExpress.XtraLayout.LayoutControlItem item_SourceScrapbook;
        private DevExpress.XtraLayout.LayoutControlItem item_AutoCoverGeneration;
        private DevExpress.XtraLayout.LayoutControlItem item_HasCustomerRuns;
        private DevExpress.XtraLayout.LayoutControlItem item_UseSideCodes;
        private DevExpress.XtraLayout.LayoutControlItem item_DCDelayAsScheduled;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup3;
        private DevExpress.XtraLayout.LayoutControlItem item_lookUpEdit_Station;
        private DevExpress.XtraEditors.LookUpEdit edit_lookUpEdit_Station;
        private DevExpress.XtraLayout.LayoutControlItem item_Station;
    }
}
