namespace AutoGRAPHRSSReader.UI
{
    partial class RSSReaderPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RSSReaderPanel));
            this._mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this._rssContentDataGridView = new DevExpress.XtraGrid.GridControl();
            this._rssContentDataGridViewObj = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.columnIcon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this._titleTextColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this._pubDateTextColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this._pubDateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layout_Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this._wbControl = new DevExpress.XtraLayout.LayoutControlItem();
            this._rssContentItem = new DevExpress.XtraLayout.LayoutControlItem();
            this._splitter1 = new DevExpress.XtraLayout.SplitterItem();
            this.components = new System.ComponentModel.Container();
            this._alert = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this._extraBar = new DevExpress.XtraBars.Bar();
            this._barManager = new DevExpress.XtraBars.BarManager(this.components);
            this._statusBar = new DevExpress.XtraBars.Bar();

            this._barStaticItemError = new DevExpress.XtraBars.BarStaticItem();
            this._mainBar = new DevExpress.XtraBars.Bar();
            this._bb_Refresh = new DevExpress.XtraBars.BarButtonItem();
            this._bb_StatusText = new DevExpress.XtraBars.BarStaticItem();
            this._bb_ErrorString = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this._stayDockBar = new DevExpress.XtraBars.Bar();
            ((System.ComponentModel.ISupportInitialize)(this._mainLayoutControl)).BeginInit();
            this._mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._rssContentDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._rssContentDataGridViewObj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layout_Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._wbControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._rssContentItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._splitter1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // _mainLayoutControl
            // 
            this._mainLayoutControl.AllowCustomization = false;
            this._mainLayoutControl.Controls.Add(this._rssContentDataGridView);
            this._mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainLayoutControl.Location = new System.Drawing.Point(0, 31);
            this._mainLayoutControl.Name = "_mainLayoutControl";
            this._mainLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(823, 356, 250, 350);
            this._mainLayoutControl.Root = this.layout_Root;
            this._mainLayoutControl.Size = new System.Drawing.Size(753, 534);
            this._mainLayoutControl.TabIndex = 1;
            this._mainLayoutControl.Text = "_mainLayoutControl";
            // 
            // _rssContentDataGridView
            // 
            this._rssContentDataGridView.Cursor = System.Windows.Forms.Cursors.Default;
            this._rssContentDataGridView.Location = new System.Drawing.Point(2, 2);
            this._rssContentDataGridView.MainView = this._rssContentDataGridViewObj;
            this._rssContentDataGridView.Name = "_rssContentDataGridView";
            this._rssContentDataGridView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {this.repositoryItemPictureEdit});
            this._rssContentDataGridView.Size = new System.Drawing.Size(749, 364);
            this._rssContentDataGridView.TabIndex = 10;
            this._rssContentDataGridView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._rssContentDataGridViewObj});
            // 
            // _rssContentDataGridViewObj
            // 
            this._rssContentDataGridViewObj.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnIcon,
            this._titleTextColumn,
            this._pubDateTextColumn,
            this._pubDateColumn});
            this._rssContentDataGridViewObj.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this._rssContentDataGridViewObj.GridControl = this._rssContentDataGridView;
            this._rssContentDataGridViewObj.Name = "_rssContentDataGridViewObj";
            this._rssContentDataGridViewObj.OptionsBehavior.Editable = false;
            this._rssContentDataGridViewObj.OptionsBehavior.ReadOnly = true;
            this._rssContentDataGridViewObj.OptionsCustomization.AllowColumnMoving = false;
            this._rssContentDataGridViewObj.OptionsCustomization.AllowColumnResizing = false;
            this._rssContentDataGridViewObj.OptionsCustomization.AllowFilter = false;
            this._rssContentDataGridViewObj.OptionsCustomization.AllowGroup = false;
            this._rssContentDataGridViewObj.OptionsCustomization.AllowQuickHideColumns = false;
            this._rssContentDataGridViewObj.OptionsCustomization.AllowSort = false;
            this._rssContentDataGridViewObj.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._rssContentDataGridViewObj.OptionsSelection.UseIndicatorForSelection = false;
            this._rssContentDataGridViewObj.OptionsView.ShowColumnHeaders = false;
            this._rssContentDataGridViewObj.OptionsView.ShowGroupPanel = false;
            this._rssContentDataGridViewObj.OptionsView.ShowIndicator = false;
            this._rssContentDataGridViewObj.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this._rssContentDataGridViewObj.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.RssContentDataGridView_FocusedRowChanged);
            this._rssContentDataGridViewObj.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.rssContentDataGridView_CustomUnboundColumnData);
            this._rssContentDataGridViewObj.KeyPress += rssContentDataGridView_KeyPress;
            this._rssContentDataGridViewObj.DoubleClick += rssContentDataGridView_DoubleClick;
            // 
            // columnIcon
            // 
            this.columnIcon.Caption = "Icon";
            this.columnIcon.ColumnEdit = this.repositoryItemPictureEdit;
            this.columnIcon.FieldName = "Icon";
            this.columnIcon.Image = ((System.Drawing.Image) (resources.GetObject("gridColumn1.Image")));
            this.columnIcon.ImageAlignment = System.Drawing.StringAlignment.Center;
            this.columnIcon.Name = "_iconColumn";
            this.columnIcon.OptionsColumn.FixedWidth = true;
            this.columnIcon.OptionsColumn.ReadOnly = true;
            this.columnIcon.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.columnIcon.Visible = true;
            this.columnIcon.VisibleIndex = 0;
            this.columnIcon.Width = 20;
            // 
            // repositoryItemPictureEdit
            // 
            this.repositoryItemPictureEdit.Name = "repositoryPictureEdit";
            //
            // _titleTextColumn
            //
            this._titleTextColumn.Caption = "Title";
            this._titleTextColumn.FieldName = "Title";
            this._titleTextColumn.Name = "_titleColumn";
            this._titleTextColumn.Visible = true;
            this._titleTextColumn.VisibleIndex = 1;
            this._titleTextColumn.Width = 627;
            // 
            // _pubDateTextColumn
            // 
            this._pubDateTextColumn.AppearanceCell.Options.UseTextOptions = true;
            this._pubDateTextColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this._pubDateTextColumn.Caption = "Pub date";
            this._pubDateTextColumn.DisplayFormat.FormatString = "f";
            this._pubDateTextColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this._pubDateTextColumn.FieldName = "PubDate";
            this._pubDateTextColumn.Name = "_colDateText";
            this._pubDateTextColumn.OptionsColumn.FixedWidth = true;
            this._pubDateTextColumn.Visible = true;
            this._pubDateTextColumn.VisibleIndex = 2;
            this._pubDateTextColumn.Width = 100;

            this._pubDateColumn.Caption = "CurrPubDate";
            this._pubDateColumn.FieldName = "ApproximatePubDate";
            this._pubDateColumn.Name = "_pubDateColumn";

            // 
            // layout_Root
            // 
            this.layout_Root.CustomizationFormText = "layout_Root";
            this.layout_Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layout_Root.GroupBordersVisible = false;
            this.layout_Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this._wbControl,
            this._rssContentItem,
            this._splitter1});
            this.layout_Root.Location = new System.Drawing.Point(0, 0);
            this.layout_Root.Name = "layout_Root";
            this.layout_Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layout_Root.Size = new System.Drawing.Size(753, 534);
            this.layout_Root.TextVisible = false;
            // 
            // _wbControl
            // 
            ((DevExpress.XtraLayout.BaseLayoutItem) (this._wbControl)).CustomizationFormText = "_wbControl";
            ((DevExpress.XtraLayout.BaseLayoutItem) (this._wbControl)).Location = new System.Drawing.Point(0, 373);
            ((DevExpress.XtraLayout.BaseLayoutItem) (this._wbControl)).Name = "_wbControl";
            ((DevExpress.XtraLayout.BaseLayoutItem) (this._wbControl)).Size = new System.Drawing.Size(753, 161);
            ((DevExpress.XtraLayout.BaseLayoutItem) (this._wbControl)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem) (this._wbControl)).TextVisible = false;
            // 
            // _rssContentItem
            // 
            this._rssContentItem.Control = this._rssContentDataGridView;
            ((DevExpress.XtraLayout.BaseLayoutItem) (this._rssContentItem)).CustomizationFormText = "_rssContentItem";
            ((DevExpress.XtraLayout.BaseLayoutItem) (this._rssContentItem)).Location = new System.Drawing.Point(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem) (this._rssContentItem)).Name = "_rssContentItem";
            ((DevExpress.XtraLayout.BaseLayoutItem) (this._rssContentItem)).Size = new System.Drawing.Size(753, 368);
            ((DevExpress.XtraLayout.BaseLayoutItem) (this._rssContentItem)).TextSize = new System.Drawing.Size(0, 0);
            ((DevExpress.XtraLayout.BaseLayoutItem) (this._rssContentItem)).TextVisible = false;
            // 
            // _splitter1
            // 
            this._splitter1.AllowHotTrack = true;
            ((DevExpress.XtraLayout.BaseLayoutItem) (this._splitter1)).CustomizationFormText = "_splitter1";
            ((DevExpress.XtraLayout.BaseLayoutItem) (this._splitter1)).Location = new System.Drawing.Point(0, 368);
            ((DevExpress.XtraLayout.BaseLayoutItem) (this._splitter1)).Name = "_splitter1";
            ((DevExpress.XtraLayout.BaseLayoutItem) (this._splitter1)).Size = new System.Drawing.Size(753, 5);
            // 
            // _alert
            // 
            this._alert.AlertClick += new DevExpress.XtraBars.Alerter.AlertClickEventHandler(this.ShowNewNewsAlert);
            // 
            // _extraBar
            // 
            this._extraBar.DockCol = 0;

            this._statusBar.DockRow = 0;
            // 
            // _barManager
            // 
            this._barManager.AllowCustomization = false;
            this._barManager.AllowMoveBarOnToolbar = false;
            this._barManager.AllowQuickCustomization = false;
            this._barManager.AllowShowToolbarsPopup = false;
            this._barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this._statusBar,
            this._mainBar});
            this._barManager.DockControls.Add(this.barDockControlTop);
            this._barManager.DockControls.Add(this.barDockControlBottom);
            this._barManager.DockControls.Add(this.barDockControlLeft);
            this._barManager.DockControls.Add(this.barDockControlRight);
            this._barManager.Form = this;
            this._barManager.HideBarsWhenMerging = false;
            this._barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this._bb_Refresh,
            this._barStaticItemError,
            this._bb_StatusText,
            this._bb_ErrorString});
            this._barManager.MaxItemId = 12;
            this._barManager.StatusBar = this._statusBar;
            // 
            // _statusBar
            // 
            this._statusBar.BarName = "Status bar";
            this._statusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this._statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this._statusBar.DockCol = 0;
            this._statusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._barStaticItemError)});
            this._statusBar.OptionsBar.AllowQuickCustomization = false;
            this._statusBar.OptionsBar.DrawDragBorder = false;
            this._statusBar.OptionsBar.UseWholeRow = true;
            this._statusBar.Text = "Status bar";
            // 
            // _mainBar
            // 
            this._mainBar.BarName = "Tools";
            this._mainBar.DockCol = 0;
            this._mainBar.DockRow = 0;
            this._mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this._mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._bb_Refresh),
            new DevExpress.XtraBars.LinkPersistInfo(this._bb_ErrorString),
            new DevExpress.XtraBars.LinkPersistInfo(this._bb_StatusText)});
            this._mainBar.OptionsBar.AllowQuickCustomization = false;
            this._mainBar.OptionsBar.DisableCustomization = true;
            this._mainBar.OptionsBar.DrawDragBorder = false;
            this._mainBar.OptionsBar.UseWholeRow = true;
            this._mainBar.Text = "Tools";
            // 
            // _barStaticItemError
            // 
            _barStaticItemError.Name = "_barStaticItemError";
            _barStaticItemError.Id = 4;
            _barStaticItemError.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _bb_Refresh
            // 
            this._bb_Refresh.Caption = "Show New News";
            this._bb_Refresh.Glyph = global::AutoGRAPHRSSReader.UI.Properties.Resources.refreshIcon;
            this._bb_Refresh.Id = 3;
            this._bb_Refresh.Name = "_bb_Refresh";
            this._bb_Refresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barRefresh_ItemClick);
            // 
            // _bb_StatusText
            // 
            _bb_StatusText.Name = "_bb_StatusText";
            _bb_StatusText.Id = 10;
            _bb_StatusText.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // _bb_ErrorString
            // 
            _bb_ErrorString.AllowHtmlText = DevExpress.Utils.DefaultBoolean.True;
            _bb_ErrorString.Name = "_bb_ErrorString";
            _bb_ErrorString.Id = 11;
            _bb_ErrorString.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(753, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 565);
            this.barDockControlBottom.Size = new System.Drawing.Size(753, 25);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 534);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(753, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 534);
            // 
            // _stayDockBar
            // 
            this._stayDockBar.BarName = "Tools";
            this._stayDockBar.DockCol = 0;
            this._stayDockBar.DockRow = 0;
            this._stayDockBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this._stayDockBar.OptionsBar.AllowQuickCustomization = false;
            this._stayDockBar.OptionsBar.DisableCustomization = true;
            this._stayDockBar.OptionsBar.DrawDragBorder = false;
            this._stayDockBar.OptionsBar.UseWholeRow = true;
            this._stayDockBar.Text = "Tools";
            // 
            // RSSReaderPanel
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._mainLayoutControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "RSSReaderPanel";
            this.Size = new System.Drawing.Size(753, 590);
            this.Text = "RSS Reader Panel";
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.GetControlSettingsHandler);
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.SetControlSettingsHandler);
            this.Load += new System.EventHandler(this.RSSReaderPanel_Load);
            this.Resize += new System.EventHandler(this.RSSReaderPanel_Resize);
            ((System.ComponentModel.ISupportInitialize)(this._mainLayoutControl)).EndInit();
            this._mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._rssContentDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._rssContentDataGridViewObj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layout_Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._wbControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._rssContentItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._splitter1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._barManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraLayout.LayoutControl _mainLayoutControl;
        private System.Windows.Forms.WebBrowser _wbContent;
        private DevExpress.XtraLayout.LayoutControlGroup layout_Root;
        private DevExpress.XtraLayout.LayoutControlItem _wbControl;
        private DevExpress.XtraLayout.SplitterItem _splitter1;
        private DevExpress.XtraGrid.GridControl _rssContentDataGridView;
        private DevExpress.XtraGrid.Views.Grid.GridView _rssContentDataGridViewObj;
        private DevExpress.XtraGrid.Columns.GridColumn _titleTextColumn;
        private DevExpress.XtraGrid.Columns.GridColumn _pubDateTextColumn;
        private DevExpress.XtraLayout.LayoutControlItem _rssContentItem;
        private DevExpress.XtraBars.Alerter.AlertControl _alert;
        private DevExpress.XtraGrid.Columns.GridColumn columnIcon;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit;
        private DevExpress.XtraBars.Bar _extraBar;
        private DevExpress.XtraBars.Bar _statusBar;
        private DevExpress.XtraBars.Bar _mainBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.Bar _stayDockBar;
        private DevExpress.XtraBars.BarButtonItem _bb_Refresh;
        private DevExpress.XtraBars.BarStaticItem _barStaticItemError;
        private DevExpress.XtraGrid.Columns.GridColumn _pubDateColumn;
        private DevExpress.XtraBars.BarStaticItem _bb_StatusText;
        private DevExpress.XtraBars.BarStaticItem _bb_ErrorString;
        private DevExpress.XtraBars.BarManager _barManager;
    }
}
