namespace JallaDex.UI
{
    partial class ucModuleCommonVecMaps
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucModuleCommonVecMaps));
            this.gridMaps = new DevExpress.XtraGrid.GridControl();
            this.gridViewMaps = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colVisible = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditVisible = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colUseMap = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditUseMap = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colMapOption = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEditMapOption = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colPath = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMapType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditMapType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colBorderMode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditBorderMode = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colHidden = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditHidden = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.btnImport = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddFiles = new DevExpress.XtraEditors.SimpleButton();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMaps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMaps)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditVisible)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditUseMap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditMapOption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditMapType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBorderMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditHidden)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridMaps
            // 
            this.gridMaps.AllowDrop = true;
            this.gridMaps.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridMaps.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMaps.Location = new System.Drawing.Point(0, 0);
            this.gridMaps.MainView = this.gridViewMaps;
            this.gridMaps.Name = ResourceStringTable.GetString(27343);
            this.gridMaps.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEditMapType,
            this.repositoryItemCheckEditVisible,
            this.repositoryItemLookUpEditBorderMode,
            this.repositoryItemLookUpEditHidden,
            this.repositoryItemCheckEditUseMap,
            this.repositoryItemCheckEditMapOption});
            this.gridMaps.Size = new System.Drawing.Size(545, 342);
            this.gridMaps.TabIndex = 0;
            this.gridMaps.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMaps});
            this.gridMaps.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridMaps_DragDrop);
            this.gridMaps.DragEnter += new System.Windows.Forms.DragEventHandler(this.gridMaps_DragEnter);
            // 
            // gridViewMaps
            // 
            this.gridViewMaps.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colVisible,
            this.colUseMap,
            this.colMapOption,
            this.colPath,
            this.colMapType,
            this.colBorderMode,
            this.colHidden});
            this.gridViewMaps.GridControl = this.gridMaps;
            this.gridViewMaps.Name = ResourceStringTable.GetString(27251);
            this.gridViewMaps.OptionsNavigation.UseTabKey = false;
            this.gridViewMaps.OptionsView.ShowGroupPanel = false;
            this.gridViewMaps.OptionsView.ShowIndicator = false;
            this.gridViewMaps.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewMaps_CustomDrawCell);
            this.gridViewMaps.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridViewMaps_CustomRowCellEdit);
            this.gridViewMaps.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewMaps_FocusedRowChanged);
            // 
            // colVisible
            // 
            this.colVisible.ColumnEdit = this.repositoryItemCheckEditVisible;
            this.colVisible.FieldName = ResourceStringTable.GetString(26739);
            this.colVisible.Name = ResourceStringTable.GetString(26747);
            this.colVisible.OptionsColumn.AllowMove = false;
            this.colVisible.OptionsColumn.AllowSize = false;
            this.colVisible.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colVisible.OptionsColumn.FixedWidth = true;
            this.colVisible.OptionsColumn.ShowCaption = false;
            this.colVisible.OptionsFilter.AllowFilter = false;
            this.colVisible.ToolTip = ResourceStringTable.GetString(26883);
            this.colVisible.Visible = true;
            this.colVisible.VisibleIndex = 0;
            this.colVisible.Width = 20;
            // 
            // repositoryItemCheckEditVisible
            // 
            this.repositoryItemCheckEditVisible.AutoHeight = false;
            this.repositoryItemCheckEditVisible.Caption = ResourceStringTable.GetString(26891);
            this.repositoryItemCheckEditVisible.Name = ResourceStringTable.GetString(26897);
            // 
            // colUseMap
            // 
            this.colUseMap.Caption = ResourceStringTable.GetString(26906);
            this.colUseMap.ColumnEdit = this.repositoryItemCheckEditUseMap;
            this.colUseMap.FieldName = ResourceStringTable.GetString(27164);
            this.colUseMap.Name = ResourceStringTable.GetString(27170);
            this.colUseMap.OptionsColumn.AllowMove = false;
            this.colUseMap.OptionsColumn.AllowSize = false;
            this.colUseMap.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colUseMap.OptionsColumn.FixedWidth = true;
            this.colUseMap.OptionsFilter.AllowFilter = false;
            this.colUseMap.ToolTip = ResourceStringTable.GetString(26906);
            this.colUseMap.Visible = true;
            this.colUseMap.VisibleIndex = 1;
            this.colUseMap.Width = 44;
            // 
            // repositoryItemCheckEditUseMap
            // 
            this.repositoryItemCheckEditUseMap.AutoHeight = false;
            this.repositoryItemCheckEditUseMap.Caption = ResourceStringTable.GetString(26891);
            this.repositoryItemCheckEditUseMap.Name = ResourceStringTable.GetString(27369);
            // 
            // colMapOption
            // 
            this.colMapOption.Caption = ResourceStringTable.GetString(27080);
            this.colMapOption.ColumnEdit = this.repositoryItemCheckEditMapOption;
            this.colMapOption.FieldName = ResourceStringTable.GetString(27387);
            this.colMapOption.Name = ResourceStringTable.GetString(27150);
            this.colMapOption.OptionsColumn.AllowMove = false;
            this.colMapOption.OptionsColumn.AllowSize = false;
            this.colMapOption.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colMapOption.OptionsColumn.FixedWidth = true;
            this.colMapOption.OptionsFilter.AllowFilter = false;
            this.colMapOption.ToolTip = ResourceStringTable.GetString(27080);
            this.colMapOption.Visible = true;
            this.colMapOption.VisibleIndex = 2;
            this.colMapOption.Width = 44;
            // 
            // repositoryItemCheckEditMapOption
            // 
            this.repositoryItemCheckEditMapOption.AutoHeight = false;
            this.repositoryItemCheckEditMapOption.Name = ResourceStringTable.GetString(27088);
            // 
            // colPath
            // 
            this.colPath.Caption = ResourceStringTable.GetString(27229);
            this.colPath.FieldName = ResourceStringTable.GetString(27239);
            this.colPath.Name = ResourceStringTable.GetString(27246);
            this.colPath.OptionsColumn.AllowEdit = false;
            this.colPath.OptionsColumn.AllowMove = false;
            this.colPath.OptionsFilter.AllowFilter = false;
            this.colPath.ToolTip = ResourceStringTable.GetString(27229);
            this.colPath.Visible = true;
            this.colPath.VisibleIndex = 3;
            this.colPath.Width = 85;
            // 
            // colMapType
            // 
            this.colMapType.Caption = ResourceStringTable.GetString(27037);
            this.colMapType.ColumnEdit = this.repositoryItemLookUpEditMapType;
            this.colMapType.FieldName = ResourceStringTable.GetString(27052);
            this.colMapType.Name = ResourceStringTable.GetString(27058);
            this.colMapType.OptionsColumn.AllowMove = false;
            this.colMapType.OptionsColumn.AllowSize = false;
            this.colMapType.OptionsColumn.FixedWidth = true;
            this.colMapType.OptionsFilter.AllowFilter = false;
            this.colMapType.ToolTip = ResourceStringTable.GetString(27037);
            this.colMapType.Visible = true;
            this.colMapType.VisibleIndex = 4;
            this.colMapType.Width = 130;
            // 
            // repositoryItemLookUpEditMapType
            // 
            this.repositoryItemLookUpEditMapType.AutoHeight = false;
            this.repositoryItemLookUpEditMapType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditMapType.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStringTable.GetString(26922), ResourceStringTable.GetString(27301))});
            this.repositoryItemLookUpEditMapType.DisplayMember = ResourceStringTable.GetString(26922);
            this.repositoryItemLookUpEditMapType.Name = ResourceStringTable.GetString(27316);
            this.repositoryItemLookUpEditMapType.NullText = "";
            this.repositoryItemLookUpEditMapType.PopupFormMinSize = new System.Drawing.Size(100, 0);
            this.repositoryItemLookUpEditMapType.PopupSizeable = false;
            this.repositoryItemLookUpEditMapType.PopupWidth = 100;
            this.repositoryItemLookUpEditMapType.ValueMember = ResourceStringTable.GetString(27104);
            // 
            // colBorderMode
            // 
            this.colBorderMode.Caption = ResourceStringTable.GetString(26914);
            this.colBorderMode.ColumnEdit = this.repositoryItemLookUpEditBorderMode;
            this.colBorderMode.FieldName = ResourceStringTable.GetString(27264);
            this.colBorderMode.Name = ResourceStringTable.GetString(27281);
            this.colBorderMode.OptionsColumn.AllowMove = false;
            this.colBorderMode.OptionsColumn.AllowSize = false;
            this.colBorderMode.OptionsColumn.FixedWidth = true;
            this.colBorderMode.OptionsFilter.AllowFilter = false;
            this.colBorderMode.ToolTip = ResourceStringTable.GetString(26914);
            this.colBorderMode.Visible = true;
            this.colBorderMode.VisibleIndex = 5;
            this.colBorderMode.Width = 120;
            // 
            // repositoryItemLookUpEditBorderMode
            // 
            this.repositoryItemLookUpEditBorderMode.AutoHeight = false;
            this.repositoryItemLookUpEditBorderMode.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditBorderMode.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStringTable.GetString(26922), ResourceStringTable.GetString(26929))});
            this.repositoryItemLookUpEditBorderMode.DisplayMember = ResourceStringTable.GetString(26922);
            this.repositoryItemLookUpEditBorderMode.Name = ResourceStringTable.GetString(26953);
            this.repositoryItemLookUpEditBorderMode.NullText = "";
            this.repositoryItemLookUpEditBorderMode.PopupFormMinSize = new System.Drawing.Size(125, 0);
            this.repositoryItemLookUpEditBorderMode.PopupSizeable = false;
            this.repositoryItemLookUpEditBorderMode.PopupWidth = 125;
            this.repositoryItemLookUpEditBorderMode.ValueMember = ResourceStringTable.GetString(27104);
            // 
            // colHidden
            // 
            this.colHidden.Caption = ResourceStringTable.GetString(27118);
            this.colHidden.ColumnEdit = this.repositoryItemLookUpEditHidden;
            this.colHidden.Name = ResourceStringTable.GetString(27133);
            this.colHidden.OptionsColumn.AllowMove = false;
            this.colHidden.OptionsColumn.AllowSize = false;
            this.colHidden.OptionsColumn.FixedWidth = true;
            this.colHidden.OptionsFilter.AllowFilter = false;
            this.colHidden.Width = 100;
            // 
            // repositoryItemLookUpEditHidden
            // 
            this.repositoryItemLookUpEditHidden.AutoHeight = false;
            this.repositoryItemLookUpEditHidden.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditHidden.Name = ResourceStringTable.GetString(27010);
            this.repositoryItemLookUpEditHidden.NullText = "";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.IsSplitterFixed = true;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = ResourceStringTable.GetString(27344);
            this.splitContainerControl1.Panel1.Controls.Add(this.gridMaps);
            this.splitContainerControl1.Panel2.Controls.Add(this.btnImport);
            this.splitContainerControl1.Panel2.Controls.Add(this.btnDelete);
            this.splitContainerControl1.Panel2.Controls.Add(this.btnAddFiles);
            this.splitContainerControl1.Panel2.MinSize = 40;
            this.splitContainerControl1.Size = new System.Drawing.Size(545, 387);
            this.splitContainerControl1.SplitterPosition = 40;
            this.splitContainerControl1.TabIndex = 1;
            // 
            // btnImport
            // 
            this.btnImport.Enabled = false;
            this.btnImport.Location = new System.Drawing.Point(235, 8);
            this.btnImport.Name = ResourceStringTable.GetString(27186);
            this.btnImport.Size = new System.Drawing.Size(110, 23);
            this.btnImport.TabIndex = 2;
            this.btnImport.Text = ResourceStringTable.GetString(27207);
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(119, 8);
            this.btnDelete.Name = ResourceStringTable.GetString(27209);
            this.btnDelete.Size = new System.Drawing.Size(110, 23);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = ResourceStringTable.GetString(26974);
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAddFiles
            // 
            this.btnAddFiles.Location = new System.Drawing.Point(3, 8);
            this.btnAddFiles.Name = ResourceStringTable.GetString(26979);
            this.btnAddFiles.Size = new System.Drawing.Size(110, 23);
            this.btnAddFiles.TabIndex = 0;
            this.btnAddFiles.Text = ResourceStringTable.GetString(26986);
            this.btnAddFiles.Click += new System.EventHandler(this.btnAddFiles_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = resources.GetString(ResourceStringTable.GetString(26994));
            this.openFileDialog1.FilterIndex = 7;
            this.openFileDialog1.Multiselect = true;
            // 
            // ucModuleCommonVecMaps
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerControl1);
            this.Name = ResourceStringTable.GetString(26703);
            this.Size = new System.Drawing.Size(545, 387);
            this.Text = ResourceStringTable.GetString(26725);
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ucModuleCommonVecMaps_SetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ucModuleCommonVecMaps_GetControlSettings);
            this.Load += new System.EventHandler(this.ucModuleCommonVecMaps_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMaps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMaps)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditVisible)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditUseMap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditMapOption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditMapType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditBorderMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditHidden)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.SimpleButton btnAddFiles;
        private DevExpress.XtraGrid.GridControl gridMaps;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewMaps;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private DevExpress.XtraGrid.Columns.GridColumn colPath;
        private DevExpress.XtraGrid.Columns.GridColumn colMapType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditMapType;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraGrid.Columns.GridColumn colVisible;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditVisible;
        private DevExpress.XtraGrid.Columns.GridColumn colBorderMode;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditBorderMode;
        private DevExpress.XtraGrid.Columns.GridColumn colHidden;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditHidden;
        private DevExpress.XtraGrid.Columns.GridColumn colUseMap;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditUseMap;
        private DevExpress.XtraEditors.SimpleButton btnImport;
        private DevExpress.XtraGrid.Columns.GridColumn colMapOption;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditMapOption;
    }
}
