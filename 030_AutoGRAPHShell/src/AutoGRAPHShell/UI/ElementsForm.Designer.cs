using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.StyleFormatConditions;
using DevExpress.XtraGrid.Columns;

using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Editors;

namespace AutoGRAPHShell.UI
{
    public partial class ElementsForm : CustomSetupForm
    {
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElementsForm));
            this.components = new System.ComponentModel.Container();
            this.contextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.ctrlInsertItem = new DevExpress.XtraBars.BarButtonItem();
            this.insertItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.copyButton = new DevExpress.XtraBars.BarButtonItem();
            this.cutItem = new DevExpress.XtraBars.BarButtonItem();
            this.pasteButton = new DevExpress.XtraBars.BarButtonItem();
            this.hideItemButton = new DevExpress.XtraBars.BarButtonItem();
            this.tasksItemButton = new DevExpress.XtraBars.BarButtonItem();
            this.exportItem = new DevExpress.XtraBars.BarButtonItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.copyBarItem = new DevExpress.XtraBars.BarButtonItem();
            this.pasteBarItem = new DevExpress.XtraBars.BarButtonItem();
            this.expandBarItem = new DevExpress.XtraBars.BarButtonItem();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.importWorker = new AGInterfaces.UI.BackgroundWorkerWithToken();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.backgroundWorker = new AGInterfaces.UI.BackgroundWorkerWithToken();
            this.contextMenu2 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.optionsTree = new DevExpress.XtraTreeList.TreeList();
            this.nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.settingsColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.checkEditItem = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.settingsGroup = new DevExpress.XtraEditors.GroupControl();
            this.loadingPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.messageLabel = new DevExpress.XtraEditors.LabelControl();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.moduleLookUp = new DevExpress.XtraEditors.LookUpEdit();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.addElementButton = new DevExpress.XtraEditors.DropDownButton();
            this.copyButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.elementTree = new DevExpress.XtraTreeList.TreeList();
            this.focusedColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.groupColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.identifierColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.serialNoColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.indicatorColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.groupSerialEditor = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.nameEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.searchEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.panelLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.leftSplitter = new DevExpress.XtraLayout.SplitterItem();
            this.rightSplitter = new DevExpress.XtraLayout.SplitterItem();
            this.middleLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.moduleLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.searchLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.leftLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.addButtonLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.deleteButtonLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.selectParentCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.autosaveCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsGroup)).BeginInit();
            this.settingsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.elementTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupSerialEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.middleLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addButtonLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteButtonLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectParentCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autosaveCheckBox.Properties)).BeginInit();
            base.SuspendLayout();
            // 
            // contextMenu
            // 
            this.contextMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.ctrlInsertItem),
            new LinkPersistInfo(this.insertItem),
            new LinkPersistInfo(this.deleteMenuItem),
            new LinkPersistInfo(this.copyButton, true),
            new LinkPersistInfo(this.cutItem),
            new LinkPersistInfo(this.pasteButton),
            new LinkPersistInfo(this.hideItemButton, true),
            new LinkPersistInfo(this.tasksItemButton),
            new LinkPersistInfo(this.exportItem)});
            this.contextMenu.Manager = this.barManager;
            this.contextMenu.Name = "poPopup";
            this.contextMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.UpdateButtonStates);
            // 
            // ctrlInsertItem
            // 
            this.ctrlInsertItem.Caption = "Add New Element";
            this.ctrlInsertItem.Id = 0;
            this.ctrlInsertItem.ImageOptions.ImageIndex = 0;
            this.ctrlInsertItem.Name = "iAdd";
            this.ctrlInsertItem.ShortcutKeyDisplayString = "Ctrl+=";
            this.ctrlInsertItem.Tag = "Sheet";
            this.ctrlInsertItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnGroupTypeItemClick);
            // 
            // insertItem
            // 
            this.insertItem.Caption = "Cut Selected Elements";
            this.insertItem.Id = 1;
            this.insertItem.ImageOptions.ImageIndex = 2;
            this.insertItem.Name = "iCut";
            this.insertItem.ShortcutKeyDisplayString = "Ctrl+X";
            this.insertItem.Tag = "Insert";
            this.insertItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnGroupTypeItemClick);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Caption = "Удалить";
            this.deleteMenuItem.Id = 13;
            this.deleteMenuItem.ImageOptions.ImageIndex = 7;
            this.deleteMenuItem.Name = "iNewStatistics";
            this.deleteMenuItem.ShortcutKeyDisplayString = "lciPanel";
            this.deleteMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRefreshItemClick);
            // 
            // copyButton
            // 
            this.copyButton.Caption = "Открыть...";
            this.copyButton.Id = 9;
            this.copyButton.ImageOptions.ImageIndex = 4;
            this.copyButton.Name = "iLoadStatistics";
            this.copyButton.ShortcutKeyDisplayString = "Ctrl+L";
            this.copyButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCopyElementsItemClick);
            // 
            // cutItem
            // 
            this.cutItem.Caption = "Копировать всё";
            this.cutItem.Id = 11;
            this.cutItem.ImageOptions.ImageIndex = 5;
            this.cutItem.Name = "cutItem";
            this.cutItem.ShortcutKeyDisplayString = "Ctrl+Shift+C";
            this.cutItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCopyAllItemClick);
            // 
            // pasteButton
            // 
            this.pasteButton.Caption = "Сохранить";
            this.pasteButton.Id = 10;
            this.pasteButton.ImageOptions.ImageIndex = 6;
            this.pasteButton.Name = "iUpdateStatistics";
            this.pasteButton.ShortcutKeyDisplayString = "Ctrl+S";
            this.pasteButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPasteElementsItemClick);
            // 
            // hideItemButton
            // 
            this.hideItemButton.Caption = "New";
            this.hideItemButton.Id = 7;
            this.hideItemButton.ImageOptions.ImageIndex = 3;
            this.hideItemButton.Name = "iNew";
            this.hideItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RefreshDeviceTree);
            // 
            // tasksItemButton
            // 
            this.tasksItemButton.Caption = "Paste Elements";
            this.tasksItemButton.Id = 6;
            this.tasksItemButton.ImageOptions.ImageIndex = 3;
            this.tasksItemButton.Name = "iPaste";
            this.tasksItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ImportFiles);
            // 
            // exportItem
            // 
            this.exportItem.Caption = "Copy Selected Elements";
            this.exportItem.Id = 8;
            this.exportItem.ImageOptions.ImageIndex = 3;
            this.exportItem.Name = "iCopy";
            this.exportItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportItemClick);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Images = this.imageCollection;
            this.barManager.Items.AddRange(new BarItem[] {
            this.ctrlInsertItem,
            this.insertItem,
            this.deleteMenuItem,
            this.copyButton,
            this.cutItem,
            this.pasteButton,
            this.hideItemButton,
            this.tasksItemButton,
            this.exportItem,
            this.copyBarItem,
            this.pasteBarItem,
            this.expandBarItem});
            this.barManager.MaxItemId = 17;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(792, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 478);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(792, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 478);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(792, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 478);
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ilImages.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "");
            this.imageCollection.Images.SetKeyName(1, "");
            this.imageCollection.Images.SetKeyName(2, "");
            this.imageCollection.Images.SetKeyName(3, "");
            this.imageCollection.InsertGalleryImage("paste_16x16.png", "images/actions/paste_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/paste_16x16.png"), 4);
            this.imageCollection.Images.SetKeyName(4, "paste_16x16.png");
            this.imageCollection.InsertGalleryImage("add_16x16.png", "images/actions/add_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/add_16x16.png"), 5);
            this.imageCollection.Images.SetKeyName(5, "add_16x16.png");
            this.imageCollection.InsertGalleryImage("save_16x16.png", "images/save/save_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/save/save_16x16.png"), 6);
            this.imageCollection.Images.SetKeyName(6, "save_16x16.png");
            this.imageCollection.InsertGalleryImage("save_16x16.png", "images/save/save_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/save/save_16x16.png"), 7);
            this.imageCollection.Images.SetKeyName(7, "save_16x16.png");
            // 
            // copyBarItem
            // 
            this.copyBarItem.Caption = "Открыть...";
            this.copyBarItem.Id = 14;
            this.copyBarItem.ImageOptions.ImageIndex = 4;
            this.copyBarItem.Name = "save_16x16.png";
            this.copyBarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCopyOptionsItemClick);
            // 
            // pasteBarItem
            // 
            this.pasteBarItem.Caption = "Сохранить";
            this.pasteBarItem.Id = 15;
            this.pasteBarItem.ImageOptions.ImageIndex = 6;
            this.pasteBarItem.Name = "pasteBarItem";
            this.pasteBarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPasteOptionsItemClick);
            // 
            // expandBarItem
            // 
            this.expandBarItem.Caption = "Развернуть";
            this.expandBarItem.Id = 16;
            this.expandBarItem.ImageOptions.ImageIndex = 7;
            this.expandBarItem.Name = "expandBarItem";
            this.expandBarItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExpandItemClick);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Multiselect = true;
            // 
            // importWorker
            // 
            this.importWorker.WorkerReportsProgress = true;
            this.importWorker.WorkerSupportsCancellation = true;
            this.importWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ImportElementsWorker);
            this.importWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.OnImportProgressChanged);
            this.importWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnImportCompleted);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.DoSaveScheme);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnSaveCompleted);
            // 
            // contextMenu2
            // 
            this.contextMenu2.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.copyBarItem),
            new LinkPersistInfo(this.pasteBarItem),
            new LinkPersistInfo(this.expandBarItem, true)});
            this.contextMenu2.Manager = this.barManager;
            this.contextMenu2.Name = "contextMenu2";
            this.contextMenu2.BeforePopup += new System.ComponentModel.CancelEventHandler(this.HandleBeforeNodeEdit);
            // 
            // optionsTree
            // 
            this.optionsTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.nameColumn,
            this.settingsColumn});
            this.optionsTree.DataSource = null;
            this.optionsTree.Location = new System.Drawing.Point(212, 48);
            this.optionsTree.Name = "tlCategories";
            this.optionsTree.OptionsMenu.EnableColumnMenu = false;
            this.optionsTree.OptionsMenu.EnableFooterMenu = false;
            this.optionsTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.optionsTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.optionsTree.OptionsView.ShowColumns = false;
            this.optionsTree.OptionsView.ShowHorzLines = false;
            this.optionsTree.OptionsView.ShowIndicator = false;
            this.optionsTree.OptionsView.ShowVertLines = false;
            this.optionsTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.checkEditItem});
            this.optionsTree.SelectImageList = this.imageCollection;
            this.optionsTree.Size = new System.Drawing.Size(157, 376);
            this.optionsTree.TabIndex = 5;
            this.optionsTree.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.HandleCompareNodeValues);
            this.optionsTree.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.HandleCustomNodeCellEdit);
            this.optionsTree.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.HandleBeforeFocusNode);
            this.optionsTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
            this.optionsTree.CellValueChanging += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.HandleCellValueChanged);
            this.optionsTree.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.HandleMenuOpening);
            this.optionsTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleOptionsKeyDown);
            this.optionsTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HandleMouseDown2);
            // 
            // nameColumn
            // 
            this.nameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.nameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.nameColumn.FieldName = "Name";
            this.nameColumn.MinWidth = 49;
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.OptionsColumn.AllowEdit = false;
            this.nameColumn.OptionsColumn.AllowFocus = false;
            this.nameColumn.OptionsColumn.AllowMove = false;
            this.nameColumn.OptionsColumn.AllowSize = false;
            this.nameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.nameColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 0;
            this.nameColumn.Width = 140;
            // 
            // settingsColumn
            // 
            this.settingsColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.settingsColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.settingsColumn.ColumnEdit = this.checkEditItem;
            this.settingsColumn.FieldName = "Enabled";
            this.settingsColumn.Name = "settingsColumn";
            this.settingsColumn.OptionsColumn.AllowMove = false;
            this.settingsColumn.OptionsColumn.AllowSize = false;
            this.settingsColumn.OptionsColumn.FixedWidth = true;
            this.settingsColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.settingsColumn.ToolTip = "Включено";
            this.settingsColumn.Visible = true;
            this.settingsColumn.VisibleIndex = 1;
            this.settingsColumn.Width = 20;
            // 
            // checkEditItem
            // 
            this.checkEditItem.Caption = "Check";
            this.checkEditItem.Name = "checkEditItem";
            this.checkEditItem.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnSelectionChanging);
            // 
            // settingsGroup
            // 
            this.settingsGroup.Controls.Add(this.loadingPanel);
            this.settingsGroup.Controls.Add(this.messageLabel);
            this.settingsGroup.Controls.Add(this.tabControl);
            this.settingsGroup.Location = new System.Drawing.Point(374, 0);
            this.settingsGroup.Name = "pnlMain";
            this.settingsGroup.Size = new System.Drawing.Size(400, 424);
            this.settingsGroup.TabIndex = 6;
            // 
            // loadingPanel
            // 
            this.loadingPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.loadingPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.loadingPanel.Appearance.Options.UseBackColor = true;
            this.loadingPanel.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F);
            this.loadingPanel.AppearanceCaption.Options.UseFont = true;
            this.loadingPanel.AppearanceDescription.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.loadingPanel.AppearanceDescription.Options.UseFont = true;
            this.loadingPanel.BarAnimationElementThickness = 2;
            this.loadingPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.loadingPanel.Description = "Загружается таблица...";
            this.loadingPanel.ImageHorzOffset = 20;
            this.loadingPanel.Location = new System.Drawing.Point(120, 202);
            this.loadingPanel.Name = "ppMainForm";
            this.loadingPanel.ShowCaption = false;
            this.loadingPanel.Size = new System.Drawing.Size(160, 39);
            this.loadingPanel.TabIndex = 2;
            this.loadingPanel.Visible = false;
            // 
            // messageLabel
            // 
            this.messageLabel.Appearance.Options.UseTextOptions = true;
            this.messageLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.messageLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageLabel.Location = new System.Drawing.Point(2, 20);
            this.messageLabel.Name = "wmLoading";
            this.messageLabel.Size = new System.Drawing.Size(396, 402);
            this.messageLabel.TabIndex = 1;
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(2, 20);
            this.tabControl.Name = "xtcAction";
            this.tabControl.Padding = new System.Windows.Forms.Padding(8);
            this.tabControl.Size = new System.Drawing.Size(396, 402);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.OnOptionsTabChanged);
            this.tabControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.OnOptionsTabChanging);
            // 
            // moduleLookUp
            // 
            this.moduleLookUp.Location = new System.Drawing.Point(253, 0);
            this.moduleLookUp.MenuManager = this.barManager;
            this.moduleLookUp.Name = "Таблица";
            this.moduleLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.moduleLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("SHEET_NUMBER", "ТАБЛИЦА №")});
            this.moduleLookUp.Properties.DisplayMember = "SHEET_NUMBER";
            this.moduleLookUp.Properties.NullText = "";
            this.moduleLookUp.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.moduleLookUp.Properties.ShowFooter = false;
            this.moduleLookUp.Properties.ShowHeader = false;
            this.moduleLookUp.Properties.ValueMember = "SHEET_NUMBER";
            this.moduleLookUp.Size = new System.Drawing.Size(116, 20);
            this.moduleLookUp.StyleController = this.layoutControl;
            this.moduleLookUp.TabIndex = 3;
            this.moduleLookUp.EditValueChanged += new System.EventHandler(this.OnSearchEditChanged);
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.layoutControl.Controls.Add(this.addElementButton);
            this.layoutControl.Controls.Add(this.copyButton2);
            this.layoutControl.Controls.Add(this.elementTree);
            this.layoutControl.Controls.Add(this.searchEdit);
            this.layoutControl.Controls.Add(this.moduleLookUp);
            this.layoutControl.Controls.Add(this.settingsGroup);
            this.layoutControl.Controls.Add(this.optionsTree);
            this.layoutControl.Location = new System.Drawing.Point(9, 9);
            this.layoutControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.layoutControl.Name = "lcMainContainer";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1027, 12, 383, 564);
            this.layoutControl.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl.Root = this.rootGroup;
            this.layoutControl.Size = new System.Drawing.Size(774, 424);
            this.layoutControl.TabIndex = 0;
            // 
            // addElementButton
            // 
            this.addElementButton.DropDownControl = this.contextMenu;
            this.addElementButton.Location = new System.Drawing.Point(2, 400);
            this.addElementButton.Margin = new System.Windows.Forms.Padding(0);
            this.addElementButton.Name = "sbAddElement";
            this.addElementButton.Size = new System.Drawing.Size(98, 22);
            this.addElementButton.StyleController = this.layoutControl;
            this.addElementButton.TabIndex = 1;
            this.addElementButton.Text = "Добавить";
            this.addElementButton.Click += new System.EventHandler(this.OnAddElementClick);
            // 
            // copyButton2
            // 
            this.copyButton2.Enabled = false;
            this.copyButton2.Location = new System.Drawing.Point(104, 400);
            this.copyButton2.Margin = new System.Windows.Forms.Padding(0);
            this.copyButton2.Name = "sbRemoveElement";
            this.copyButton2.Size = new System.Drawing.Size(96, 22);
            this.copyButton2.StyleController = this.layoutControl;
            this.copyButton2.TabIndex = 2;
            this.copyButton2.Text = "Удалить";
            this.copyButton2.Click += new System.EventHandler(this.DeleteSelectedNodes);
            // 
            // elementTree
            // 
            this.elementTree.AllowDrop = true;
            this.elementTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.focusedColumn,
            this.groupColumn,
            this.identifierColumn,
            this.serialNoColumn,
            this.indicatorColumn});
            this.elementTree.Cursor = System.Windows.Forms.Cursors.Default;
            this.elementTree.DataSource = null;
            this.elementTree.Location = new System.Drawing.Point(2, 2);
            this.elementTree.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.elementTree.Name = "tlElements";
            this.elementTree.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.elementTree.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
            this.elementTree.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Standard;
            this.elementTree.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Smart;
            this.elementTree.OptionsFind.AlwaysVisible = true;
            this.elementTree.OptionsFind.FindDelay = 100;
            this.elementTree.OptionsFind.FindMode = DevExpress.XtraTreeList.FindMode.Always;
            this.elementTree.OptionsFind.ShowClearButton = false;
            this.elementTree.OptionsFind.ShowCloseButton = false;
            this.elementTree.OptionsFind.ShowFindButton = false;
            this.elementTree.OptionsMenu.EnableColumnMenu = false;
            this.elementTree.OptionsMenu.EnableFooterMenu = false;
            this.elementTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.elementTree.OptionsSelection.MultiSelect = true;
            this.elementTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.elementTree.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            this.elementTree.OptionsView.ShowHorzLines = false;
            this.elementTree.OptionsView.ShowIndicator = false;
            this.elementTree.OptionsView.ShowSummaryFooter = true;
            this.elementTree.OptionsView.ShowVertLines = false;
            this.elementTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.groupSerialEditor,
            this.nameEditor});
            this.elementTree.SelectImageList = this.imageCollection;
            this.elementTree.Size = new System.Drawing.Size(203, 394);
            this.elementTree.TabIndex = 0;
            this.elementTree.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.OnCompareNodeValues);
            this.elementTree.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.HandleNodeFilter);
            this.elementTree.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.OnGetCustomNodeCellEdit);
            this.elementTree.BeforeCollapse += new DevExpress.XtraTreeList.BeforeCollapseEventHandler(this.OnBeforeCollapse);
            this.elementTree.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.HandleBeforeDrag);
            this.elementTree.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.OnBeforeFocusNode);
            this.elementTree.AfterDragNode += new DevExpress.XtraTreeList.AfterDragNodeEventHandler(this.HandleNodeChanged);
            this.elementTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
            this.elementTree.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.OnValidateNameEditor);
            this.elementTree.SelectionChanged += new System.EventHandler(this.UpdateButtonStates);
            this.elementTree.CustomDrawColumnHeader += new DevExpress.XtraTreeList.CustomDrawColumnHeaderEventHandler(this.OnCustomDrawColumnHeader);
            this.elementTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.OnCustomDrawNodeCell);
            this.elementTree.CustomDrawFooterCell += new DevExpress.XtraTreeList.CustomDrawFooterCellEventHandler(this.OnCustomDrawFooterCell);
            this.elementTree.CustomDrawNodeImages += new DevExpress.XtraTreeList.CustomDrawNodeImagesEventHandler(this.OnCustomDrawNodeImages);
            this.elementTree.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.OnCellValueChanged);
            this.elementTree.ColumnFilterChanged += new System.EventHandler(this.OnTreeRefresh);
            this.elementTree.DragDrop += new System.Windows.Forms.DragEventHandler(this.HandleDragDrop);
            this.elementTree.DragOver += new System.Windows.Forms.DragEventHandler(this.OnTreeDragEnter);
            this.elementTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleKeyDown);
            this.elementTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HandleMouseDown);
            // 
            // focusedColumn
            // 
            this.focusedColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.focusedColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.focusedColumn.FieldName = "Focused";
            this.focusedColumn.MinWidth = 34;
            this.focusedColumn.Name = "focusedColumn";
            this.focusedColumn.OptionsColumn.AllowMove = false;
            this.focusedColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.focusedColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.focusedColumn.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Custom;
            this.focusedColumn.Visible = true;
            this.focusedColumn.VisibleIndex = 0;
            // 
            // groupColumn
            // 
            this.groupColumn.AppearanceCell.Options.UseTextOptions = true;
            this.groupColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.groupColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.groupColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupColumn.Caption = "Группа";
            this.groupColumn.FieldName = "Группа";
            this.groupColumn.Name = "groupColumn";
            this.groupColumn.OptionsColumn.AllowMove = false;
            this.groupColumn.OptionsColumn.AllowSize = false;
            this.groupColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.groupColumn.Visible = true;
            this.groupColumn.VisibleIndex = 1;
            // 
            // identifierColumn
            // 
            this.identifierColumn.AppearanceCell.Options.UseTextOptions = true;
            this.identifierColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.identifierColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.identifierColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.identifierColumn.Caption = "Элемент";
            this.identifierColumn.FieldName = "Элемент";
            this.identifierColumn.Name = "identifierColumn";
            this.identifierColumn.OptionsColumn.AllowMove = false;
            this.identifierColumn.OptionsColumn.AllowSize = false;
            this.identifierColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.identifierColumn.Visible = true;
            this.identifierColumn.VisibleIndex = 2;
            // 
            // serialNoColumn
            // 
            this.serialNoColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.serialNoColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.serialNoColumn.FieldName = "Название";
            this.serialNoColumn.MaxWidth = 68;
            this.serialNoColumn.MinWidth = 68;
            this.serialNoColumn.Name = "serialNoColumn";
            this.serialNoColumn.OptionsColumn.AllowMove = false;
            this.serialNoColumn.OptionsColumn.AllowSize = false;
            this.serialNoColumn.OptionsColumn.FixedWidth = true;
            this.serialNoColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.serialNoColumn.Visible = true;
            this.serialNoColumn.VisibleIndex = 3;
            this.serialNoColumn.Width = 68;
            // 
            // indicatorColumn
            // 
            this.indicatorColumn.Name = "indicatorColumn";
            this.indicatorColumn.OptionsColumn.AllowEdit = false;
            this.indicatorColumn.OptionsColumn.AllowFocus = false;
            this.indicatorColumn.OptionsColumn.AllowMove = false;
            this.indicatorColumn.OptionsColumn.AllowSize = false;
            this.indicatorColumn.OptionsColumn.AllowSort = false;
            this.indicatorColumn.OptionsColumn.FixedWidth = true;
            this.indicatorColumn.Visible = true;
            this.indicatorColumn.VisibleIndex = 4;
            this.indicatorColumn.Width = 20;
            // 
            // groupSerialEditor
            // 
            this.groupSerialEditor.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.groupSerialEditor.AutoHeight = false;
            this.groupSerialEditor.DisplayFormat.FormatString = "0";
            this.groupSerialEditor.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.groupSerialEditor.EditFormat.FormatString = "d";
            this.groupSerialEditor.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.groupSerialEditor.IsFloatValue = false;
            this.groupSerialEditor.Mask.EditMask = "d";
            this.groupSerialEditor.MaxLength = 7;
            this.groupSerialEditor.Name = "groupSerialEditor";
            this.groupSerialEditor.NullText = "-";
            // 
            // nameEditor
            // 
            this.nameEditor.AutoHeight = false;
            this.nameEditor.Name = "nameEditor";
            // 
            // searchEdit
            // 
            this.searchEdit.Location = new System.Drawing.Point(253, 24);
            this.searchEdit.MenuManager = this.barManager;
            this.searchEdit.Name = "teStatisticsName";
            this.searchEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Clear)});
            this.searchEdit.Properties.EditValueChangedDelay = 500;
            this.searchEdit.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.searchEdit.Size = new System.Drawing.Size(116, 20);
            this.searchEdit.StyleController = this.layoutControl;
            this.searchEdit.TabIndex = 4;
            this.searchEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnSearchButtonPressed);
            this.searchEdit.EditValueChanged += new System.EventHandler(this.OnSearchEditChanged);
            this.searchEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnChangingValidate);
            // 
            // rootGroup
            // 
            this.rootGroup.CustomizationFormText = "lciMainContainer";
            this.rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootGroup.GroupBordersVisible = false;
            this.rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.panelLayoutItem,
            this.leftSplitter,
            this.rightSplitter,
            this.middleLayoutItem,
            this.moduleLayoutItem,
            this.searchLayoutItem,
            this.leftLayoutItem,
            this.emptySpaceItem,
            this.addButtonLayoutItem,
            this.deleteButtonLayoutItem});
            this.rootGroup.Name = "lciMainContainer";
            this.rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.rootGroup.Size = new System.Drawing.Size(774, 424);
            this.rootGroup.TextVisible = false;
            // 
            // panelLayoutItem
            // 
            this.panelLayoutItem.Control = this.settingsGroup;
            this.panelLayoutItem.CustomizationFormText = "lciPanel";
            this.panelLayoutItem.Location = new System.Drawing.Point(374, 0);
            this.panelLayoutItem.MinSize = new System.Drawing.Size(400, 20);
            this.panelLayoutItem.Name = "lciPanel";
            this.panelLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.panelLayoutItem.Size = new System.Drawing.Size(400, 424);
            this.panelLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.panelLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.panelLayoutItem.TextVisible = false;
            // 
            // leftSplitter
            // 
            this.leftSplitter.AllowHotTrack = true;
            this.leftSplitter.CustomizationFormText = "lciStatisticsSplitter";
            this.leftSplitter.Location = new System.Drawing.Point(207, 0);
            this.leftSplitter.Name = "lciStatisticsSplitter";
            this.leftSplitter.Size = new System.Drawing.Size(5, 398);
            // 
            // rightSplitter
            // 
            this.rightSplitter.AllowHotTrack = true;
            this.rightSplitter.CustomizationFormText = "lciActionSplitter";
            this.rightSplitter.Location = new System.Drawing.Point(369, 0);
            this.rightSplitter.Name = "lciActionSplitter";
            this.rightSplitter.Size = new System.Drawing.Size(5, 424);
            // 
            // middleLayoutItem
            // 
            this.middleLayoutItem.Control = this.optionsTree;
            this.middleLayoutItem.CustomizationFormText = "lciStatisticsTree";
            this.middleLayoutItem.Location = new System.Drawing.Point(212, 48);
            this.middleLayoutItem.Name = "lciStatisticsTree";
            this.middleLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.middleLayoutItem.Size = new System.Drawing.Size(157, 376);
            this.middleLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.middleLayoutItem.TextVisible = false;
            // 
            // moduleLayoutItem
            // 
            this.moduleLayoutItem.Control = this.moduleLookUp;
            this.moduleLayoutItem.Location = new System.Drawing.Point(212, 0);
            this.moduleLayoutItem.Name = "lciActionSheet";
            this.moduleLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
            this.moduleLayoutItem.Size = new System.Drawing.Size(157, 24);
            this.moduleLayoutItem.Text = "Таблица";
            this.moduleLayoutItem.TextSize = new System.Drawing.Size(38, 13);
            // 
            // searchLayoutItem
            // 
            this.searchLayoutItem.Control = this.searchEdit;
            this.searchLayoutItem.Location = new System.Drawing.Point(212, 24);
            this.searchLayoutItem.Name = "lciStatisticsName";
            this.searchLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 4);
            this.searchLayoutItem.Size = new System.Drawing.Size(157, 24);
            this.searchLayoutItem.Text = "Выбранные параметры";
            this.searchLayoutItem.TextSize = new System.Drawing.Size(38, 13);
            // 
            // leftLayoutItem
            // 
            this.leftLayoutItem.Control = this.elementTree;
            this.leftLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.leftLayoutItem.Name = "lciLiElementTable";
            this.leftLayoutItem.Size = new System.Drawing.Size(207, 398);
            this.leftLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.leftLayoutItem.TextVisible = false;
            // 
            // emptySpaceItem
            // 
            this.emptySpaceItem.AllowHotTrack = false;
            this.emptySpaceItem.Location = new System.Drawing.Point(202, 398);
            this.emptySpaceItem.Name = "emptySpaceItem1";
            this.emptySpaceItem.Size = new System.Drawing.Size(10, 26);
            this.emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // addButtonLayoutItem
            // 
            this.addButtonLayoutItem.Control = this.addElementButton;
            this.addButtonLayoutItem.Location = new System.Drawing.Point(0, 398);
            this.addButtonLayoutItem.MaxSize = new System.Drawing.Size(102, 26);
            this.addButtonLayoutItem.MinSize = new System.Drawing.Size(102, 26);
            this.addButtonLayoutItem.Name = "lciAddElement";
            this.addButtonLayoutItem.Size = new System.Drawing.Size(102, 26);
            this.addButtonLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.addButtonLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.addButtonLayoutItem.TextVisible = false;
            // 
            // deleteButtonLayoutItem
            // 
            this.deleteButtonLayoutItem.Control = this.copyButton2;
            this.deleteButtonLayoutItem.Location = new System.Drawing.Point(102, 398);
            this.deleteButtonLayoutItem.MaxSize = new System.Drawing.Size(100, 26);
            this.deleteButtonLayoutItem.MinSize = new System.Drawing.Size(100, 26);
            this.deleteButtonLayoutItem.Name = "lciDeleteElement";
            this.deleteButtonLayoutItem.Size = new System.Drawing.Size(100, 26);
            this.deleteButtonLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.deleteButtonLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.deleteButtonLayoutItem.TextVisible = false;
            // 
            // selectParentCheckBox
            // 
            this.selectParentCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.selectParentCheckBox.EditValue = true;
            this.selectParentCheckBox.Location = new System.Drawing.Point(9, 438);
            this.selectParentCheckBox.Margin = new System.Windows.Forms.Padding(0, 2, 9, 0);
            this.selectParentCheckBox.Name = "selectParentCheckBox";
            this.selectParentCheckBox.Properties.Caption = "Выделять родительский элемент";
            this.selectParentCheckBox.Size = new System.Drawing.Size(512, 19);
            this.selectParentCheckBox.TabIndex = 1;
            // 
            // autosaveCheckBox
            // 
            this.autosaveCheckBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.autosaveCheckBox.EditValue = true;
            this.autosaveCheckBox.Location = new System.Drawing.Point(9, 457);
            this.autosaveCheckBox.Margin = new System.Windows.Forms.Padding(0, 0, 9, 2);
            this.autosaveCheckBox.Name = "autosaveCheckBox";
            this.autosaveCheckBox.Properties.Caption = "Автосохранение";
            this.autosaveCheckBox.Size = new System.Drawing.Size(512, 19);
            this.autosaveCheckBox.TabIndex = 2;
            // 
            // closeButton
            // 
            this.closeButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.closeButton.Location = new System.Drawing.Point(530, 446);
            this.closeButton.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.closeButton.Name = "xuAdd";
            this.closeButton.Size = new System.Drawing.Size(80, 23);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "Добавить";
            this.closeButton.Click += new System.EventHandler(this.HandleCloseButtonClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(614, 446);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(0, 0, 9, 0);
            this.cancelButton.Name = "xuCancel";
            this.cancelButton.Size = new System.Drawing.Size(80, 23);
            this.cancelButton.TabIndex = 4;
            this.cancelButton.Text = "Отменить";
            // 
            // saveButton
            // 
            this.saveButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.saveButton.Location = new System.Drawing.Point(703, 446);
            this.saveButton.Margin = new System.Windows.Forms.Padding(0);
            this.saveButton.Name = "xuRemove";
            this.saveButton.Size = new System.Drawing.Size(80, 23);
            this.saveButton.TabIndex = 5;
            this.saveButton.Text = "Сохранить";
            this.saveButton.Click += new System.EventHandler(this.HandleCloseButtonClick);
            // 
            // ElementsForm
            // 
            base.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(792, 478);
            base.Controls.Add(this.saveButton);
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.closeButton);
            base.Controls.Add(this.autosaveCheckBox);
            base.Controls.Add(this.selectParentCheckBox);
            base.Controls.Add(this.layoutControl);
            base.Controls.Add(this.barDockControlLeft);
            base.Controls.Add(this.barDockControlRight);
            base.Controls.Add(this.barDockControlBottom);
            base.Controls.Add(this.barDockControlTop);
            base.KeyPreview = true;
            base.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 512);
            base.Name = "ElementsForm";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.FormClosed += new FormClosedEventHandler(OnFormClosed);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Shown += new System.EventHandler(this.EnsureSelectedNodesVisible);
            this.KeyDown += new KeyEventHandler(OnFormKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.settingsGroup)).EndInit();
            this.settingsGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.elementTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupSerialEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftSplitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rightSplitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.middleLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addButtonLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deleteButtonLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectParentCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autosaveCheckBox.Properties)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
