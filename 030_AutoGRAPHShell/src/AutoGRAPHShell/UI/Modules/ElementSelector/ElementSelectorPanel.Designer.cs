namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : AGInterfaces.UI.ModuleControl
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer Components = null;

        #region Код, автоматически созданный в конструкторе компонентов

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.Components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ElementSelectorPanel));
            this.MenuBarManager = new DevExpress.XtraBars.BarManager(this.Components);
            this.MainBar = new DevExpress.XtraBars.Bar();
            this.StatusLabelItem = new DevExpress.XtraBars.BarStaticItem();
            this.ModeMenuItem = new DevExpress.XtraBars.BarSubItem();
            this.ShowGroupsItem = new DevExpress.XtraBars.BarCheckItem();
            this.ShowSourcesItem = new DevExpress.XtraBars.BarCheckItem();
            this.DetailsEditItem = new DevExpress.XtraBars.BarEditItem();
            this.LookUpEditor = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.SettingsItem = new DevExpress.XtraBars.BarButtonItem();
            this.GroupingItem = new DevExpress.XtraBars.BarCheckItem();
            this.ElementMenuItem = new DevExpress.XtraBars.BarSubItem();
            this.ElementAddItem = new DevExpress.XtraBars.BarButtonItem();
            this.SearchToggleItem = new DevExpress.XtraBars.BarCheckItem();
            this.ColumnsEditItem = new DevExpress.XtraBars.BarCheckItem();
            this.RefreshItem = new DevExpress.XtraBars.BarButtonItem();
            this.ToolBar = new DevExpress.XtraBars.Bar();
            this.FindTextItem = new DevExpress.XtraBars.BarEditItem();
            this.BrowseEditor = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.ActiveFilterItem = new DevExpress.XtraBars.BarCheckItem();
            this.ExpandAllItem = new DevExpress.XtraBars.BarButtonItem();
            this.CollapseAllItem = new DevExpress.XtraBars.BarButtonItem();
            this.TopDock = new DevExpress.XtraBars.BarDockControl();
            this.BottomDock = new DevExpress.XtraBars.BarDockControl();
            this.LeftDock = new DevExpress.XtraBars.BarDockControl();
            this.RightDock = new DevExpress.XtraBars.BarDockControl();
            this.ShowElementsItem = new DevExpress.XtraBars.BarCheckItem();
            this.ApplyItem = new DevExpress.XtraBars.BarButtonItem();
            this.RemoveItem = new DevExpress.XtraBars.BarButtonItem();
            this.CopyItem = new DevExpress.XtraBars.BarButtonItem();
            this.AreaMenuItem = new DevExpress.XtraBars.BarSubItem();
            this.AreaEditItem = new DevExpress.XtraBars.BarButtonItem();
            this.ElementEditItem = new DevExpress.XtraBars.BarButtonItem();
            this.ElementDeleteItem = new DevExpress.XtraBars.BarButtonItem();
            this.ExportItem = new DevExpress.XtraBars.BarButtonItem();
            this.AreaAddItem = new DevExpress.XtraBars.BarButtonItem();
            this.AreaDeleteItem = new DevExpress.XtraBars.BarButtonItem();
            this.AreaRenameItem = new DevExpress.XtraBars.BarButtonItem();
            this.CopyCoordinatesItem = new DevExpress.XtraBars.BarButtonItem();
            this.ElementTree = new DevExpress.XtraTreeList.TreeList();
            this.GroupColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.numberColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.IdentifierColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.IdColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ReceivingColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.MessageColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.CountColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.PerimeterColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.SpinEditor = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.ProgressEditor = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.TipController = new DevExpress.Utils.ToolTipController(this.Components);
            this.IconList = new DevExpress.Utils.ImageCollection(this.Components);
            this.ContextMenu = new DevExpress.XtraBars.PopupMenu(this.Components);
            this.RefreshTimer = new System.Windows.Forms.Timer(this.Components);
            this.NodeMenu = new DevExpress.XtraBars.PopupMenu(this.Components);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MenuBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LookUpEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrowseEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ElementTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpinEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProgressEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IconList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NodeMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // MenuBarManager
            // 
            this.MenuBarManager.AllowShowToolbarsPopup = false;
            this.MenuBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.MainBar,
            this.ToolBar});
            this.MenuBarManager.DockControls.Add(this.TopDock);
            this.MenuBarManager.DockControls.Add(this.BottomDock);
            this.MenuBarManager.DockControls.Add(this.LeftDock);
            this.MenuBarManager.DockControls.Add(this.RightDock);
            this.MenuBarManager.Form = this;
            this.MenuBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.StatusLabelItem,
            this.ModeMenuItem,
            this.ShowGroupsItem,
            this.ShowSourcesItem,
            this.DetailsEditItem,
            this.SettingsItem,
            this.GroupingItem,
            this.SearchToggleItem,
            this.ColumnsEditItem,
            this.RefreshItem,
            this.FindTextItem,
            this.ActiveFilterItem,
            this.ExpandAllItem,
            this.CollapseAllItem,
            this.ShowElementsItem,
            this.ApplyItem,
            this.RemoveItem,
            this.CopyItem,
            this.AreaMenuItem,
            this.AreaEditItem,
            this.ElementEditItem,
            this.ElementDeleteItem,
            this.ExportItem,
            this.AreaAddItem,
            this.ElementMenuItem,
            this.ElementAddItem,
            this.AreaDeleteItem,
            this.AreaRenameItem,
            this.CopyCoordinatesItem});
            this.MenuBarManager.MaxItemId = 44;
            this.MenuBarManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.BrowseEditor});
            // 
            // MainBar
            // 
            this.MainBar.BarName = "Панель с функциями";
            this.MainBar.DockCol = 0;
            this.MainBar.DockRow = 0;
            this.MainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.MainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.StatusLabelItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ModeMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.DetailsEditItem, "", false, true, true, 116),
            new DevExpress.XtraBars.LinkPersistInfo(this.SettingsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.GroupingItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ElementMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.SearchToggleItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.ColumnsEditItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.RefreshItem, true)});
            this.MainBar.OptionsBar.AllowQuickCustomization = false;
            this.MainBar.OptionsBar.DisableCustomization = true;
            this.MainBar.OptionsBar.DrawDragBorder = false;
            this.MainBar.OptionsBar.UseWholeRow = true;
            this.MainBar.Text = StringResolver.Decode("", 61937);
            // 
            // StatusLabelItem
            // 
            this.StatusLabelItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.StatusLabelItem.Caption = "Выбор в БДД:";
            this.StatusLabelItem.Id = 1;
            this.StatusLabelItem.Name = "barStaticItem1";
            // 
            // ModeMenuItem
            // 
            this.ModeMenuItem.Id = 2;
            this.ModeMenuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowGroupsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowSourcesItem)});
            this.ModeMenuItem.Name = "bsSetParams";
            // 
            // ShowGroupsItem
            // 
            this.ShowGroupsItem.Caption = "Выбрать все";
            this.ShowGroupsItem.GroupIndex = 1;
            this.ShowGroupsItem.Id = 13;
            this.ShowGroupsItem.Name = "bCheck";
            this.ShowGroupsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnModeItemClicked);
            // 
            // ShowSourcesItem
            // 
            this.ShowSourcesItem.Caption = "Снять выбор";
            this.ShowSourcesItem.GroupIndex = 1;
            this.ShowSourcesItem.Id = 14;
            this.ShowSourcesItem.Name = "bUncheck";
            this.ShowSourcesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnModeItemClicked);
            // 
            // DetailsEditItem
            // 
            this.DetailsEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.DetailsEditItem.Edit = this.LookUpEditor;
            this.DetailsEditItem.Id = 43;
            this.DetailsEditItem.Name = "bilSetGroupExisting";
            this.DetailsEditItem.EditValueChanged += new System.EventHandler(this.OnSelectedIdChanged);
            // 
            // LookUpEditor
            // 
            this.LookUpEditor.AutoHeight = false;
            this.LookUpEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.LookUpEditor.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Название группы")});
            this.LookUpEditor.DisplayMember = "Name";
            this.LookUpEditor.Name = "reilSetGroupExisting";
            this.LookUpEditor.ValueMember = "Id";
            // 
            // SettingsItem
            // 
            this.SettingsItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.SettingsItem.Hint = "Сброс выбранной группы и удаление ее из списка";
            this.SettingsItem.Id = 42;
            this.SettingsItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wsk;
            this.SettingsItem.Name = "biResetGroups";
            this.SettingsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ResetSelectedGroup);
            // 
            // GroupingItem
            // 
            this.GroupingItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.GroupingItem.Hint = "Информационный выбор";
            this.GroupingItem.Id = 27;
            this.GroupingItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wjk;
            this.GroupingItem.Name = "bHardwareMute";
            this.GroupingItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSettingsItemClicked);
            // 
            // ElementMenuItem
            // 
            this.ElementMenuItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ElementMenuItem.Id = 33;
            this.ElementMenuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ElementAddItem, true)});
            this.ElementMenuItem.Name = "biCheckPayloadsMute";
            // 
            // ElementAddItem
            // 
            this.ElementAddItem.Caption = StringResolver.Decode("", 60727);
            this.ElementAddItem.Id = 34;
            this.ElementAddItem.Name = StringResolver.Decode("", 59158);
            this.ElementAddItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowGroupEditor);
            // 
            // SearchToggleItem
            // 
            this.SearchToggleItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.SearchToggleItem.Hint = "Панель с поиском";
            this.SearchToggleItem.Id = 7;
            this.SearchToggleItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wio;
            this.SearchToggleItem.Name = "biSearch";
            this.SearchToggleItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleToolbarVisibility);
            // 
            // ColumnsEditItem
            // 
            this.ColumnsEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ColumnsEditItem.Hint = "Отображать справку";
            this.ColumnsEditItem.Id = 23;
            this.ColumnsEditItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.why;
            this.ColumnsEditItem.Name = "bLegend";
            this.ColumnsEditItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnColumnsEditItemClick);
            // 
            // RefreshItem
            // 
            this.RefreshItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.RefreshItem.Hint = "Информационная отмена выбора";
            this.RefreshItem.Id = 10;
            this.RefreshItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.whb;
            this.RefreshItem.Name = "bCancel";
            this.RefreshItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFocusItemClick);
            // 
            // ToolBar
            // 
            this.ToolBar.BarName = "Панель с поиском";
            this.ToolBar.DockCol = 0;
            this.ToolBar.DockRow = 1;
            this.ToolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.ToolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.FindTextItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ActiveFilterItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ExpandAllItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.CollapseAllItem)});
            this.ToolBar.OptionsBar.AllowQuickCustomization = false;
            this.ToolBar.OptionsBar.DisableCustomization = true;
            this.ToolBar.OptionsBar.DrawDragBorder = false;
            this.ToolBar.OptionsBar.UseWholeRow = true;
            this.ToolBar.Text = "Панель с поиском";
            this.ToolBar.Visible = false;
            // 
            // FindTextItem
            // 
            this.FindTextItem.AutoFillWidth = true;
            this.FindTextItem.Caption = "Наименование: ";
            this.FindTextItem.Edit = this.BrowseEditor;
            this.FindTextItem.EditWidth = 100;
            this.FindTextItem.Id = 15;
            this.FindTextItem.Name = "beiSearch";
            this.FindTextItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.FindTextItem.EditValueChanged += new System.EventHandler(this.RefreshMatchSelection);
            // 
            // BrowseEditor
            // 
            this.BrowseEditor.AutoHeight = false;
            this.BrowseEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Search)});
            this.BrowseEditor.EditValueChangedDelay = 500;
            this.BrowseEditor.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.BrowseEditor.Name = "repositoryItemButtonEdit1";
            this.BrowseEditor.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ClearSearchText);
            this.BrowseEditor.EditValueChanged += new System.EventHandler(this.CommitActiveEditor);
            // 
            // ActiveFilterItem
            // 
            this.ActiveFilterItem.BindableChecked = true;
            this.ActiveFilterItem.Checked = true;
            this.ActiveFilterItem.Hint = StringResolver.Decode("", 58258);
            this.ActiveFilterItem.Id = 20;
            this.ActiveFilterItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.win;
            this.ActiveFilterItem.Name = "bReturn";
            this.ActiveFilterItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.SelectNextMatch);
            // 
            // ExpandAllItem
            // 
            this.ExpandAllItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ExpandAllItem.Enabled = false;
            this.ExpandAllItem.Hint = "Информационно-снятие от всех ДДС";
            this.ExpandAllItem.Id = 17;
            this.ExpandAllItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wjw;
            this.ExpandAllItem.Name = "biUncheckAll";
            this.ExpandAllItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.FindAndFocusMatch);
            // 
            // CollapseAllItem
            // 
            this.CollapseAllItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.CollapseAllItem.Enabled = false;
            this.CollapseAllItem.Hint = "Выбрать все ДДС";
            this.CollapseAllItem.Id = 18;
            this.CollapseAllItem.ImageOptions.SvgImage = global::AutoGRAPHShell.UI.Properties.Resources.wnu;
            this.CollapseAllItem.Name = "biMarkDDC";
            this.CollapseAllItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.FindAndFocusMatch);
            // 
            // TopDock
            // 
            this.TopDock.CausesValidation = false;
            this.TopDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopDock.Location = new System.Drawing.Point(0, 0);
            this.TopDock.Manager = this.MenuBarManager;
            this.TopDock.Size = new System.Drawing.Size(600, 62);
            // 
            // BottomDock
            // 
            this.BottomDock.CausesValidation = false;
            this.BottomDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomDock.Location = new System.Drawing.Point(0, 300);
            this.BottomDock.Manager = this.MenuBarManager;
            this.BottomDock.Size = new System.Drawing.Size(600, 0);
            // 
            // LeftDock
            // 
            this.LeftDock.CausesValidation = false;
            this.LeftDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftDock.Location = new System.Drawing.Point(0, 62);
            this.LeftDock.Manager = this.MenuBarManager;
            this.LeftDock.Size = new System.Drawing.Size(0, 238);
            // 
            // RightDock
            // 
            this.RightDock.CausesValidation = false;
            this.RightDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightDock.Location = new System.Drawing.Point(600, 62);
            this.RightDock.Manager = this.MenuBarManager;
            this.RightDock.Size = new System.Drawing.Size(0, 238);
            // 
            // ShowElementsItem
            // 
            this.ShowElementsItem.BindableChecked = true;
            this.ShowElementsItem.Caption = StringResolver.Decode("", 60867);
            this.ShowElementsItem.Checked = true;
            this.ShowElementsItem.Id = 21;
            this.ShowElementsItem.Name = "bMarkDDC";
            this.ShowElementsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowFooterItemClick);
            // 
            // ApplyItem
            // 
            this.ApplyItem.Caption = StringResolver.Decode("", 58475);
            this.ApplyItem.Id = 24;
            this.ApplyItem.Name = StringResolver.Decode("", 62132);
            this.ApplyItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EditColumn);
            // 
            // RemoveItem
            // 
            this.RemoveItem.Caption = StringResolver.Decode("", 63098);
            this.RemoveItem.Id = 25;
            this.RemoveItem.Name = StringResolver.Decode("", 60356);
            this.RemoveItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRemoveItemClick);
            // 
            // CopyItem
            // 
            this.CopyItem.Caption = StringResolver.Decode("", 59819);
            this.CopyItem.Id = 26;
            this.CopyItem.Name = StringResolver.Decode("", 59494);
            this.CopyItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RequestSelectedElementsData);
            // 
            // AreaMenuItem
            // 
            this.AreaMenuItem.Caption = StringResolver.Decode("", 63154);
            this.AreaMenuItem.Id = 31;
            this.AreaMenuItem.Name = StringResolver.Decode("", 62206);
            // 
            // AreaEditItem
            // 
            this.AreaEditItem.Caption = StringResolver.Decode("", 60382);
            this.AreaEditItem.Id = 37;
            this.AreaEditItem.Name = StringResolver.Decode("", 57600);
            this.AreaEditItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenSourceFolder);
            // 
            // ElementEditItem
            // 
            this.ElementEditItem.Caption = StringResolver.Decode("", 63323);
            this.ElementEditItem.Id = 35;
            this.ElementEditItem.Name = StringResolver.Decode("", 60046);
            this.ElementEditItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MergeSourceFiles);
            // 
            // ElementDeleteItem
            // 
            this.ElementDeleteItem.Caption = StringResolver.Decode("", 61830);
            this.ElementDeleteItem.Id = 36;
            this.ElementDeleteItem.Name = StringResolver.Decode("", 60731);
            this.ElementDeleteItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DeleteSourceFile);
            // 
            // ExportItem
            // 
            this.ExportItem.Caption = StringResolver.Decode("", 59813);
            this.ExportItem.Id = 30;
            this.ExportItem.Name = StringResolver.Decode("", 61617);
            this.ExportItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSetupItemClick);
            // 
            // AreaAddItem
            // 
            this.AreaAddItem.Caption = StringResolver.Decode("", 61254);
            this.AreaAddItem.Id = 32;
            this.AreaAddItem.Name = StringResolver.Decode("", 59691);
            this.AreaAddItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowGroupProperties);
            // 
            // AreaDeleteItem
            // 
            this.AreaDeleteItem.Caption = StringResolver.Decode("", 60837);
            this.AreaDeleteItem.Id = 38;
            this.AreaDeleteItem.Name = StringResolver.Decode("", 57358);
            this.AreaDeleteItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CopySerialNumber);
            // 
            // AreaRenameItem
            // 
            this.AreaRenameItem.Caption = StringResolver.Decode("", 60423);
            this.AreaRenameItem.Id = 39;
            this.AreaRenameItem.Name = StringResolver.Decode("", 63579);
            this.AreaRenameItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CopyElementValue);
            // 
            // CopyCoordinatesItem
            // 
            this.CopyCoordinatesItem.Caption = StringResolver.Decode("", 57437);
            this.CopyCoordinatesItem.Id = 40;
            this.CopyCoordinatesItem.Name = StringResolver.Decode("", 62569);
            this.CopyCoordinatesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CopyCoordinatesToClipboard);
            // 
            // ElementTree
            // 
            this.ElementTree.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.ElementTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.GroupColumn,
            this.numberColumn,
            this.IdentifierColumn,
            this.IdColumn,
            this.ReceivingColumn,
            this.MessageColumn,
            this.CountColumn,
            this.PerimeterColumn});
            this.ElementTree.Cursor = System.Windows.Forms.Cursors.Default;
            this.ElementTree.DataSource = null;
            this.ElementTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ElementTree.Location = new System.Drawing.Point(0, 62);
            this.ElementTree.Name = "bElementsTextView";
            this.ElementTree.OptionsBehavior.Editable = false;
            this.ElementTree.OptionsCustomization.AllowQuickHideColumns = false;
            this.ElementTree.OptionsFind.AllowFindPanel = false;
            this.ElementTree.OptionsMenu.EnableColumnMenu = false;
            this.ElementTree.OptionsMenu.EnableFooterMenu = false;
            this.ElementTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.ElementTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.ElementTree.OptionsView.ShowHorzLines = false;
            this.ElementTree.OptionsView.ShowIndicator = false;
            this.ElementTree.OptionsView.ShowSummaryFooter = true;
            this.ElementTree.OptionsView.ShowVertLines = false;
            this.ElementTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.SpinEditor,
            this.ProgressEditor});
            this.ElementTree.Size = new System.Drawing.Size(600, 238);
            this.ElementTree.TabIndex = 0;
            this.ElementTree.ToolTipController = this.TipController;
            this.ElementTree.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.OnCompareNodeValues);
            this.ElementTree.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.OnGetCustomNodeCellEdit);
            this.ElementTree.CustomUnboundColumnData += new DevExpress.XtraTreeList.CustomColumnDataEventHandler(this.HandleCustomUnboundColumnData);
            this.ElementTree.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.HandleBeforeExpand);
            this.ElementTree.BeforeCollapse += new DevExpress.XtraTreeList.BeforeCollapseEventHandler(this.HandleBeforeCollapse);
            this.ElementTree.AfterCollapse += new DevExpress.XtraTreeList.NodeEventHandler(this.HandleAfterCollapse);
            this.ElementTree.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.OnNodeCheckChanged);
            this.ElementTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
            this.ElementTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.HandleCustomDrawNodeCell);
            this.ElementTree.CustomDrawFooterCell += new DevExpress.XtraTreeList.CustomDrawFooterCellEventHandler(this.DrawFooterText);
            this.ElementTree.CustomDrawNodeImages += new DevExpress.XtraTreeList.CustomDrawNodeImagesEventHandler(this.DrawNodeImages);
            this.ElementTree.CustomDrawNodeCheckBox += new DevExpress.XtraTreeList.CustomDrawNodeCheckBoxEventHandler(this.HandleCustomDrawCheckBox);
            this.ElementTree.NodesReloaded += new System.EventHandler(this.HandleShellUpdate);
            this.ElementTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnSearchKeyDown);
            this.ElementTree.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.HandleSetupClick);
            this.ElementTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HandleColumnHeaderMouseDown);
            this.ElementTree.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HandleDragMove);
            this.ElementTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HandleContextMenuMouseDown);
            // 
            // GroupColumn
            // 
            this.GroupColumn.AppearanceCell.Options.UseTextOptions = true;
            this.GroupColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.GroupColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.GroupColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.GroupColumn.FieldName = "Order";
            this.GroupColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            this.GroupColumn.MinWidth = 33;
            this.GroupColumn.Name = StringResolver.Decode("", 60423);
            this.GroupColumn.OptionsColumn.AllowMove = false;
            this.GroupColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.GroupColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.GroupColumn.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Custom;
            this.GroupColumn.Tag = StringResolver.Decode("", 62005);
            this.GroupColumn.Visible = true;
            this.GroupColumn.VisibleIndex = 0;
            this.GroupColumn.Width = 48;
            // 
            // numberColumn
            // 
            this.numberColumn.AppearanceCell.Options.UseTextOptions = true;
            this.numberColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.numberColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.numberColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.numberColumn.Caption = "HardwareName";
            this.numberColumn.FieldName = "HardwareName";
            this.numberColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            this.numberColumn.Name = "treeListColumnHardwareName";
            this.numberColumn.OptionsColumn.AllowMove = false;
            this.numberColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.numberColumn.Tag = StringResolver.Decode("", 62005);
            this.numberColumn.Visible = true;
            this.numberColumn.VisibleIndex = 1;
            this.numberColumn.Width = 44;
            // 
            // IdentifierColumn
            // 
            this.IdentifierColumn.AppearanceCell.Options.UseTextOptions = true;
            this.IdentifierColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.IdentifierColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.IdentifierColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.IdentifierColumn.Caption = "SerialNumber";
            this.IdentifierColumn.FieldName = "SerialNumber";
            this.IdentifierColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            this.IdentifierColumn.Name = "treeListColumnSerialNumber";
            this.IdentifierColumn.OptionsColumn.AllowMove = false;
            this.IdentifierColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.IdentifierColumn.Tag = StringResolver.Decode("", 62005);
            this.IdentifierColumn.Visible = true;
            this.IdentifierColumn.VisibleIndex = 5;
            this.IdentifierColumn.Width = 50;
            // 
            // IdColumn
            // 
            this.IdColumn.AppearanceCell.Options.UseTextOptions = true;
            this.IdColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.IdColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.IdColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.IdColumn.Caption = StringResolver.Decode("", 60428);
            this.IdColumn.FieldName = "HelpId";
            this.IdColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            this.IdColumn.Name = "treeListColumnHelpId";
            this.IdColumn.OptionsColumn.AllowMove = false;
            this.IdColumn.OptionsColumn.AllowSize = false;
            this.IdColumn.OptionsColumn.FixedWidth = true;
            this.IdColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.IdColumn.Tag = StringResolver.Decode("", 62005);
            this.IdColumn.ToolTip = "Код сообщения на ПТСВ";
            this.IdColumn.Visible = true;
            this.IdColumn.VisibleIndex = 2;
            this.IdColumn.Width = 66;
            // 
            // ReceivingColumn
            // 
            this.ReceivingColumn.AppearanceCell.Options.UseTextOptions = true;
            this.ReceivingColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ReceivingColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ReceivingColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ReceivingColumn.Caption = "Комп.";
            this.ReceivingColumn.FieldName = "DataElementCode";
            this.ReceivingColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            this.ReceivingColumn.Name = "treeListColumnDataElementCode";
            this.ReceivingColumn.OptionsColumn.AllowMove = false;
            this.ReceivingColumn.OptionsColumn.AllowSize = false;
            this.ReceivingColumn.OptionsColumn.FixedWidth = true;
            this.ReceivingColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.ReceivingColumn.Tag = StringResolver.Decode("", 62005);
            this.ReceivingColumn.ToolTip = "Код сообщения в БДЭ";
            this.ReceivingColumn.Visible = true;
            this.ReceivingColumn.VisibleIndex = 3;
            this.ReceivingColumn.Width = 46;
            // 
            // MessageColumn
            // 
            this.MessageColumn.AppearanceCell.Options.UseTextOptions = true;
            this.MessageColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MessageColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.MessageColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.MessageColumn.Caption = "Ед.изм.";
            this.MessageColumn.FieldName = "MeasureUnit";
            this.MessageColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            this.MessageColumn.Name = "treeListColumnMeasureUnit";
            this.MessageColumn.OptionsColumn.AllowMove = false;
            this.MessageColumn.OptionsColumn.AllowSize = false;
            this.MessageColumn.OptionsColumn.FixedWidth = true;
            this.MessageColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.MessageColumn.Tag = StringResolver.Decode("", 62005);
            this.MessageColumn.ToolTip = "Единица измерения";
            this.MessageColumn.Visible = true;
            this.MessageColumn.VisibleIndex = 4;
            this.MessageColumn.Width = 46;
            // 
            // CountColumn
            // 
            this.CountColumn.AppearanceCell.Options.UseTextOptions = true;
            this.CountColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.CountColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.CountColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.CountColumn.Caption = "Состояния ДДС";
            this.CountColumn.FieldName = "HardwareStates";
            this.CountColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            this.CountColumn.Name = "treeListColumnHardwareStates";
            this.CountColumn.OptionsColumn.AllowMove = false;
            this.CountColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.CountColumn.Tag = StringResolver.Decode("", 62005);
            this.CountColumn.ToolTip = "Дискретное состояние ДДС МК";
            this.CountColumn.Visible = true;
            this.CountColumn.VisibleIndex = 6;
            this.CountColumn.Width = 100;
            // 
            // PerimeterColumn
            // 
            this.PerimeterColumn.AppearanceCell.Options.UseTextOptions = true;
            this.PerimeterColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PerimeterColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.PerimeterColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PerimeterColumn.Caption = "Учет состояния";
            this.PerimeterColumn.FieldName = "ApplyHardwareStates";
            this.PerimeterColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            this.PerimeterColumn.Name = "treeListColumnApplyHardwareStates";
            this.PerimeterColumn.OptionsColumn.AllowMove = false;
            this.PerimeterColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.PerimeterColumn.Tag = StringResolver.Decode("", 62005);
            this.PerimeterColumn.ToolTip = "Учет дискретных сигналов состояния ДДС в методике БДС";
            this.PerimeterColumn.Visible = true;
            this.PerimeterColumn.VisibleIndex = 7;
            this.PerimeterColumn.Width = 100;
            // 
            // SpinEditor
            // 
            this.SpinEditor.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.SpinEditor.AutoHeight = false;
            this.SpinEditor.IsFloatValue = false;
            this.SpinEditor.Mask.EditMask = "f0";
            this.SpinEditor.Mask.UseMaskAsDisplayFormat = true;
            this.SpinEditor.Name = "spinEdit1";
            this.SpinEditor.NullText = "0";
            // 
            // ProgressEditor
            // 
            this.ProgressEditor.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.ProgressEditor.Name = "progressBarControlOrder";
            this.ProgressEditor.PercentView = false;
            this.ProgressEditor.ShowTitle = true;
            // 
            // TipController
            // 
            this.TipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.HandleGetActiveObjectInfo);
            // 
            // IconList
            // 
            this.IconList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            // 
            // ContextMenu
            // 
            this.ContextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.CopyItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.AreaMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.AreaEditItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.ElementEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ElementDeleteItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ExportItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.AreaAddItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.AreaDeleteItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.AreaRenameItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.CopyCoordinatesItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowElementsItem, true)});
            this.ContextMenu.Manager = this.MenuBarManager;
            this.ContextMenu.Name = "popupMenuBDD";
            this.ContextMenu.CloseUp += new System.EventHandler(this.OnContextMenuClosed);
            this.ContextMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.UpdateButtonsState);
            // 
            // RefreshTimer
            // 
            this.RefreshTimer.Interval = 500;
            this.RefreshTimer.Tick += new System.EventHandler(this.OnRefreshTimerTick);
            // 
            // NodeMenu
            // 
            this.NodeMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ApplyItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.RemoveItem)});
            this.NodeMenu.Manager = this.MenuBarManager;
            this.NodeMenu.Name = "popupMenuSearch";
            // 
            // ElementSelectorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ElementTree);
            this.Controls.Add(this.LeftDock);
            this.Controls.Add(this.RightDock);
            this.Controls.Add(this.BottomDock);
            this.Controls.Add(this.TopDock);
            this.Name = "ElementSelectorPanel";
            this.Size = new System.Drawing.Size(600, 300);
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.SaveSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ApplySettings);
            this.Load += new System.EventHandler(this.OnPanelLoaded);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MenuBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LookUpEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BrowseEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ElementTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpinEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProgressEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IconList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NodeMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraBars.BarManager MenuBarManager;
        private DevExpress.XtraBars.Bar MainBar;
        private DevExpress.XtraBars.BarStaticItem StatusLabelItem;
        private DevExpress.XtraBars.BarSubItem ModeMenuItem;
        private DevExpress.XtraBars.BarCheckItem ShowGroupsItem;
        private DevExpress.XtraBars.BarCheckItem ShowSourcesItem;
        private DevExpress.XtraBars.BarEditItem DetailsEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit LookUpEditor;
        private DevExpress.XtraBars.BarButtonItem SettingsItem;
        private DevExpress.XtraBars.BarCheckItem GroupingItem;
        private DevExpress.XtraBars.BarSubItem ElementMenuItem;
        private DevExpress.XtraBars.BarButtonItem ElementAddItem;
        private DevExpress.XtraBars.BarCheckItem SearchToggleItem;
        private DevExpress.XtraBars.BarCheckItem ColumnsEditItem;
        private DevExpress.XtraBars.BarButtonItem RefreshItem;
        private DevExpress.XtraBars.Bar ToolBar;
        private DevExpress.XtraBars.BarEditItem FindTextItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit BrowseEditor;
        private DevExpress.XtraBars.BarCheckItem ActiveFilterItem;
        private DevExpress.XtraBars.BarButtonItem ExpandAllItem;
        private DevExpress.XtraBars.BarButtonItem CollapseAllItem;
        private DevExpress.XtraBars.BarDockControl TopDock;
        private DevExpress.XtraBars.BarDockControl BottomDock;
        private DevExpress.XtraBars.BarDockControl LeftDock;
        private DevExpress.XtraBars.BarDockControl RightDock;
        private DevExpress.XtraBars.BarCheckItem ShowElementsItem;
        private DevExpress.XtraBars.BarButtonItem ApplyItem;
        private DevExpress.XtraBars.BarButtonItem RemoveItem;
        private DevExpress.XtraBars.BarButtonItem CopyItem;
        private DevExpress.XtraBars.BarSubItem AreaMenuItem;
        private DevExpress.XtraBars.BarButtonItem AreaEditItem;
        private DevExpress.XtraBars.BarButtonItem ElementEditItem;
        private DevExpress.XtraBars.BarButtonItem ElementDeleteItem;
        private DevExpress.XtraBars.BarButtonItem ExportItem;
        private DevExpress.XtraBars.BarButtonItem AreaAddItem;
        private DevExpress.XtraBars.BarButtonItem AreaDeleteItem;
        private DevExpress.XtraBars.BarButtonItem AreaRenameItem;
        private DevExpress.XtraBars.BarButtonItem CopyCoordinatesItem;
        private DevExpress.XtraTreeList.TreeList ElementTree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn GroupColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn numberColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn IdentifierColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn IdColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ReceivingColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn MessageColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn CountColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn PerimeterColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit SpinEditor;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar ProgressEditor;
        private DevExpress.Utils.ToolTipController TipController;
        private DevExpress.Utils.ImageCollection IconList;
        private new DevExpress.XtraBars.PopupMenu ContextMenu;
        private System.Windows.Forms.Timer RefreshTimer;
        private DevExpress.XtraBars.PopupMenu NodeMenu;
    }
}
