namespace LorneDor.UI
{
    partial class SheduledTasksForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SheduledTasksForm));
            this.panel_EditButtons = new DevExpress.XtraEditors.PanelControl();
            this.btn_Del = new DevExpress.XtraEditors.SimpleButton();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.btn_Add = new DevExpress.XtraEditors.SimpleButton();
            this.btn_Edit = new DevExpress.XtraEditors.SimpleButton();
            this.panel_Main = new DevExpress.XtraEditors.PanelControl();
            this.gc_Tasks = new DevExpress.XtraGrid.GridControl();
            this.gv_Tasks = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.col_Enabled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.col_TaskName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_Period = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_Description = new DevExpress.XtraGrid.Columns.GridColumn();
            this.col_NextStart = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel_Top = new DevExpress.XtraEditors.PanelControl();
            this.btn_Export = new DevExpress.XtraEditors.SimpleButton();
            this.chk_EnableSheduler = new DevExpress.XtraEditors.CheckEdit();
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.copyMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.pasteMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.panel_EditButtons)).BeginInit();
            this.panel_EditButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel_Main)).BeginInit();
            this.panel_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_Tasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_Tasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel_Top)).BeginInit();
            this.panel_Top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chk_EnableSheduler.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_EditButtons
            // 
            this.panel_EditButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel_EditButtons.Controls.Add(this.btn_Del);
            this.panel_EditButtons.Controls.Add(this.btn_Add);
            this.panel_EditButtons.Controls.Add(this.btn_Edit);
            this.panel_EditButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel_EditButtons.Location = new System.Drawing.Point(531, 30);
            this.panel_EditButtons.Name = "panel_EditButtons";
            this.panel_EditButtons.Size = new System.Drawing.Size(38, 309);
            this.panel_EditButtons.TabIndex = 0;
            // 
            // btn_Del
            // 
            this.btn_Del.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_Del.ImageOptions.ImageIndex = 4;
            this.btn_Del.ImageOptions.ImageList = this.imageCollection;
            this.btn_Del.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btn_Del.Location = new System.Drawing.Point(7, 170);
            this.btn_Del.Name = "btn_Del";
            this.btn_Del.Size = new System.Drawing.Size(24, 24);
            this.btn_Del.TabIndex = 7;
            this.btn_Del.ToolTip = "Delete task";
            this.btn_Del.Click += new System.EventHandler(this.btn_Del_Click);
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "image_0");
            this.imageCollection.Images.SetKeyName(1, "image_1");
            this.imageCollection.Images.SetKeyName(2, "image_2");
            this.imageCollection.Images.SetKeyName(3, "image_3");
            this.imageCollection.Images.SetKeyName(4, "image_4");
            this.imageCollection.Images.SetKeyName(5, "image_5");
            this.imageCollection.Images.SetKeyName(6, "image_6");
            this.imageCollection.InsertGalleryImage("export_16x16.png", "images/export/export_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/export/export_16x16.png"), 7);
            this.imageCollection.Images.SetKeyName(7, "export_16x16.png");
            // 
            // btn_Add
            // 
            this.btn_Add.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_Add.ImageOptions.ImageIndex = 0;
            this.btn_Add.ImageOptions.ImageList = this.imageCollection;
            this.btn_Add.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btn_Add.Location = new System.Drawing.Point(7, 110);
            this.btn_Add.Name = "btn_Add";
            this.btn_Add.Size = new System.Drawing.Size(24, 24);
            this.btn_Add.TabIndex = 5;
            this.btn_Add.ToolTip = "Add task";
            this.btn_Add.Click += new System.EventHandler(this.btn_Add_Click);
            // 
            // btn_Edit
            // 
            this.btn_Edit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btn_Edit.ImageOptions.ImageIndex = 2;
            this.btn_Edit.ImageOptions.ImageList = this.imageCollection;
            this.btn_Edit.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btn_Edit.Location = new System.Drawing.Point(7, 140);
            this.btn_Edit.Name = "btn_Edit";
            this.btn_Edit.Size = new System.Drawing.Size(24, 24);
            this.btn_Edit.TabIndex = 6;
            this.btn_Edit.ToolTip = "Edit task";
            this.btn_Edit.Click += new System.EventHandler(this.btn_Edit_Click);
            // 
            // panel_Main
            // 
            this.panel_Main.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel_Main.Controls.Add(this.gc_Tasks);
            this.panel_Main.Controls.Add(this.panel_EditButtons);
            this.panel_Main.Controls.Add(this.panel_Top);
            this.panel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Main.Location = new System.Drawing.Point(0, 0);
            this.panel_Main.Name = "panel_Main";
            this.panel_Main.Size = new System.Drawing.Size(569, 339);
            this.panel_Main.TabIndex = 1;
            // 
            // gc_Tasks
            // 
            this.gc_Tasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_Tasks.Location = new System.Drawing.Point(0, 30);
            this.gc_Tasks.MainView = this.gv_Tasks;
            this.gc_Tasks.Name = "gc_Tasks";
            this.gc_Tasks.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit});
            this.gc_Tasks.Size = new System.Drawing.Size(531, 309);
            this.gc_Tasks.TabIndex = 0;
            this.gc_Tasks.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_Tasks});
            this.gc_Tasks.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SheduledTasksForm_KeyDown);
            this.gc_Tasks.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gc_Tasks_MouseClick);
            // 
            // gv_Tasks
            // 
            this.gv_Tasks.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.col_Enabled,
            this.col_TaskName,
            this.col_Period,
            this.col_Description,
            this.col_NextStart});
            this.gv_Tasks.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gv_Tasks.GridControl = this.gc_Tasks;
            this.gv_Tasks.Name = "gv_Tasks";
            this.gv_Tasks.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gv_Tasks.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gv_Tasks.OptionsCustomization.AllowColumnMoving = false;
            this.gv_Tasks.OptionsCustomization.AllowFilter = false;
            this.gv_Tasks.OptionsCustomization.AllowGroup = false;
            this.gv_Tasks.OptionsCustomization.AllowQuickHideColumns = false;
            this.gv_Tasks.OptionsCustomization.AllowSort = false;
            this.gv_Tasks.OptionsDetail.EnableMasterViewMode = false;
            this.gv_Tasks.OptionsDetail.ShowDetailTabs = false;
            this.gv_Tasks.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gv_Tasks.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gv_Tasks.OptionsSelection.UseIndicatorForSelection = false;
            this.gv_Tasks.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gv_Tasks.OptionsView.ShowGroupPanel = false;
            this.gv_Tasks.OptionsView.ShowIndicator = false;
            this.gv_Tasks.OptionsView.ShowViewCaption = true;
            this.gv_Tasks.ViewCaption = "Scheduled tasks";
            this.gv_Tasks.DoubleClick += new System.EventHandler(this.gv_Tasks_DoubleClick);
            // 
            // col_Enabled
            // 
            this.col_Enabled.AppearanceHeader.Options.UseTextOptions = true;
            this.col_Enabled.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.col_Enabled.Caption = "Enabled";
            this.col_Enabled.ColumnEdit = this.repositoryItemCheckEdit;
            this.col_Enabled.FieldName = "IsActive";
            this.col_Enabled.Name = "col_Enabled";
            this.col_Enabled.Visible = true;
            this.col_Enabled.VisibleIndex = 0;
            this.col_Enabled.Width = 85;
            // 
            // repositoryItemCheckEdit
            // 
            this.repositoryItemCheckEdit.AutoHeight = false;
            this.repositoryItemCheckEdit.Name = "repositoryItemCheckEdit";
            // 
            // col_TaskName
            // 
            this.col_TaskName.AppearanceCell.Options.UseTextOptions = true;
            this.col_TaskName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.col_TaskName.AppearanceHeader.Options.UseTextOptions = true;
            this.col_TaskName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.col_TaskName.Caption = "Task name";
            this.col_TaskName.FieldName = "TaskName";
            this.col_TaskName.Name = "col_TaskName";
            this.col_TaskName.OptionsColumn.AllowEdit = false;
            this.col_TaskName.OptionsColumn.ReadOnly = true;
            this.col_TaskName.Visible = true;
            this.col_TaskName.VisibleIndex = 1;
            this.col_TaskName.Width = 113;
            // 
            // col_Period
            // 
            this.col_Period.Caption = "Period";
            this.col_Period.FieldName = "RepeatedRateStr";
            this.col_Period.Name = "col_Period";
            this.col_Period.OptionsColumn.AllowEdit = false;
            this.col_Period.OptionsColumn.ReadOnly = true;
            this.col_Period.Visible = true;
            this.col_Period.VisibleIndex = 2;
            this.col_Period.Width = 100;
            // 
            // col_Description
            // 
            this.col_Description.AppearanceHeader.Options.UseTextOptions = true;
            this.col_Description.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.col_Description.Caption = "Description";
            this.col_Description.FieldName = "Times";
            this.col_Description.Name = "col_Description";
            this.col_Description.OptionsColumn.AllowEdit = false;
            this.col_Description.OptionsColumn.ReadOnly = true;
            this.col_Description.Visible = true;
            this.col_Description.VisibleIndex = 3;
            this.col_Description.Width = 315;
            // 
            // col_NextStart
            // 
            this.col_NextStart.AppearanceHeader.Options.UseTextOptions = true;
            this.col_NextStart.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.col_NextStart.Caption = "Next start";
            this.col_NextStart.FieldName = "NextSheduledTimeStr";
            this.col_NextStart.Name = "col_NextStart";
            this.col_NextStart.OptionsColumn.AllowEdit = false;
            this.col_NextStart.OptionsColumn.ReadOnly = true;
            this.col_NextStart.Visible = true;
            this.col_NextStart.VisibleIndex = 4;
            this.col_NextStart.Width = 119;
            // 
            // panel_Top
            // 
            this.panel_Top.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel_Top.Controls.Add(this.btn_Export);
            this.panel_Top.Controls.Add(this.chk_EnableSheduler);
            this.panel_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Top.Location = new System.Drawing.Point(0, 0);
            this.panel_Top.Name = "panel_Top";
            this.panel_Top.Size = new System.Drawing.Size(569, 30);
            this.panel_Top.TabIndex = 1;
            // 
            // btn_Export
            // 
            this.btn_Export.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Export.ImageOptions.ImageIndex = 7;
            this.btn_Export.ImageOptions.ImageList = this.imageCollection;
            this.btn_Export.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btn_Export.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.btn_Export.Location = new System.Drawing.Point(375, 4);
            this.btn_Export.Name = "btn_Export";
            this.btn_Export.Size = new System.Drawing.Size(156, 23);
            this.btn_Export.TabIndex = 1;
            this.btn_Export.Text = "Run task";
            this.btn_Export.Click += new System.EventHandler(this.btn_Export_Click);
            // 
            // chk_EnableSheduler
            // 
            this.chk_EnableSheduler.Location = new System.Drawing.Point(5, 5);
            this.chk_EnableSheduler.Name = "chk_EnableSheduler";
            this.chk_EnableSheduler.Properties.Caption = "Enable scheduler";
            this.chk_EnableSheduler.Size = new System.Drawing.Size(252, 19);
            this.chk_EnableSheduler.TabIndex = 0;
            this.chk_EnableSheduler.CheckedChanged += new System.EventHandler(this.chk_EnableSheduler_CheckedChanged);
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.copyMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.pasteMenuItem)});
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = "popupMenu";
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Caption = "Copy";
            this.copyMenuItem.Id = 0;
            this.copyMenuItem.Name = "copyMenuItem";
            this.copyMenuItem.ShortcutKeyDisplayString = "Ctrl+C";
            this.copyMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.copyMenuItem_ItemClick);
            // 
            // pasteMenuItem
            // 
            this.pasteMenuItem.Caption = "Paste";
            this.pasteMenuItem.Id = 1;
            this.pasteMenuItem.Name = "pasteMenuItem";
            this.pasteMenuItem.ShortcutKeyDisplayString = "Ctrl+V";
            this.pasteMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pasteMenuItem_ItemClick);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.copyMenuItem,
            this.pasteMenuItem});
            this.barManager.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(569, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 339);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(569, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 339);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(569, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 339);
            // 
            // SheduledTasksForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel_Main);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "SheduledTasksForm";
            this.SettingsGroupIndex = 4;
            this.Size = new System.Drawing.Size(569, 339);
            this.Text = "Scheduled tasks";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.UserCtl_SetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.UserCtl_GetControlSettings);
            this.Load += new System.EventHandler(this.SheduledTasksForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panel_EditButtons)).EndInit();
            this.panel_EditButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel_Main)).EndInit();
            this.panel_Main.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_Tasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_Tasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel_Top)).EndInit();
            this.panel_Top.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chk_EnableSheduler.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.PanelControl panel_EditButtons;
        private DevExpress.XtraEditors.PanelControl panel_Main;
        private DevExpress.XtraGrid.GridControl gc_Tasks;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_Tasks;
        private DevExpress.XtraGrid.Columns.GridColumn col_TaskName;
        private DevExpress.XtraGrid.Columns.GridColumn col_Description;
        private DevExpress.XtraGrid.Columns.GridColumn col_Period;
        private DevExpress.XtraGrid.Columns.GridColumn col_NextStart;
        private DevExpress.XtraEditors.SimpleButton btn_Del;
        private DevExpress.XtraEditors.SimpleButton btn_Add;
        private DevExpress.XtraEditors.SimpleButton btn_Edit;
        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.XtraEditors.PanelControl panel_Top;
        private DevExpress.XtraEditors.CheckEdit chk_EnableSheduler;
        private DevExpress.XtraEditors.SimpleButton btn_Export;
        private DevExpress.XtraGrid.Columns.GridColumn col_Enabled;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit;
        private DevExpress.XtraBars.PopupMenu popupMenu;
        private DevExpress.XtraBars.BarButtonItem copyMenuItem;
        private DevExpress.XtraBars.BarButtonItem pasteMenuItem;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
    }
}
