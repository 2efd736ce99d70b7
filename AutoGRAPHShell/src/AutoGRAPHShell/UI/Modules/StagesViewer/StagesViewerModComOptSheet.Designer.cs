namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    partial class StagesViewerModComOptSheet
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gc = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnColor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemColorPrmType = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.tlpGeneral = new System.Windows.Forms.TableLayoutPanel();
            this.chkShowValues = new DevExpress.XtraEditors.CheckEdit();
            this.lookUpColorPrmType = new DevExpress.XtraEditors.LookUpEdit();
            this.txtMeasurementDigits = new DevExpress.XtraEditors.TextEdit();
            this.lblMeasurementDigits = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.gc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPrmType)).BeginInit();
            this.tlpGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowValues.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpColorPrmType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMeasurementDigits.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            this.SuspendLayout();
            // 
            // gc
            // 
            this.gc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc.Location = new System.Drawing.Point(0, 0);
            this.gc.MainView = this.gridView;
            this.gc.Name = "gc";
            this.gc.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorPrmType});
            this.gc.Size = new System.Drawing.Size(400, 152);
            this.gc.TabIndex = 0;
            this.gc.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnGroup,
            this.gridColumnName,
            this.gridColumnColor});
            this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView.GridControl = this.gc;
            this.gridView.GroupCount = 1;
            this.gridView.GroupFormat = "{1} {2}";
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.gridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsCustomization.AllowSort = false;
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsMenu.EnableFooterMenu = false;
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridView.OptionsNavigation.UseTabKey = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnGroup, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // gridColumnGroup
            // 
            this.gridColumnGroup.FieldName = "Group";
            this.gridColumnGroup.Name = "gridColumnGroup";
            this.gridColumnGroup.OptionsColumn.AllowEdit = false;
            this.gridColumnGroup.OptionsColumn.AllowSize = false;
            this.gridColumnGroup.Visible = true;
            this.gridColumnGroup.VisibleIndex = 0;
            // 
            // gridColumnName
            // 
            this.gridColumnName.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnName.Caption = "Name";
            this.gridColumnName.FieldName = "Description";
            this.gridColumnName.Name = "gridColumnName";
            this.gridColumnName.OptionsColumn.AllowEdit = false;
            this.gridColumnName.OptionsColumn.AllowSize = false;
            this.gridColumnName.Visible = true;
            this.gridColumnName.VisibleIndex = 0;
            this.gridColumnName.Width = 278;
            // 
            // gridColumnColor
            // 
            this.gridColumnColor.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnColor.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnColor.Caption = "Color";
            this.gridColumnColor.ColumnEdit = this.repositoryItemColorPrmType;
            this.gridColumnColor.FieldName = "Color";
            this.gridColumnColor.Name = "gridColumnColor";
            this.gridColumnColor.OptionsColumn.AllowSize = false;
            this.gridColumnColor.OptionsColumn.FixedWidth = true;
            this.gridColumnColor.Visible = true;
            this.gridColumnColor.VisibleIndex = 1;
            this.gridColumnColor.Width = 120;
            // 
            // repositoryItemColorPrmType
            // 
            this.repositoryItemColorPrmType.AutoHeight = false;
            this.repositoryItemColorPrmType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemColorPrmType.Name = "repositoryItemColorPrmType";
            this.repositoryItemColorPrmType.ShowSystemColors = false;
            this.repositoryItemColorPrmType.StoreColorAsInteger = true;
            // 
            // tlpGeneral
            // 
            this.tlpGeneral.ColumnCount = 3;
            this.tlpGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tlpGeneral.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tlpGeneral.Controls.Add(this.chkShowValues, 0, 1);
            this.tlpGeneral.Controls.Add(this.lookUpColorPrmType, 2, 0);
            this.tlpGeneral.Controls.Add(this.txtMeasurementDigits, 1, 0);
            this.tlpGeneral.Controls.Add(this.lblMeasurementDigits, 0, 0);
            this.tlpGeneral.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tlpGeneral.Location = new System.Drawing.Point(0, 152);
            this.tlpGeneral.Name = "tlpGeneral";
            this.tlpGeneral.RowCount = 2;
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpGeneral.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpGeneral.Size = new System.Drawing.Size(400, 48);
            this.tlpGeneral.TabIndex = 1;
            // 
            // chkShowValues
            // 
            this.tlpGeneral.SetColumnSpan(this.chkShowValues, 3);
            this.chkShowValues.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SaveMeasurementData", true));
            this.chkShowValues.Dock = System.Windows.Forms.DockStyle.Top;
            this.chkShowValues.Location = new System.Drawing.Point(0, 28);
            this.chkShowValues.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.chkShowValues.Name = "chkShowValues";
            this.chkShowValues.Properties.Caption = "Save measured data";
            this.chkShowValues.Size = new System.Drawing.Size(400, 19);
            this.chkShowValues.TabIndex = 3;
            // 
            // lookUpColorPrmType
            // 
            this.lookUpColorPrmType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "ColorPrmType", true));
            this.lookUpColorPrmType.Dock = System.Windows.Forms.DockStyle.Top;
            this.lookUpColorPrmType.Location = new System.Drawing.Point(328, 4);
            this.lookUpColorPrmType.Margin = new System.Windows.Forms.Padding(4, 4, 0, 0);
            this.lookUpColorPrmType.Name = "lookUpColorPrmType";
            this.lookUpColorPrmType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpColorPrmType.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Caption", "Caption")});
            this.lookUpColorPrmType.Properties.DisplayMember = "Caption";
            this.lookUpColorPrmType.Properties.NullText = "";
            this.lookUpColorPrmType.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.lookUpColorPrmType.Properties.ShowFooter = false;
            this.lookUpColorPrmType.Properties.ShowHeader = false;
            this.lookUpColorPrmType.Properties.ValueMember = "Value";
            this.lookUpColorPrmType.Size = new System.Drawing.Size(72, 20);
            this.lookUpColorPrmType.TabIndex = 2;
            // 
            // txtMeasurementDigits
            // 
            this.txtMeasurementDigits.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "MeasurementDigits", true));
            this.txtMeasurementDigits.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtMeasurementDigits.Location = new System.Drawing.Point(184, 4);
            this.txtMeasurementDigits.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.txtMeasurementDigits.Name = "txtMeasurementDigits";
            this.txtMeasurementDigits.Size = new System.Drawing.Size(140, 20);
            this.txtMeasurementDigits.TabIndex = 1;
            // 
            // lblMeasurementDigits
            // 
            this.lblMeasurementDigits.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblMeasurementDigits.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblMeasurementDigits.Location = new System.Drawing.Point(0, 4);
            this.lblMeasurementDigits.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lblMeasurementDigits.Name = "lblMeasurementDigits";
            this.lblMeasurementDigits.Size = new System.Drawing.Size(184, 20);
            this.lblMeasurementDigits.TabIndex = 0;
            this.lblMeasurementDigits.Text = "Decimals shown for measurements:";
            // 
            // StagesViewerModComOptSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.gc);
            this.Controls.Add(this.tlpGeneral);
            this.Name = "StagesViewerModComOptSheet";
            this.Size = new System.Drawing.Size(400, 200);
            this.Text = "Colors";
            ((System.ComponentModel.ISupportInitialize)(this.gc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorPrmType)).EndInit();
            this.tlpGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkShowValues.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpColorPrmType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMeasurementDigits.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gc;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnGroup;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnColor;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit repositoryItemColorPrmType;
        private System.Windows.Forms.TableLayoutPanel tlpGeneral;
        private DevExpress.XtraEditors.TextEdit txtMeasurementDigits;
        private DevExpress.XtraEditors.LabelControl lblMeasurementDigits;
        private DevExpress.XtraEditors.CheckEdit chkShowValues;
        private DevExpress.XtraEditors.LookUpEdit lookUpColorPrmType;
    }
}
