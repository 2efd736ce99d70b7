namespace AutoGRAPHFieldsProcessing.UI
{
    using System;
    using System.ComponentModel;

    using AGInterfaces;

    partial class FieldsProcessingPanel
    {
        /// <summary> Переменная, необходимая конструктору форм Windows.</summary>
        private IContainer components;

        /// <summary> Освобождает используемые ресурсы.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> Обязательный метод для поддержки конструктора
        ///     - не изменяйте содержимое данного метода в редакторе кода.</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.lcProcess = new DevExpress.XtraEditors.SimpleButton();
            this.slot = new DevExpress.XtraLayout.LayoutControl();
            this.geoFenceSelector = new AGInterfaces.UI.GeoFenceSelectorControl();
            this.gcReport = new DevExpress.XtraGrid.GridControl();
            this.gvReport = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn8 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn9 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn10 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.deviceSelector = new AGInterfaces.UI.DeviceSelectorControl();
            this.lcCancel = new DevExpress.XtraEditors.SimpleButton();
            this.pbProgress = new DevExpress.XtraEditors.ProgressBarControl();
            this.slotLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
            this.progressBarControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.buttonControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.cancelButtonControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barToolbar = new DevExpress.XtraBars.Bar();
            this.bbiProcessing = new DevExpress.XtraBars.BarButtonItem();
            this.PeriodFrom = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.PeriodTo = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemDateEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.beiSourceType = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.beSIDivideFactor = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.bbiSettings = new DevExpress.XtraBars.BarButtonItem();
            this.subItem = new DevExpress.XtraBars.BarSubItem();
            this.bbiReport = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSaveText = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSaveHTML = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSaveRTF = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSaveCSV = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSaveXLS = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSaveImage = new DevExpress.XtraBars.BarButtonItem();
            this.bbiSavePDF = new DevExpress.XtraBars.BarButtonItem();
            this.beiShowImage = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.outOfMemoryErrorBackgroundWorker = new AGInterfaces.UI.BackgroundWorkerWithToken();
            this.components.Add(this.outOfMemoryErrorBackgroundWorker);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slot)).BeginInit();
            this.slot.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProgress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.slotLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButtonControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            this.SuspendLayout();
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            this.repositoryItemMemoEdit1.WordWrap = false;
            // 
            // lcProcess
            // 
            this.lcProcess.Location = new System.Drawing.Point(334, 564);
            this.lcProcess.MinimumSize = new System.Drawing.Size(70, 22);
            this.lcProcess.Name = "lcProcess";
            this.lcProcess.Size = new System.Drawing.Size(70, 22);
            this.lcProcess.StyleController = this.slot;
            this.lcProcess.TabIndex = 0;
            this.lcProcess.Text = "";
            this.lcProcess.Click += new System.EventHandler(this.lcProcess_Click);
            // 
            // slot
            // 
            this.slot.AllowCustomization = false;
            this.slot.Controls.Add(this.geoFenceSelector);
            this.slot.Controls.Add(this.gcReport);
            this.slot.Controls.Add(this.deviceSelector);
            this.slot.Controls.Add(this.lcCancel);
            this.slot.Controls.Add(this.pbProgress);
            this.slot.Controls.Add(this.lcProcess);
            this.slot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.slot.Location = new System.Drawing.Point(0, 31);
            this.slot.Name = "slot";
            this.slot.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1142, 250, 250, 350);
            this.slot.Root = this.slotLayoutControlGroup;
            this.slot.Size = new System.Drawing.Size(1201, 588);
            this.slot.TabIndex = 1;
            // 
            // geoFenceSelector
            // 
            this.geoFenceSelector.Location = new System.Drawing.Point(2, 295);
            this.geoFenceSelector.Name = "geoFenceSelector";
            this.geoFenceSelector.Size = new System.Drawing.Size(323, 291);
            this.geoFenceSelector.TabIndex = 16;
            this.geoFenceSelector.ViewOptions.Identifier = true;
            // 
            // gcReport
            // 
            this.gcReport.Cursor = System.Windows.Forms.Cursors.Default;
            this.gcReport.Location = new System.Drawing.Point(334, 2);
            this.gcReport.MainView = this.gvReport;
            this.gcReport.Name = "gcReport";
            this.gcReport.Size = new System.Drawing.Size(865, 558);
            this.gcReport.TabIndex = 15;
            this.gcReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvReport});
            this.gcReport.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gcReport_MouseUp);
            // 
            // gvReport
            // 
            this.gvReport.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.gvReport.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gvReport.Appearance.Row.Options.UseTextOptions = true;
            this.gvReport.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gvReport.Appearance.Row.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gvReport.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8,
            this.gridColumn9,
            this.gridColumn10,
            this.gridColumn11,
            this.gridColumn12});
            this.gvReport.GridControl = this.gcReport;
            this.gvReport.Name = "gvReport";
            this.gvReport.OptionsBehavior.Editable = false;
            this.gvReport.OptionsCustomization.AllowFilter = false;
            this.gvReport.OptionsView.RowAutoHeight = true;
            this.gvReport.OptionsView.ShowFooter = true;
            this.gvReport.OptionsView.ShowGroupPanel = false;
            this.gvReport.OptionsView.ShowIndicator = false;
            this.gvReport.DoubleClick += new System.EventHandler(this.gvReport_DoubleClick);
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gridColumn1.Caption = "ImageNumber";
            this.gridColumn1.FieldName = "ImageNumber";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            this.gridColumn1.Width = 66;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.gridColumn2.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn2.Caption = "Наименование";
            this.gridColumn2.FieldName = "";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn3.Caption = "";
            this.gridColumn3.ColumnEdit = this.repositoryItemMemoEdit1;
            this.gridColumn3.FieldName = "";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "";
            this.gridColumn4.FieldName = "";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            this.gridColumn4.Width = 65;
            // 
            // gridColumn5
            // 
            this.gridColumn5.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn5.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumn5.Caption = "";
            this.gridColumn5.DisplayFormat.FormatString = "";
            this.gridColumn5.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumn5.FieldName = "";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 4;
            this.gridColumn5.Width = 88;
            // 
            // gridColumn6
            // 
            this.gridColumn6.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn6.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumn6.Caption = "";
            this.gridColumn6.DisplayFormat.FormatString = "";
            this.gridColumn6.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumn6.FieldName = "";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 5;
            this.gridColumn6.Width = 88;
            // 
            // gridColumn7
            // 
            this.gridColumn7.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn7.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.gridColumn7.Caption = "";
            this.gridColumn7.ColumnEdit = this.repositoryItemMemoEdit1;
            this.gridColumn7.FieldName = "";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 6;
            this.gridColumn7.Width = 78;
            // 
            // gridColumn8
            // 
            this.gridColumn8.Caption = "";
            this.gridColumn8.DisplayFormat.FormatString = "";
            this.gridColumn8.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn8.FieldName = "";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "", "")});
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 7;
            this.gridColumn8.Width = 59;
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "";
            this.gridColumn9.FieldName = "";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "", "")});
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 8;
            this.gridColumn9.Width = 59;
            // 
            // gridColumn10
            // 
            this.gridColumn10.Caption = "";
            this.gridColumn10.FieldName = "";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "", "")});
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 9;
            this.gridColumn10.Width = 59;
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "";
            this.gridColumn11.FieldName = "";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Max, "", "")});
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 10;
            this.gridColumn11.Width = 66;
            // 
            // gridColumn12
            // 
            this.gridColumn12.Caption = "";
            this.gridColumn12.FieldName = "";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "", "")});
            this.gridColumn12.Visible = true;
            this.gridColumn12.VisibleIndex = 11;
            this.gridColumn12.Width = 85;
            // 
            // deviceSelector
            // 
            this.deviceSelector.Location = new System.Drawing.Point(2, 2);
            this.deviceSelector.Name = "deviceSelector";
            this.deviceSelector.Size = new System.Drawing.Size(323, 284);
            this.deviceSelector.TabIndex = 14;
            this.deviceSelector.ViewOptions.InaccessibleDevices = true;
            this.deviceSelector.ViewOptions.Number = true;
            this.deviceSelector.ViewOptions.SerialNo = true;
            // 
            // lcCancel
            // 
            this.lcCancel.Enabled = false;
            this.lcCancel.Location = new System.Drawing.Point(408, 564);
            this.lcCancel.MinimumSize = new System.Drawing.Size(70, 22);
            this.lcCancel.Name = "lcCancel";
            this.lcCancel.Size = new System.Drawing.Size(70, 22);
            this.lcCancel.StyleController = this.slot;
            this.lcCancel.TabIndex = 2;
            this.lcCancel.Text = "";
            this.lcCancel.Click += new System.EventHandler(this.lcCancel_Click);
            // 
            // pbProgress
            // 
            this.pbProgress.Location = new System.Drawing.Point(482, 564);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.Properties.ShowTitle = true;
            this.pbProgress.Properties.Step = 1;
            this.pbProgress.Size = new System.Drawing.Size(717, 18);
            this.pbProgress.StyleController = this.slot;
            this.pbProgress.TabIndex = 5;
            // 
            // slotLayoutControlGroup
            // 
            this.slotLayoutControlGroup.CustomizationFormText = "slotLayoutControlGroup";
            this.slotLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.slotLayoutControlGroup.GroupBordersVisible = false;
            this.slotLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.splitterItem1,
            this.splitterItem2,
            this.progressBarControlItem,
            this.buttonControlItem,
            this.cancelButtonControlItem});
            this.slotLayoutControlGroup.Name = "slotLayoutControlGroup";
            this.slotLayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.slotLayoutControlGroup.Size = new System.Drawing.Size(1201, 588);
            this.slotLayoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.deviceSelector;
            this.layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(327, 288);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.gcReport;
            this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
            this.layoutControlItem3.Location = new System.Drawing.Point(332, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(869, 562);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.geoFenceSelector;
            this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 293);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(327, 295);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.CustomizationFormText = "splitterItem1";
            this.splitterItem1.Location = new System.Drawing.Point(327, 0);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(5, 588);
            // 
            // splitterItem2
            // 
            this.splitterItem2.AllowHotTrack = true;
            this.splitterItem2.CustomizationFormText = "splitterItem2";
            this.splitterItem2.Location = new System.Drawing.Point(0, 288);
            this.splitterItem2.Name = "splitterItem2";
            this.splitterItem2.Size = new System.Drawing.Size(327, 5);
            // 
            // progressBarControlItem
            // 
            this.progressBarControlItem.Control = this.pbProgress;
            this.progressBarControlItem.CustomizationFormText = "";
            this.progressBarControlItem.Location = new System.Drawing.Point(480, 562);
            this.progressBarControlItem.MaxSize = new System.Drawing.Size(0, 22);
            this.progressBarControlItem.MinSize = new System.Drawing.Size(166, 22);
            this.progressBarControlItem.Name = "progressBarControlItem";
            this.progressBarControlItem.Size = new System.Drawing.Size(721, 26);
            this.progressBarControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.progressBarControlItem.Text = "";
            this.progressBarControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.progressBarControlItem.TextVisible = false;
            // 
            // buttonControlItem
            // 
            this.buttonControlItem.Control = this.lcProcess;
            this.buttonControlItem.CustomizationFormText = "buttonControlItem";
            this.buttonControlItem.Location = new System.Drawing.Point(332, 562);
            this.buttonControlItem.MaxSize = new System.Drawing.Size(74, 26);
            this.buttonControlItem.MinSize = new System.Drawing.Size(74, 26);
            this.buttonControlItem.Name = "buttonControlItem";
            this.buttonControlItem.Size = new System.Drawing.Size(74, 26);
            this.buttonControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.buttonControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.buttonControlItem.TextVisible = false;
            // 
            // cancelButtonControlItem
            // 
            this.cancelButtonControlItem.Control = this.lcCancel;
            this.cancelButtonControlItem.CustomizationFormText = "cancelButtonControlItem";
            this.cancelButtonControlItem.Location = new System.Drawing.Point(406, 562);
            this.cancelButtonControlItem.MaxSize = new System.Drawing.Size(74, 26);
            this.cancelButtonControlItem.MinSize = new System.Drawing.Size(74, 26);
            this.cancelButtonControlItem.Name = "cancelButtonControlItem";
            this.cancelButtonControlItem.Size = new System.Drawing.Size(74, 26);
            this.cancelButtonControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.cancelButtonControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.cancelButtonControlItem.TextVisible = false;
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Id = -1;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // barManager1
            // 
            this.barManager1.AllowCustomization = false;
            this.barManager1.AllowMoveBarOnToolbar = false;
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barToolbar});
            this.barManager1.CloseButtonAffectAllTabs = false;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.PeriodFrom,
            this.PeriodTo,
            this.beSIDivideFactor,
            this.beiSourceType,
            this.bbiProcessing,
            this.bbiSettings,
            this.subItem,
            this.bbiReport,
            this.bbiSaveText,
            this.bbiSaveHTML,
            this.bbiSaveRTF,
            this.bbiSaveCSV,
            this.bbiSaveXLS,
            this.bbiSaveImage,
            this.bbiSavePDF,
            this.beiShowImage});
            this.barManager1.MaxItemId = 17;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit1,
            this.repositoryItemDateEdit2,
            this.repositoryItemLookUpEdit,
            this.repositoryItemLookUpEdit1});
            // 
            // barToolbar
            // 
            this.barToolbar.BarName = "Tools";
            this.barToolbar.DockCol = 0;
            this.barToolbar.DockRow = 0;
            this.barToolbar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.bbiProcessing, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.PeriodFrom),
            new DevExpress.XtraBars.LinkPersistInfo(this.PeriodTo),
            new DevExpress.XtraBars.LinkPersistInfo(this.beiSourceType, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.beSIDivideFactor, true)});
            this.barToolbar.OptionsBar.AllowQuickCustomization = false;
            this.barToolbar.OptionsBar.DrawBorder = false;
            this.barToolbar.OptionsBar.DrawDragBorder = false;
            this.barToolbar.OptionsBar.UseWholeRow = true;
            this.barToolbar.Text = "Tools";
            // 
            // bbiProcessing
            // 
            this.bbiProcessing.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.bbiProcessing.Caption = "Начать распознавание";
            this.bbiProcessing.Id = 5;
            this.bbiProcessing.ImageOptions.SvgImage = global::AutoGRAPHFieldsProcessing.UI.Properties.Resources.ability_to_rescue;
            this.bbiProcessing.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.bbiProcessing.Name = "bbiProcessing";
            this.bbiProcessing.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiProcessing_ItemClick);
            // 
            // PeriodFrom
            // 
            this.PeriodFrom.Caption = "Начало периода";
            this.PeriodFrom.Edit = this.repositoryItemDateEdit1;
            this.PeriodFrom.EditWidth = 140;
            this.PeriodFrom.Id = 0;
            this.PeriodFrom.Name = "PeriodFrom";
            this.PeriodFrom.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.Mask.EditMask = "dd/MM/yyyy H:mm:ss";
            this.repositoryItemDateEdit1.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            // 
            // PeriodTo
            // 
            this.PeriodTo.Caption = "Конец периода";
            this.PeriodTo.Edit = this.repositoryItemDateEdit2;
            this.PeriodTo.EditWidth = 140;
            this.PeriodTo.Id = 1;
            this.PeriodTo.Name = "PeriodTo";
            this.PeriodTo.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            // 
            // repositoryItemDateEdit2
            // 
            this.repositoryItemDateEdit2.AutoHeight = false;
            this.repositoryItemDateEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit2.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemDateEdit2.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit2.Mask.EditMask = "dd/MM/yyyy H:mm:ss";
            this.repositoryItemDateEdit2.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemDateEdit2.Name = "repositoryItemDateEdit2";
            // 
            // beiSourceType
            // 
            this.beiSourceType.Caption = "Тип навигационных данных:";
            this.beiSourceType.Edit = this.repositoryItemLookUpEdit1;
            this.beiSourceType.EditWidth = 88;
            this.beiSourceType.Id = 4;
            this.beiSourceType.Name = "beiSourceType";
            this.beiSourceType.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.DropDownRows = 2;
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            this.repositoryItemLookUpEdit1.NullText = "";
            this.repositoryItemLookUpEdit1.PopupFormMinSize = new System.Drawing.Size(20, 20);
            this.repositoryItemLookUpEdit1.ShowFooter = false;
            this.repositoryItemLookUpEdit1.ShowHeader = false;
            // 
            // beSIDivideFactor
            // 
            this.beSIDivideFactor.Caption = "Выбор делителя СИ:";
            this.beSIDivideFactor.Edit = this.repositoryItemLookUpEdit;
            this.beSIDivideFactor.EditWidth = 147;
            this.beSIDivideFactor.Id = 3;
            this.beSIDivideFactor.Name = "beSIDivideFactor";
            this.beSIDivideFactor.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            // 
            // repositoryItemLookUpEdit
            // 
            this.repositoryItemLookUpEdit.AutoHeight = false;
            this.repositoryItemLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("", "")});
            this.repositoryItemLookUpEdit.DisplayMember = "";
            this.repositoryItemLookUpEdit.DropDownRows = 3;
            this.repositoryItemLookUpEdit.Name = "repositoryItemLookUpEdit";
            this.repositoryItemLookUpEdit.NullText = "";
            this.repositoryItemLookUpEdit.PopupFormMinSize = new System.Drawing.Size(20, 20);
            this.repositoryItemLookUpEdit.ShowFooter = false;
            this.repositoryItemLookUpEdit.ShowHeader = false;
            this.repositoryItemLookUpEdit.ValueMember = "";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(1201, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 619);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(1201, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 588);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1201, 31);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 588);
            // 
            // bbiSettings
            // 
            this.bbiSettings.Caption = "Настройки распознавания изображений";
            this.bbiSettings.Id = 6;
            this.bbiSettings.Name = "bbiSettings";
            // 
            // subItem
            // 
            this.subItem.Caption = "Отчет";
            this.subItem.Id = 7;
            this.subItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSaveText),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSaveHTML),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSaveRTF),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSaveCSV),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSaveXLS),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSaveImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSavePDF),
            new DevExpress.XtraBars.LinkPersistInfo(this.beiShowImage)});
            this.subItem.Name = "subItem";
            // 
            // bbiReport
            // 
            this.bbiReport.Caption = "Отчет";
            this.bbiReport.Id = 8;
            this.bbiReport.Name = "bbiReport";
            this.bbiReport.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // bbiSaveText
            // 
            this.bbiSaveText.Caption = "Txt";
            this.bbiSaveText.Id = 9;
            this.bbiSaveText.Name = "bbiSaveText";
            // 
            // bbiSaveHTML
            // 
            this.bbiSaveHTML.Caption = "Html";
            this.bbiSaveHTML.Id = 10;
            this.bbiSaveHTML.Name = "bbiSaveHTML";
            // 
            // bbiSaveRTF
            // 
            this.bbiSaveRTF.Caption = "Rtf";
            this.bbiSaveRTF.Id = 11;
            this.bbiSaveRTF.Name = "bbiSaveRTF";
            // 
            // bbiSaveCSV
            // 
            this.bbiSaveCSV.Caption = "Csv";
            this.bbiSaveCSV.Id = 12;
            this.bbiSaveCSV.Name = "bbiSaveCSV";
            // 
            // bbiSaveXLS
            // 
            this.bbiSaveXLS.Caption = "Xls";
            this.bbiSaveXLS.Id = 13;
            this.bbiSaveXLS.Name = "bbiSaveXLS";
            // 
            // bbiSaveImage
            // 
            this.bbiSaveImage.Caption = "Bmp";
            this.bbiSaveImage.Id = 14;
            this.bbiSaveImage.Name = "bbiSaveImage";
            // 
            // bbiSavePDF
            // 
            this.bbiSavePDF.Caption = "Pdf";
            this.bbiSavePDF.Id = 15;
            this.bbiSavePDF.Name = "bbiSavePDF";
            // 
            // beiShowImage
            // 
            this.beiShowImage.Caption = "Показать изображения на карте";
            this.beiShowImage.Id = 16;
            this.beiShowImage.Name = "beiShowImage";
            this.beiShowImage.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bbiSettings),
            new DevExpress.XtraBars.LinkPersistInfo(this.subItem)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // outOfMemoryErrorBackgroundWorker
            // 
            this.outOfMemoryErrorBackgroundWorker.WorkerReportsProgress = true;
            this.outOfMemoryErrorBackgroundWorker.WorkerSupportsCancellation = true;
            this.outOfMemoryErrorBackgroundWorker.DoWork += new DoWorkEventHandler(this.outOfMemoryErrorBackgroundWorker_DoWork);
            this.outOfMemoryErrorBackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(this.outOfMemoryErrorBackgroundWorker_ProgressChanged);
            this.outOfMemoryErrorBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.outOfMemoryErrorBackgroundWorker_RunWorkerCompleted);
            // 
            // FieldsProcessingPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.slot);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FieldsProcessingPanel";
            this.Size = new System.Drawing.Size(1201, 619);
            this.Text = "Поля NU";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.FieldsProcessingPanelSetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.FieldsProcessingPanelGetControlSettings);
            this.Load += new System.EventHandler(this.FieldsProcessingPanelLoad);
            this.Resize += new System.EventHandler(this.OnResize);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slot)).EndInit();
            this.slot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbProgress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.slotLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelButtonControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        [Translatable]
        public String StrM = "M";
        [Translatable]
        public String StrSqM = "Sq.M";
        [Translatable]
        public String StrHa = "Ha";
        [Translatable]
        public String StrMin = "Min";
        [Translatable]
        public String StrKm = "Km";
        [Translatable]
        public String StrKmH = "Km/H";
        [Translatable]
        public String StrLiters = "Liters";
        [Translatable]
        public String StrTotalSquare = "Total squere";
        [Translatable]
        public String StrCompleteSquare = "Complete squere";
        [Translatable]
        public String StrOverSquare = "Over squere";
        [Translatable]
        public String StrIncompleteSquare = "Incomplete squere";
        [Translatable]
        public String StrOverCntrMax = "Over speed count";
        [Translatable]
        public String StrPage = "Page";
        [Translatable]
        public String StrOf = "Of";

        private DevExpress.XtraEditors.SimpleButton lcProcess;
        private DevExpress.XtraLayout.LayoutControl slot;
        private DevExpress.XtraLayout.LayoutControlGroup slotLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem buttonControlItem;
        private DevExpress.XtraEditors.ProgressBarControl pbProgress;
        private DevExpress.XtraLayout.LayoutControlItem progressBarControlItem;
        private DevExpress.XtraEditors.SimpleButton lcCancel;
        private DevExpress.XtraLayout.LayoutControlItem cancelButtonControlItem;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private AGInterfaces.UI.DeviceSelectorControl deviceSelector;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraGrid.GridControl gcReport;
        private DevExpress.XtraGrid.Views.Grid.GridView gvReport;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private AGInterfaces.UI.GeoFenceSelectorControl geoFenceSelector;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraLayout.SplitterItem splitterItem2;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar barToolbar;
        private DevExpress.XtraBars.BarEditItem PeriodFrom;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraBars.BarEditItem PeriodTo;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit2;
        private DevExpress.XtraBars.BarEditItem beSIDivideFactor;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit;
        private DevExpress.XtraBars.BarEditItem beiSourceType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem bbiProcessing;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem bbiSettings;
        private DevExpress.XtraBars.BarSubItem subItem;
        private DevExpress.XtraBars.BarButtonItem bbiReport;
        private DevExpress.XtraBars.BarButtonItem bbiSaveText;
        private DevExpress.XtraBars.BarButtonItem bbiSaveHTML;
        private DevExpress.XtraBars.BarButtonItem bbiSaveRTF;
        private DevExpress.XtraBars.BarButtonItem bbiSaveCSV;
        private DevExpress.XtraBars.BarButtonItem bbiSaveXLS;
        private DevExpress.XtraBars.BarButtonItem bbiSaveImage;
        private DevExpress.XtraBars.BarButtonItem bbiSavePDF;
        private DevExpress.XtraBars.BarButtonItem beiShowImage;
        private AGInterfaces.UI.BackgroundWorkerWithToken outOfMemoryErrorBackgroundWorker;
        internal DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
    }
}
