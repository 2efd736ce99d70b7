namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    partial class PhotoLoaderUC
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoLoaderUC));
            this.images = new DevExpress.Utils.ImageCollection(this.components);
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.mainBar = new DevExpress.XtraBars.Bar();
            this.loadItem = new DevExpress.XtraBars.BarButtonItem();
            this.CameraTypeEdit = new DevExpress.XtraBars.BarEditItem();
            this.infoSourceCombo = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.cancelItem = new DevExpress.XtraBars.BarButtonItem();
            this.reloadItem = new DevExpress.XtraBars.BarButtonItem();
            this.progressItem = new DevExpress.XtraBars.BarEditItem();
            this.progressBarEdit = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.secondaryBar = new DevExpress.XtraBars.Bar();
            this.chooseItem = new DevExpress.XtraBars.BarButtonItem();
            this.sendItem = new DevExpress.XtraBars.BarButtonItem();
            this.groupItem = new DevExpress.XtraBars.BarButtonItem();
            this.dockTop = new DevExpress.XtraBars.BarDockControl();
            this.dockBottom = new DevExpress.XtraBars.BarDockControl();
            this.dockLeft = new DevExpress.XtraBars.BarDockControl();
            this.dockRight = new DevExpress.XtraBars.BarDockControl();
            this.textEditRepo = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.groupCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.photoGrid = new DevExpress.XtraGrid.GridControl();
            this.MainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.nameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.checkEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.sizeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pathColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.typeColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.selectedColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.infoMemo = new DevExpress.XtraEditors.MemoEdit();
            this.splitter = new DevExpress.XtraEditors.SplitterControl();
            ((System.ComponentModel.ISupportInitialize)(this.images)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoSourceCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRepo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.photoGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoMemo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // images
            // 
            this.images.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.images.InsertGalleryImage("close_24x24.png", "images/actions/close_24x24.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/close_24x24.png"), 0);
            this.images.Images.SetKeyName(0, "close_24x24.png");
            this.images.Images.SetKeyName(1, "refresh_16x16.png");
            this.images.Images.SetKeyName(2, "print_16x16.png");
            this.images.Images.SetKeyName(3, "export_16x16.png");
            this.images.Images.SetKeyName(4, "send mail_16x16.png");
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.mainBar,
            this.secondaryBar});
            this.barManager.DockControls.Add(this.dockTop);
            this.barManager.DockControls.Add(this.dockBottom);
            this.barManager.DockControls.Add(this.dockLeft);
            this.barManager.DockControls.Add(this.dockRight);
            this.barManager.Form = this;
            this.barManager.Images = this.images;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.loadItem,
            this.reloadItem,
            this.cancelItem,
            this.progressItem,
            this.groupItem,
            this.chooseItem,
            this.sendItem,
            this.CameraTypeEdit});
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.progressBarEdit,
            this.textEditRepo,
            this.groupCheckEdit,
            this.infoSourceCombo});
            this.barManager.MaxItemId = 13;
            // 
            // mainBar
            // 
            this.mainBar.BarName = "Tools";
            this.mainBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.mainBar.DockCol = 0;
            this.mainBar.DockRow = 0;
            this.mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.loadItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.CameraTypeEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.cancelItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.reloadItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.progressItem)});
            this.mainBar.OptionsBar.AllowQuickCustomization = false;
            this.mainBar.OptionsBar.DrawDragBorder = false;
            this.mainBar.OptionsBar.UseWholeRow = true;
            this.mainBar.Text = "Tools";
            // 
            // loadItem
            // 
            this.loadItem.Caption = "Fotoğrafı Sil";
            this.loadItem.Id = 0;
            this.loadItem.ImageOptions.ImageIndex = 0;
            this.loadItem.Name = "barButtonItem2";
            this.loadItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.loadItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnLoadPhotosClick);
            // 
            // CameraTypeEdit
            // 
            this.CameraTypeEdit.Edit = this.infoSourceCombo;
            this.CameraTypeEdit.EditValue = "Tümü";
            this.CameraTypeEdit.EditWidth = 119;
            this.CameraTypeEdit.Id = 12;
            this.CameraTypeEdit.Name = "compboxBarEditItem";
            // 
            // infoSourceCombo
            // 
            this.infoSourceCombo.AutoHeight = false;
            this.infoSourceCombo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.infoSourceCombo.DropDownRows = 2;
            this.infoSourceCombo.Items.AddRange(new object[] {
            "Tümü",
            "Yalnızca kendisine ait"});
            this.infoSourceCombo.Name = "compBox";
            this.infoSourceCombo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // cancelItem
            // 
            this.cancelItem.Caption = "Fotoğrafı Kaydet";
            this.cancelItem.Enabled = false;
            this.cancelItem.Id = 2;
            this.cancelItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource024;
            this.cancelItem.Name = "printPreviewBarItem";
            this.cancelItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.cancelItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCancelClick);
            // 
            // reloadItem
            // 
            this.reloadItem.Caption = "Güncelle";
            this.reloadItem.Enabled = false;
            this.reloadItem.Id = 1;
            this.reloadItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.SvgResource194;
            this.reloadItem.Name = "printBarItem";
            this.reloadItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.reloadItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnLoadPhotosClick);
            // 
            // progressItem
            // 
            this.progressItem.Edit = this.progressBarEdit;
            this.progressItem.EditWidth = 85;
            this.progressItem.Id = 4;
            this.progressItem.Name = "refreshBarItem";
            this.progressItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // progressBarEdit
            // 
            this.progressBarEdit.Name = "progressBarEditItem1";
            this.progressBarEdit.ShowTitle = true;
            // 
            // secondaryBar
            // 
            this.secondaryBar.BarName = "Durum Çubuğu";
            this.secondaryBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.secondaryBar.DockCol = 0;
            this.secondaryBar.DockRow = 0;
            this.secondaryBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.secondaryBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.chooseItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.sendItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.groupItem, true)});
            this.secondaryBar.OptionsBar.AllowQuickCustomization = false;
            this.secondaryBar.OptionsBar.DrawBorder = false;
            this.secondaryBar.OptionsBar.DrawDragBorder = false;
            this.secondaryBar.OptionsBar.UseWholeRow = true;
            this.secondaryBar.Text = "Durum Çubuğu";
            // 
            // chooseItem
            // 
            this.chooseItem.Enabled = false;
            this.chooseItem.Hint = "Excele Aktar";
            this.chooseItem.Id = 10;
            this.chooseItem.ImageOptions.ImageIndex = 3;
            this.chooseItem.Name = "exportExcelBarButtonItem";
            this.chooseItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSelectAllClick);
            // 
            // sendItem
            // 
            this.sendItem.Enabled = false;
            this.sendItem.Hint = "Güncelle";
            this.sendItem.Id = 11;
            this.sendItem.ImageOptions.ImageIndex = 4;
            this.sendItem.Name = "barButtonItem1";
            this.sendItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnDeselectAllClick);
            // 
            // groupItem
            // 
            this.groupItem.Id = 5;
            this.groupItem.ImageOptions.ImageIndex = 2;
            this.groupItem.Name = "deviceBarEditItem";
            this.groupItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnGroupToggleClick);
            // 
            // dockTop
            // 
            this.dockTop.CausesValidation = false;
            this.dockTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockTop.Location = new System.Drawing.Point(0, 0);
            this.dockTop.Manager = this.barManager;
            this.dockTop.Size = new System.Drawing.Size(504, 31);
            // 
            // dockBottom
            // 
            this.dockBottom.CausesValidation = false;
            this.dockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockBottom.Location = new System.Drawing.Point(0, 393);
            this.dockBottom.Manager = this.barManager;
            this.dockBottom.Size = new System.Drawing.Size(504, 31);
            // 
            // dockLeft
            // 
            this.dockLeft.CausesValidation = false;
            this.dockLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockLeft.Location = new System.Drawing.Point(0, 31);
            this.dockLeft.Manager = this.barManager;
            this.dockLeft.Size = new System.Drawing.Size(0, 362);
            // 
            // dockRight
            // 
            this.dockRight.CausesValidation = false;
            this.dockRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockRight.Location = new System.Drawing.Point(504, 31);
            this.dockRight.Manager = this.barManager;
            this.dockRight.Size = new System.Drawing.Size(0, 362);
            // 
            // textEditRepo
            // 
            this.textEditRepo.AutoHeight = false;
            this.textEditRepo.Name = "repositoryItemTextEdit1";
            // 
            // groupCheckEdit
            // 
            this.groupCheckEdit.AutoHeight = false;
            this.groupCheckEdit.Name = "repositoryItemComboBox1";
            // 
            // photoGrid
            // 
            this.photoGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.photoGrid.Location = new System.Drawing.Point(0, 31);
            this.photoGrid.MainView = this.MainGridView;
            this.photoGrid.Name = "gridControl1";
            this.photoGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.checkEdit});
            this.photoGrid.Size = new System.Drawing.Size(504, 263);
            this.photoGrid.TabIndex = 4;
            this.photoGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.MainGridView});
            this.photoGrid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnEditorKeyPress);
            // 
            // MainGridView
            // 
            this.MainGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.nameColumn,
            this.sizeColumn,
            this.groupColumn,
            this.dateColumn,
            this.pathColumn,
            this.typeColumn,
            this.selectedColumn});
            this.MainGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.MainGridView.GridControl = this.photoGrid;
            this.MainGridView.GroupCount = 1;
            this.MainGridView.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "", null, "")});
            this.MainGridView.Name = "gridView1";
            this.MainGridView.OptionsBehavior.AutoPopulateColumns = false;
            this.MainGridView.OptionsCustomization.AllowColumnMoving = false;
            this.MainGridView.OptionsCustomization.AllowGroup = false;
            this.MainGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.MainGridView.OptionsFind.AllowFindPanel = false;
            this.MainGridView.OptionsMenu.EnableColumnMenu = false;
            this.MainGridView.OptionsMenu.EnableFooterMenu = false;
            this.MainGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.MainGridView.OptionsSelection.MultiSelect = true;
            this.MainGridView.OptionsSelection.UseIndicatorForSelection = false;
            this.MainGridView.OptionsView.ShowGroupPanel = false;
            this.MainGridView.OptionsView.ShowIndicator = false;
            this.MainGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.groupColumn, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.pathColumn, DevExpress.Data.ColumnSortOrder.Descending)});
            this.MainGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnRowCellCustomDraw);
            this.MainGridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.OnCustomRowCellEdit);
            this.MainGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.OnCustomColumnDisplayText);
            this.MainGridView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnGridKeyPress);
            // 
            // nameColumn
            // 
            this.nameColumn.ColumnEdit = this.checkEdit;
            this.nameColumn.FieldName = "Selected";
            this.nameColumn.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.nameColumn.MaxWidth = 35;
            this.nameColumn.MinWidth = 35;
            this.nameColumn.Name = "colorGridColumn";
            this.nameColumn.OptionsColumn.AllowMove = false;
            this.nameColumn.OptionsColumn.AllowSize = false;
            this.nameColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.nameColumn.OptionsColumn.ShowCaption = false;
            this.nameColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.nameColumn.OptionsColumn.ShowInExpressionEditor = false;
            this.nameColumn.OptionsFilter.AllowFilter = false;
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 0;
            this.nameColumn.Width = 56;
            // 
            // checkEdit
            // 
            this.checkEdit.AutoHeight = false;
            this.checkEdit.Name = "repositoryItemColorPickEdit1";
            // 
            // sizeColumn
            // 
            this.sizeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.sizeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.sizeColumn.Caption = "Firma";
            this.sizeColumn.FieldName = "ShortFileName";
            this.sizeColumn.Name = "belongsGridColumn";
            this.sizeColumn.OptionsColumn.AllowEdit = false;
            this.sizeColumn.OptionsColumn.AllowFocus = false;
            this.sizeColumn.OptionsColumn.AllowMove = false;
            this.sizeColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.sizeColumn.OptionsColumn.ShowInExpressionEditor = false;
            this.sizeColumn.Visible = true;
            this.sizeColumn.VisibleIndex = 1;
            this.sizeColumn.Width = 158;
            // 
            // groupColumn
            // 
            this.groupColumn.Caption = "Cihaz";
            this.groupColumn.FieldName = "DeviceName";
            this.groupColumn.Name = "deviceNameGridColumn";
            this.groupColumn.OptionsColumn.AllowEdit = false;
            this.groupColumn.OptionsColumn.AllowMove = false;
            this.groupColumn.Visible = true;
            this.groupColumn.VisibleIndex = 2;
            // 
            // dateColumn
            // 
            this.dateColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.dateColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.dateColumn.Caption = "Yükleyen";
            this.dateColumn.FieldName = "Status";
            this.dateColumn.Name = "gridColumn1";
            this.dateColumn.OptionsColumn.AllowEdit = false;
            this.dateColumn.OptionsColumn.AllowFocus = false;
            this.dateColumn.OptionsColumn.AllowMove = false;
            this.dateColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.dateColumn.OptionsColumn.ShowInExpressionEditor = false;
            this.dateColumn.Visible = true;
            this.dateColumn.VisibleIndex = 2;
            this.dateColumn.Width = 71;
            // 
            // pathColumn
            // 
            this.pathColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.pathColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.pathColumn.Caption = "Yüklenen Tarih";
            this.pathColumn.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm:ss";
            this.pathColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.pathColumn.FieldName = "DateTimeLocal";
            this.pathColumn.Name = "dateOfUploadGridColumn";
            this.pathColumn.OptionsColumn.AllowEdit = false;
            this.pathColumn.OptionsColumn.AllowFocus = false;
            this.pathColumn.OptionsColumn.AllowMove = false;
            this.pathColumn.OptionsColumn.AllowSize = false;
            this.pathColumn.OptionsColumn.FixedWidth = true;
            this.pathColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.pathColumn.OptionsColumn.ShowInExpressionEditor = false;
            this.pathColumn.Visible = true;
            this.pathColumn.VisibleIndex = 3;
            this.pathColumn.Width = 100;
            // 
            // typeColumn
            // 
            this.typeColumn.AppearanceCell.Options.UseTextOptions = true;
            this.typeColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.typeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.typeColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.typeColumn.Caption = "idGridColumn";
            this.typeColumn.FieldName = "DeviceNumber";
            this.typeColumn.Name = "idGridColumn";
            this.typeColumn.OptionsColumn.AllowEdit = false;
            this.typeColumn.OptionsColumn.AllowFocus = false;
            this.typeColumn.OptionsColumn.AllowMove = false;
            this.typeColumn.OptionsColumn.AllowSize = false;
            this.typeColumn.OptionsColumn.FixedWidth = true;
            this.typeColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.typeColumn.OptionsColumn.ShowInExpressionEditor = false;
            this.typeColumn.Visible = true;
            this.typeColumn.VisibleIndex = 4;
            this.typeColumn.Width = 55;
            // 
            // selectedColumn
            // 
            this.selectedColumn.AppearanceCell.Options.UseTextOptions = true;
            this.selectedColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.selectedColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.selectedColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.selectedColumn.Caption = "Katılım ID";
            this.selectedColumn.DisplayFormat.FormatString = "Firmam";
            this.selectedColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.selectedColumn.FieldName = "FileSizeKB";
            this.selectedColumn.Name = "idGridColumn1";
            this.selectedColumn.OptionsColumn.AllowEdit = false;
            this.selectedColumn.OptionsColumn.AllowFocus = false;
            this.selectedColumn.OptionsColumn.AllowMove = false;
            this.selectedColumn.OptionsColumn.AllowSize = false;
            this.selectedColumn.OptionsColumn.FixedWidth = true;
            this.selectedColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.selectedColumn.OptionsColumn.ShowInExpressionEditor = false;
            this.selectedColumn.Visible = true;
            this.selectedColumn.VisibleIndex = 5;
            this.selectedColumn.Width = 70;
            // 
            // infoMemo
            // 
            this.infoMemo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.infoMemo.Location = new System.Drawing.Point(0, 294);
            this.infoMemo.MenuManager = this.barManager;
            this.infoMemo.Name = "memoComment";
            this.infoMemo.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 6.75F);
            this.infoMemo.Properties.Appearance.Options.UseFont = true;
            this.infoMemo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.infoMemo.Properties.ReadOnly = true;
            this.infoMemo.Properties.UseReadOnlyAppearance = false;
            this.infoMemo.Size = new System.Drawing.Size(504, 99);
            this.infoMemo.TabIndex = 9;
            // 
            // splitter
            // 
            this.splitter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter.Location = new System.Drawing.Point(0, 289);
            this.splitter.MinExtra = 40;
            this.splitter.MinSize = 40;
            this.splitter.Name = "splitterControl1";
            this.splitter.Size = new System.Drawing.Size(504, 5);
            this.splitter.TabIndex = 14;
            this.splitter.TabStop = false;
            // 
            // PhotoLoaderUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitter);
            this.Controls.Add(this.photoGrid);
            this.Controls.Add(this.infoMemo);
            this.Controls.Add(this.dockLeft);
            this.Controls.Add(this.dockRight);
            this.Controls.Add(this.dockBottom);
            this.Controls.Add(this.dockTop);
            this.Name = "PhotoLoaderUC";
            this.Size = new System.Drawing.Size(504, 424);
            this.Load += new System.EventHandler(this.UpdateToolbarState);
            ((System.ComponentModel.ISupportInitialize)(this.images)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoSourceCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditRepo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.photoGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoMemo.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
