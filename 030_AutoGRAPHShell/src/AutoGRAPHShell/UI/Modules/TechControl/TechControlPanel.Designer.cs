using System.ComponentModel;
using System.Windows.Forms;
using AutoGRAPHShell.UI.Modules.TechControl.CustomGridControl;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.Modules.TechControl
{
    /// <summary>
    /// Контрол представляющий технический контроль
    /// </summary>
    partial class TechControlPanel
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private IContainer _components = null;

        /// <summary>
        /// Инициализация компонентов формы.
        /// </summary>
        private void InitializeComponent()
        {
            this._components = new System.ComponentModel.Container();
            this._tempCustomGridControl = new CustomGridControl.CustomGridControl();
            this._tempCustomGridView = new CustomGridControl.CustomGridView();
            this._tempManager = new DevExpress.XtraBars.BarManager(this._components);
            this._barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this._barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this._barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this._barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.toolbarButton = new DevExpress.XtraBars.BarSubItem();
            this._exportCsvItem = new DevExpress.XtraBars.BarButtonItem();
            this._exportHTMLItem = new DevExpress.XtraBars.BarButtonItem();
            this._exportMHTItem = new DevExpress.XtraBars.BarButtonItem();
            this._exportPdfItem = new DevExpress.XtraBars.BarButtonItem();
            this._exportRtfItem = new DevExpress.XtraBars.BarButtonItem();
            this._exportTxtItem = new DevExpress.XtraBars.BarButtonItem();
            this._exportXlsxItem = new DevExpress.XtraBars.BarButtonItem();
            this._exportXlsItem = new DevExpress.XtraBars.BarButtonItem();
            this._exportPngItem = new DevExpress.XtraBars.BarButtonItem();
            this._choosenRecordInspectionBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this._calculateBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this._exportRecordsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this._gridPopupMenu = new DevExpress.XtraBars.PopupMenu(this._components);
            this._popupMenuExportTable = new DevExpress.XtraBars.PopupMenu(this._components);
            this.exportDropDown = new DevExpress.XtraEditors.DropDownButton();
            this._toolStripPanelControl = new DevExpress.XtraEditors.PanelControl();
            this._updateProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this._btnCorrection = new DevExpress.XtraEditors.SimpleButton();
            this._btnHistory = new DevExpress.XtraEditors.SimpleButton();
            this._btnInspection = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this._tempCustomGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._tempCustomGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._tempManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._popupMenuExportTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._toolStripPanelControl)).BeginInit();
            this._toolStripPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._updateProgressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _tempCustomGridControl
            // 
            this._tempCustomGridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tempCustomGridControl.Location = new System.Drawing.Point(0, 0);
            this._tempCustomGridControl.MainView = this._tempCustomGridView;
            this._tempCustomGridControl.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this._tempCustomGridControl.MenuManager = this._tempManager;
            this._tempCustomGridControl.Name = "_tempCustomGridControl";
            this._tempCustomGridControl.Size = new System.Drawing.Size(657, 397);
            this._tempCustomGridControl.TabIndex = 0;
            this._tempCustomGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._tempCustomGridView});
            // 
            // _tempCustomGridView
            // 
            this._tempCustomGridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this._tempCustomGridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._tempCustomGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this._tempCustomGridView.GridControl = this._tempCustomGridControl;
            this._tempCustomGridView.Name = "_tempCustomGridView";
            this._tempCustomGridView.OptionsBehavior.ReadOnly = true;
            this._tempCustomGridView.OptionsCustomization.AllowColumnMoving = false;
            this._tempCustomGridView.OptionsCustomization.AllowColumnResizing = false;
            this._tempCustomGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this._tempCustomGridView.OptionsFind.AlwaysVisible = true;
            this._tempCustomGridView.OptionsFind.FindDelay = 100;
            this._tempCustomGridView.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            this._tempCustomGridView.OptionsFind.ShowClearButton = false;
            this._tempCustomGridView.OptionsFind.ShowFindButton = false;
            this._tempCustomGridView.OptionsMenu.EnableFooterMenu = false;
            this._tempCustomGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._tempCustomGridView.OptionsSelection.MultiSelect = true;
            this._tempCustomGridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this._tempCustomGridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this._tempCustomGridView.OptionsView.ShowColumnHeaders = false;
            this._tempCustomGridView.OptionsView.ShowFooter = true;
            this._tempCustomGridView.OptionsView.ShowGroupPanel = false;
            this._tempCustomGridView.OptionsView.ShowIndicator = false;
            this._tempCustomGridView.CustomDrawCell += this.gridView1_CustomDrawCell;
            this._tempCustomGridView.CustomDrawFooterCell += this.gridView1_CustomDrawFooterCell;
            this._tempCustomGridView.RowStyle += this._gridView1_RowStyle;
            this._tempCustomGridView.CustomSummaryCalculate += this.CustomGridView_CustomSummaryCalculate;
            this._tempCustomGridView.SelectionChanged += this._gridView1_SelectionChanged;
            this._tempCustomGridView.CustomDrawEmptyForeground += this.CustomGridView_CustomDrawEmptyForeground;
            this._tempCustomGridView.ShowingEditor += this.OnShowingEditor;
            this._tempCustomGridView.CustomRowFilter += this._gridView1_CustomRowFilter;            
            // 
            // _tempManager
            // 
            this._tempManager.AllowShowToolbarsPopup = false;
            this._tempManager.DockControls.Add(this._barDockControl1);
            this._tempManager.DockControls.Add(this._barDockControl2);
            this._tempManager.DockControls.Add(this._barDockControl3);
            this._tempManager.DockControls.Add(this._barDockControl4);
            this._tempManager.Form = this;
            this._tempManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this._exportPngItem,
            this.toolbarButton,
            this._exportTxtItem,
            this._exportRtfItem,
            this._exportXlsItem,
            this._exportCsvItem,
            this._exportPdfItem,
            this._exportHTMLItem,
            this._exportMHTItem,
            this._exportXlsxItem,
            this._exportRecordsBarButtonItem,
            this._choosenRecordInspectionBarButtonItem,
            this._calculateBarButtonItem});
            this._tempManager.MaxItemId = 51;
            // 
            // _barDockControl1
            // 
            this._barDockControl1.CausesValidation = false;
            this._barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this._barDockControl1.Location = new System.Drawing.Point(0, 0);
            this._barDockControl1.Manager = this._tempManager;
            this._barDockControl1.Size = new System.Drawing.Size(657, 0);
            // 
            // _barDockControl2
            // 
            this._barDockControl2.CausesValidation = false;
            this._barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._barDockControl2.Location = new System.Drawing.Point(0, 430);
            this._barDockControl2.Manager = this._tempManager;
            this._barDockControl2.Size = new System.Drawing.Size(657, 0);
            // 
            // _barDockControl3
            // 
            this._barDockControl3.CausesValidation = false;
            this._barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this._barDockControl3.Location = new System.Drawing.Point(0, 0);
            this._barDockControl3.Manager = this._tempManager;
            this._barDockControl3.Size = new System.Drawing.Size(0, 430);
            // 
            // _barDockControl4
            // 
            this._barDockControl4.CausesValidation = false;
            this._barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this._barDockControl4.Location = new System.Drawing.Point(657, 0);
            this._barDockControl4.Manager = this._tempManager;
            this._barDockControl4.Size = new System.Drawing.Size(0, 430);
            // 
            // _exportPngItem
            // 
            this._exportPngItem.Caption = "PNG";
            this._exportPngItem.Id = 25;
            this._exportPngItem.Name = "_exportPngItem";
            // 
            // toolbarButton
            // 
            this.toolbarButton.Caption = "Загрузить";
            this.toolbarButton.Id = 33;
            this.toolbarButton.Name = "toolbarButton";
            this.toolbarButton.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._exportTxtItem),
            new DevExpress.XtraBars.LinkPersistInfo(this._exportRtfItem),
            new DevExpress.XtraBars.LinkPersistInfo(this._exportXlsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this._exportCsvItem),
            new DevExpress.XtraBars.LinkPersistInfo(this._exportPdfItem),
            new DevExpress.XtraBars.LinkPersistInfo(this._exportHTMLItem),
            new DevExpress.XtraBars.LinkPersistInfo(this._exportMHTItem),
            new DevExpress.XtraBars.LinkPersistInfo(this._exportXlsxItem),
            new DevExpress.XtraBars.LinkPersistInfo(this._exportRecordsBarButtonItem)});
            // 
            // _exportTxtItem
            // 
            this._exportTxtItem.Caption = "TXT";
            this._exportTxtItem.Id = 34;
            this._exportTxtItem.Name = "_exportTxtItem";
            this._exportTxtItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // _exportRtfItem
            // 
            this._exportRtfItem.Caption = "RTF";
            this._exportRtfItem.Id = 35;
            this._exportRtfItem.Name = "_exportRtfItem";
            // 
            // _exportXlsItem
            // 
            this._exportXlsItem.Caption = "XLS";
            this._exportXlsItem.Id = 36;
            this._exportXlsItem.Name = "_exportXlsItem";
            // 
            // _exportCsvItem
            // 
            this._exportCsvItem.Caption = "CSV";
            this._exportCsvItem.Id = 37;
            this._exportCsvItem.Name = "_exportCsvItem";
            // 
            // _exportPdfItem
            // 
            this._exportPdfItem.Caption = "PDF";
            this._exportPdfItem.Id = 38;
            this._exportPdfItem.Name = "_exportPdfItem";
            // 
            // _exportHTMLItem
            // 
            this._exportHTMLItem.Caption = "HTML";
            this._exportHTMLItem.Id = 39;
            this._exportHTMLItem.Name = "_exportHTMLItem";
            // 
            // _exportMHTItem
            // 
            this._exportMHTItem.Caption = "MHT";
            this._exportMHTItem.Id = 40;
            this._exportMHTItem.Name = "_exportMHTItem";
            // 
            // _exportXlsxItem
            // 
            this._exportXlsxItem.Caption = "XLSX";
            this._exportXlsxItem.Id = 41;
            this._exportXlsxItem.Name = "_exportXlsxItem";
            // 
            // _exportRecordsBarButtonItem
            // 
            this._exportRecordsBarButtonItem.Caption = "Выполнить инспекцию и скорректировать";
            this._exportRecordsBarButtonItem.Id = 42;
            this._exportRecordsBarButtonItem.Name = "_exportRecordsBarButtonItem";
            this._exportRecordsBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // _choosenRecordInspectionBarButtonItem
            // 
            this._choosenRecordInspectionBarButtonItem.Caption = "Инспекция";
            this._choosenRecordInspectionBarButtonItem.Id = 49;
            this._choosenRecordInspectionBarButtonItem.Name = "_choosenRecordInspectionBarButtonItem";
            this._choosenRecordInspectionBarButtonItem.ItemClick += _choosenRecordInspectionBarButtonItem_ItemClick;
            // 
            // _calculateBarButtonItem
            // 
            this._calculateBarButtonItem.Caption = "Вычислить";
            this._calculateBarButtonItem.Id = 490;
            this._calculateBarButtonItem.Name = "_calculateBarButtonItem";
            this._calculateBarButtonItem.ItemClick += OnCalculateClick;
            // 
            // _gridPopupMenu
            // 
            this._gridPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._choosenRecordInspectionBarButtonItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.toolbarButton),
            new DevExpress.XtraBars.LinkPersistInfo(this._exportPngItem)});
            this._gridPopupMenu.Manager = this._tempManager;
            this._gridPopupMenu.Name = "_gridPopupMenu";
            // 
            // _popupMenuExportTable
            // 
            this._popupMenuExportTable.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this._calculateBarButtonItem)});
            this._popupMenuExportTable.Manager = this._tempManager;
            this._popupMenuExportTable.Name = "_popupMenuExportTable";
            // 
            // exportDropDown
            // 
            this.exportDropDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.exportDropDown.DropDownControl = this._popupMenuExportTable;
            this.exportDropDown.Enabled = false;
            this.exportDropDown.Location = new System.Drawing.Point(556, 5);
            this.exportDropDown.Name = "_exportTableButton";
            this.exportDropDown.Size = new System.Drawing.Size(95, 23);
            this.exportDropDown.TabIndex = 4;
            this.exportDropDown.Text = "Экспорт...";
            this.exportDropDown.Click += toolStripButton1_Click;
            // 
            // _toolStripPanelControl
            // 
            this._toolStripPanelControl.Controls.Add(this._btnInspection);
            this._toolStripPanelControl.Controls.Add(this.exportDropDown);
            this._toolStripPanelControl.Controls.Add(this._updateProgressBar);
            this._toolStripPanelControl.Controls.Add(this._btnCorrection);
            this._toolStripPanelControl.Controls.Add(this._btnHistory);
            this._toolStripPanelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._toolStripPanelControl.Location = new System.Drawing.Point(0, 397);
            this._toolStripPanelControl.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this._toolStripPanelControl.Name = "_toolStripPanelControl";
            this._toolStripPanelControl.Size = new System.Drawing.Size(657, 33);
            this._toolStripPanelControl.TabIndex = 5;
            // 
            // _updateProgressBar
            // 
            this._updateProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._updateProgressBar.Location = new System.Drawing.Point(425, 5);
            this._updateProgressBar.MenuManager = this._tempManager;
            this._updateProgressBar.Name = "_updateProgressBar";
            this._updateProgressBar.Size = new System.Drawing.Size(125, 23);
            this._updateProgressBar.TabIndex = 3;
            // 
            // _btnCorrection
            // 
            this._btnCorrection.Location = new System.Drawing.Point(187, 5);
            this._btnCorrection.Name = "_btnCorrection";
            this._btnCorrection.Size = new System.Drawing.Size(75, 23);
            this._btnCorrection.TabIndex = 2;
            this._btnCorrection.Text = "Корректировать";
            this._btnCorrection.Click += OnCorrectionButtonClick;
            // 
            // _btnHistory
            // 
            this._btnHistory.Location = new System.Drawing.Point(112, 5);
            this._btnHistory.Name = "_btnHistory";
            this._btnHistory.Size = new System.Drawing.Size(69, 23);
            this._btnHistory.TabIndex = 1;
            this._btnHistory.Text = "История...";
            this._btnHistory.Click += HistoryButton_Click;
            //
            // _btnInspection
            //
            this._btnInspection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this._btnInspection.Enabled = false;
            this._btnInspection.Image = global::AutoGRAPHShell.Properties.Resources.CheckBlueIcon;
            this._btnInspection.Location = new System.Drawing.Point(5, 5);
            this._btnInspection.Name = "_btnInspection";
            this._btnInspection.Size = new System.Drawing.Size(100, 23);
            this._btnInspection.TabIndex = 0;
            this._btnInspection.Text = "Инспекция";
            this._btnInspection.Click += this._toolStripButtonInspection_Click;
            // 
            // TechControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._toolStripPanelControl);
            this.Controls.Add(this._tempCustomGridControl);
            this.Controls.Add(this._barDockControl3);
            this.Controls.Add(this._barDockControl4);
            this.Controls.Add(this._barDockControl2);
            this.Controls.Add(this._barDockControl1);
            this.DefaultVisible = false;
            this.Name = "TechControlPanel";
            this.Size = new System.Drawing.Size(657, 430);
            this.Text = "ControlPanel";
            this.SetControlSettings += this.OnControlSettings;
            this.GetControlSettings += this.OnGetControlSettings;
            this.Load += this.OnLoad;
            ((System.ComponentModel.ISupportInitialize)(this._tempCustomGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._tempCustomGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._tempManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._popupMenuExportTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gridPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._toolStripPanelControl)).EndInit();
            this._toolStripPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._updateProgressBar.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private BarDockControl _barDockControl3;
        private BarDockControl _barDockControl4;
        private BarSubItem toolbarButton;

        private BarButtonItem _exportCsvItem;
        private BarButtonItem _exportHTMLItem;
        private BarButtonItem _exportMHTItem;
        private BarButtonItem _exportPdfItem;
        private BarButtonItem _exportRtfItem;
        private BarButtonItem _exportTxtItem;
        private BarButtonItem _exportXlsxItem;
        private BarButtonItem _exportXlsItem;
        private BarButtonItem _choosenRecordInspectionBarButtonItem;
        private BarButtonItem _calculateBarButtonItem;
        private BarButtonItem _exportPngItem;
        private BarButtonItem _exportRecordsBarButtonItem;

        private CustomGridControl.CustomGridControl _tempCustomGridControl;
        private CustomGridView _tempCustomGridView;
        private BarManager _tempManager;
        private BarDockControl _barDockControl1;
        private BarDockControl _barDockControl2;

        private PopupMenu _gridPopupMenu;
        private PopupMenu _popupMenuExportTable;


        internal DropDownButton exportDropDown;
        private PanelControl _toolStripPanelControl;
        private ProgressBarControl _updateProgressBar;
        private SimpleButton _btnCorrection;
        private SimpleButton _btnHistory;
        private SimpleButton _btnInspection;
    }
}
