namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	partial class RoutesListControl
	{
		/// <summary> 
		/// Обязательная переменная конструктора.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Освободить все используемые ресурсы.
		/// </summary>
		/// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code

		/// <summary> 
		/// Требуемый метод для поддержки конструктора — не изменяйте 
		/// содержимое этого метода с помощью редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.panelGroupSelect = new DevExpress.XtraEditors.PanelControl();
			this.buttonMoveUp = new DevExpress.XtraEditors.SimpleButton();
			this.buttonMoveDown = new DevExpress.XtraEditors.SimpleButton();
			this.panelGroupChoose = new DevExpress.XtraEditors.PanelControl();
			this.groupControl = new DevExpress.XtraEditors.GroupControl();
			this.treeListGeofences = new DevExpress.XtraTreeList.TreeList();
			this.treeListGeofencesColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.buttonEdit_Images1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.panelReferences = new DevExpress.XtraEditors.PanelControl();
			this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
			this.treeListFilter = new DevExpress.XtraTreeList.TreeList();
			this.treeListFilterColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.buttonEdit_Images = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.gridControl = new DevExpress.XtraGrid.GridControl();
			this.bs = new System.Windows.Forms.BindingSource(this.components);
			this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.buttonEdit_AddingRows2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
			this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
			this.layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelGroupSelect)).BeginInit();
			this.panelGroupSelect.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelGroupChoose)).BeginInit();
			this.panelGroupChoose.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
			this.groupControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeListGeofences)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEdit_Images1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelReferences)).BeginInit();
			this.panelReferences.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeListFilter)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEdit_Images)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEdit_AddingRows2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControl
			// 
			this.layoutControl.AllowCustomization = false;
			this.layoutControl.Controls.Add(this.panelGroupSelect);
			this.layoutControl.Controls.Add(this.panelGroupChoose);
			this.layoutControl.Controls.Add(this.panelReferences);
			this.layoutControl.Controls.Add(this.panelControl2);
			this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControl.Location = new System.Drawing.Point(0, 0);
			this.layoutControl.Name = "layoutControl";
			this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1008, 234, 250, 350);
			this.layoutControl.OptionsCustomizationForm.ShowLayoutTreeView = false;
			this.layoutControl.OptionsCustomizationForm.ShowLoadButton = false;
			this.layoutControl.OptionsCustomizationForm.ShowRedoButton = false;
			this.layoutControl.OptionsCustomizationForm.ShowSaveButton = false;
			this.layoutControl.OptionsCustomizationForm.ShowUndoButton = false;
			this.layoutControl.Root = this.Root;
			this.layoutControl.Size = new System.Drawing.Size(750, 439);
			this.layoutControl.TabIndex = 0;
			this.layoutControl.Text = "layoutControl";
			// 
			// panelGroupSelect
			// 
			this.panelGroupSelect.Controls.Add(this.buttonMoveUp);
			this.panelGroupSelect.Controls.Add(this.buttonMoveDown);
			this.panelGroupSelect.Location = new System.Drawing.Point(426, 0);
			this.panelGroupSelect.Name = "panelGroupSelect";
			this.panelGroupSelect.Size = new System.Drawing.Size(50, 439);
			this.panelGroupSelect.TabIndex = 7;
			// 
			// buttonMoveUp
			// 
			this.buttonMoveUp.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.buttonMoveUp.Enabled = false;
			this.buttonMoveUp.Location = new System.Drawing.Point(7, 230);
			this.buttonMoveUp.Name = "buttonMoveUp";
			this.buttonMoveUp.Size = new System.Drawing.Size(35, 23);
			this.buttonMoveUp.TabIndex = 1;
			this.buttonMoveUp.Text = "↑";
			this.buttonMoveUp.ToolTip = "Подняйте геозону вверх в списке связанных геозон";
			this.buttonMoveUp.Click += new System.EventHandler(this.button_Remove_Click);
			// 
			// buttonMoveDown
			// 
			this.buttonMoveDown.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.buttonMoveDown.Enabled = false;
			this.buttonMoveDown.Location = new System.Drawing.Point(7, 186);
			this.buttonMoveDown.Name = "buttonMoveDown";
			this.buttonMoveDown.Size = new System.Drawing.Size(35, 23);
			this.buttonMoveDown.TabIndex = 0;
			this.buttonMoveDown.Text = "↓";
			this.buttonMoveDown.ToolTip = "Опустите геозону вниз в списке связанных геозон";
			this.buttonMoveDown.Click += new System.EventHandler(this.button_Add_Click);
			// 
			// panelGroupChoose
			// 
			this.panelGroupChoose.Controls.Add(this.groupControl);
			this.panelGroupChoose.Location = new System.Drawing.Point(183, 0);
			this.panelGroupChoose.Name = "panelGroupChoose";
			this.panelGroupChoose.Size = new System.Drawing.Size(238, 439);
			this.panelGroupChoose.TabIndex = 6;
			// 
			// groupControl
			// 
			this.groupControl.Controls.Add(this.treeListGeofences);
			this.groupControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl.Enabled = false;
			this.groupControl.Location = new System.Drawing.Point(2, 2);
			this.groupControl.Name = "groupControl";
			this.groupControl.Size = new System.Drawing.Size(234, 435);
			this.groupControl.TabIndex = 0;
			this.groupControl.Text = "Доступные";
			// 
			// treeListGeofences
			// 
			this.treeListGeofences.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListGeofencesColumn1});
			this.treeListGeofences.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeListGeofences.Location = new System.Drawing.Point(2, 20);
			this.treeListGeofences.Name = "treeListGeofences";
			this.treeListGeofences.OptionsBehavior.AutoChangeParent = false;
			this.treeListGeofences.OptionsBehavior.ImmediateEditor = false;
			this.treeListGeofences.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
			this.treeListGeofences.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Standard;
			this.treeListGeofences.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeListGeofences.OptionsSelection.MultiSelect = true;
			this.treeListGeofences.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
			this.treeListGeofences.OptionsView.ShowColumns = false;
			this.treeListGeofences.OptionsView.ShowHorzLines = false;
			this.treeListGeofences.OptionsView.ShowIndentAsRowStyle = true;
			this.treeListGeofences.OptionsView.ShowIndicator = false;
			this.treeListGeofences.OptionsView.ShowVertLines = false;
			this.treeListGeofences.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.buttonEdit_Images1});
			this.treeListGeofences.Size = new System.Drawing.Size(230, 413);
			this.treeListGeofences.TabIndex = 0;
			this.treeListGeofences.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.treeListGeofences_BeforeDragNode);
			this.treeListGeofences.CustomDrawNodeImages += new DevExpress.XtraTreeList.CustomDrawNodeImagesEventHandler(this.treeListFilter_CustomDrawNodeImages);
			this.treeListGeofences.Click += new System.EventHandler(this.treeListGeofences_MouseDown);
			this.treeListGeofences.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeListGeofences_DragDrop);
			this.treeListGeofences.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeListGeofences_KeyDown);
			this.treeListGeofences.DragOver += new System.Windows.Forms.DragEventHandler(this.treeListGeofences_DragOver);
			// 
			// treeListGeofencesColumn1
			// 
			this.treeListGeofencesColumn1.ColumnEdit = this.buttonEdit_Images1;
			this.treeListGeofencesColumn1.FieldName = "Element";
			this.treeListGeofencesColumn1.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.treeListGeofencesColumn1.Name = "treeListGeofencesColumn1";
			this.treeListGeofencesColumn1.OptionsColumn.AllowMove = false;
			this.treeListGeofencesColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.treeListGeofencesColumn1.OptionsColumn.AllowSort = false;
			this.treeListGeofencesColumn1.Visible = true;
			this.treeListGeofencesColumn1.VisibleIndex = 0;
			// 
			// buttonEdit_Images1
			// 
			this.buttonEdit_Images1.AutoHeight = false;
			this.buttonEdit_Images1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.SpinUp),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.SpinDown),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close)});
			this.buttonEdit_Images1.Name = "buttonEdit_Images1";
			this.buttonEdit_Images1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.buttonEdit_Images1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.treeListGeofences_ButtonClick);
			// 
			// panelReferences
			// 
			this.panelReferences.Controls.Add(this.groupControl1);
			this.panelReferences.Location = new System.Drawing.Point(476, 0);
			this.panelReferences.Name = "panelReferences";
			this.panelReferences.Size = new System.Drawing.Size(274, 439);
			this.panelReferences.TabIndex = 5;
			// 
			// groupControl1
			// 
			this.groupControl1.Controls.Add(this.treeListFilter);
			this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupControl1.Enabled = false;
			this.groupControl1.Location = new System.Drawing.Point(2, 2);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new System.Drawing.Size(270, 435);
			this.groupControl1.TabIndex = 0;
			this.groupControl1.Text = "Выбранные";
			// 
			// treeListFilter
			// 
			this.treeListFilter.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListFilterColumn1});
			this.treeListFilter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeListFilter.Location = new System.Drawing.Point(2, 20);
			this.treeListFilter.Name = "treeListFilter";
			this.treeListFilter.OptionsBehavior.EnableFiltering = true;
			this.treeListFilter.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
			this.treeListFilter.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Standard;
			this.treeListFilter.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Extended;
			this.treeListFilter.OptionsFind.AllowFindPanel = true;
			this.treeListFilter.OptionsFind.AlwaysVisible = true;
			this.treeListFilter.OptionsFind.FindDelay = 100;
			this.treeListFilter.OptionsFind.FindMode = DevExpress.XtraTreeList.FindMode.Always;
			this.treeListFilter.OptionsFind.ShowClearButton = false;
			this.treeListFilter.OptionsFind.ShowCloseButton = false;
			this.treeListFilter.OptionsFind.ShowFindButton = false;
			this.treeListFilter.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeListFilter.OptionsSelection.MultiSelect = true;
			this.treeListFilter.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
			this.treeListFilter.OptionsView.ShowColumns = false;
			this.treeListFilter.OptionsView.ShowHorzLines = false;
			this.treeListFilter.OptionsView.ShowIndentAsRowStyle = true;
			this.treeListFilter.OptionsView.ShowIndicator = false;
			this.treeListFilter.OptionsView.ShowVertLines = false;
			this.treeListFilter.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.buttonEdit_Images});
			this.treeListFilter.Size = new System.Drawing.Size(266, 413);
			this.treeListFilter.TabIndex = 1;
			this.treeListFilter.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.treeListGeofences_BeforeDragNode);
			this.treeListFilter.CustomDrawNodeImages += new DevExpress.XtraTreeList.CustomDrawNodeImagesEventHandler(this.treeListFilter_CustomDrawNodeImages);
			this.treeListFilter.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.treeListFilter_FilterNode);
			this.treeListFilter.Click += new System.EventHandler(this.treeListGeofences_MouseDown);
			this.treeListFilter.DragOver += new System.Windows.Forms.DragEventHandler(this.treeListFilter_DragOver);
			this.treeListFilter.DoubleClick += new System.EventHandler(this.treeListFilter_DoubleClick);
			// 
			// treeListFilterColumn1
			// 
			this.treeListFilterColumn1.FieldName = "Element";
			this.treeListFilterColumn1.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
			this.treeListFilterColumn1.Name = "treeListFilterColumn1";
			this.treeListFilterColumn1.OptionsColumn.AllowEdit = false;
			this.treeListFilterColumn1.OptionsColumn.AllowMove = false;
			this.treeListFilterColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.treeListFilterColumn1.OptionsColumn.AllowSort = false;
			this.treeListFilterColumn1.OptionsColumn.ReadOnly = true;
			this.treeListFilterColumn1.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			this.treeListFilterColumn1.Visible = true;
			this.treeListFilterColumn1.VisibleIndex = 0;
			// 
			// buttonEdit_Images
			// 
			this.buttonEdit_Images.AutoHeight = false;
			this.buttonEdit_Images.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.SpinUp),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.SpinDown),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close)});
			this.buttonEdit_Images.Name = "buttonEdit_Images";
			this.buttonEdit_Images.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			// 
			// panelControl2
			// 
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.gridControl);
			this.panelControl2.Location = new System.Drawing.Point(0, 0);
			this.panelControl2.Name = "panelControl2";
			this.panelControl2.Size = new System.Drawing.Size(178, 439);
			this.panelControl2.TabIndex = 4;
			// 
			// gridControl
			// 
			this.gridControl.DataSource = this.bs;
			this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl.Location = new System.Drawing.Point(0, 0);
			this.gridControl.MainView = this.gridView;
			this.gridControl.Name = "gridControl";
			this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.buttonEdit_AddingRows2});
			this.gridControl.ShowOnlyPredefinedDetails = true;
			this.gridControl.Size = new System.Drawing.Size(178, 439);
			this.gridControl.TabIndex = 1;
			this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
			this.gridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl_KeyDown);
			// 
			// gridView
			// 
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn2});
			this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.gridView.GridControl = this.gridControl;
			this.gridView.Name = "gridView";
			this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
			this.gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
			this.gridView.OptionsBehavior.FocusLeaveOnTab = true;
			this.gridView.OptionsClipboard.CopyColumnHeaders = DevExpress.Utils.DefaultBoolean.False;
			this.gridView.OptionsCustomization.AllowColumnMoving = false;
			this.gridView.OptionsCustomization.AllowFilter = false;
			this.gridView.OptionsCustomization.AllowGroup = false;
			this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.gridView.OptionsMenu.EnableColumnMenu = false;
			this.gridView.OptionsMenu.EnableFooterMenu = false;
			this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridView.OptionsMenu.ShowAutoFilterRowItem = false;
			this.gridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.gridView.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.gridView.OptionsNavigation.UseTabKey = false;
			this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView.OptionsSelection.MultiSelect = true;
			this.gridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			this.gridView.OptionsView.ShowGroupPanel = false;
			this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
			// 
			// gridColumn2
			// 
			this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn2.Caption = "Наименование";
			this.gridColumn2.ColumnEdit = this.buttonEdit_AddingRows2;
			this.gridColumn2.FieldName = "Name";
			this.gridColumn2.Name = "gridColumn2";
			this.gridColumn2.Visible = true;
			this.gridColumn2.VisibleIndex = 0;
			// 
			// buttonEdit_AddingRows2
			// 
			this.buttonEdit_AddingRows2.AutoHeight = false;
			this.buttonEdit_AddingRows2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Close)});
			this.buttonEdit_AddingRows2.Name = "buttonEdit_AddingRows2";
			this.buttonEdit_AddingRows2.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.gridView_ButtonClick);
			// 
			// Root
			// 
			this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.Root.GroupBordersVisible = false;
			this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem2,
            this.splitterItem2,
            this.layoutControlItem5,
            this.layoutControlItem1,
            this.splitterItem1});
			this.Root.Location = new System.Drawing.Point(0, 0);
			this.Root.Name = "Root";
			this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.Root.Size = new System.Drawing.Size(750, 439);
			this.Root.TextVisible = false;
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.panelControl2;
			this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlItem3.Size = new System.Drawing.Size(178, 439);
			this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem3.TextVisible = false;
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.panelReferences;
			this.layoutControlItem2.Location = new System.Drawing.Point(476, 0);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlItem2.Size = new System.Drawing.Size(274, 439);
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextVisible = false;
			// 
			// splitterItem2
			// 
			this.splitterItem2.AllowHotTrack = true;
			this.splitterItem2.Location = new System.Drawing.Point(178, 0);
			this.splitterItem2.Name = "splitterItem2";
			this.splitterItem2.Size = new System.Drawing.Size(5, 439);
			// 
			// layoutControlItem5
			// 
			this.layoutControlItem5.Control = this.panelGroupChoose;
			this.layoutControlItem5.Location = new System.Drawing.Point(183, 0);
			this.layoutControlItem5.Name = "layoutControlItem5";
			this.layoutControlItem5.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlItem5.Size = new System.Drawing.Size(238, 439);
			this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem5.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.Control = this.panelGroupSelect;
			this.layoutControlItem1.Location = new System.Drawing.Point(426, 0);
			this.layoutControlItem1.MaxSize = new System.Drawing.Size(50, 0);
			this.layoutControlItem1.MinSize = new System.Drawing.Size(50, 24);
			this.layoutControlItem1.Name = "layoutControlItem1";
			this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.layoutControlItem1.Size = new System.Drawing.Size(50, 439);
			this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextVisible = false;
			// 
			// splitterItem1
			// 
			this.splitterItem1.AllowHotTrack = true;
			this.splitterItem1.Location = new System.Drawing.Point(421, 0);
			this.splitterItem1.Name = "splitterItem1";
			this.splitterItem1.Size = new System.Drawing.Size(5, 439);
			// 
			// RoutesListControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutControl);
			this.Name = "RoutesListControl";
			this.SettingsGroupIndex = 2;
			this.Size = new System.Drawing.Size(750, 439);
			this.Text = "UserControl1";
			this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.RouteListForm_SetControlSettings);
			this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.RouteListForm_GetControlSettings);
			this.Load += new System.EventHandler(this.RouteListForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
			this.layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelGroupSelect)).EndInit();
			this.panelGroupSelect.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelGroupChoose)).EndInit();
			this.panelGroupChoose.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
			this.groupControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeListGeofences)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEdit_Images1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelReferences)).EndInit();
			this.panelReferences.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeListFilter)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEdit_Images)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.buttonEdit_AddingRows2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
		private DevExpress.XtraLayout.LayoutControl layoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup Root;
		private DevExpress.XtraEditors.PanelControl panelGroupChoose;
		private DevExpress.XtraEditors.PanelControl panelGroupSelect;
		private DevExpress.XtraEditors.PanelControl panelReferences;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
		private DevExpress.XtraLayout.SplitterItem splitterItem2;
		private DevExpress.XtraGrid.GridControl gridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEdit_AddingRows2;
		private System.Windows.Forms.BindingSource bs;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraEditors.GroupControl groupControl;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraTreeList.TreeList treeListFilter;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListFilterColumn1;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEdit_Images;
		private DevExpress.XtraEditors.SimpleButton buttonMoveUp;
		private DevExpress.XtraEditors.SimpleButton buttonMoveDown;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraTreeList.TreeList treeListGeofences;
		private DevExpress.XtraTreeList.Columns.TreeListColumn treeListGeofencesColumn1;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEdit_Images1;
		private DevExpress.XtraLayout.SplitterItem splitterItem1;
	}
}
