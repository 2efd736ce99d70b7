using AGInterfaces;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel : ModuleControl, IWebLookups
	{
        private void InitializeComponent () {
		this.components = new System.ComponentModel.Container();
		var resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoGRAPHShell.UI.Modules.DeviceDataHandler.DesignerPanel));
		this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
		this.editPanel = new DevExpress.XtraEditors.PanelControl();
		this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
		this.valueLabel = new DevExpress.XtraEditors.LabelControl();
		this.thicknessEdit = new DevExpress.XtraEditors.SpinEdit();
		this.formulaEdit = new DevExpress.XtraEditors.ButtonEdit();
		this.orderLabel = new DevExpress.XtraEditors.LabelControl();
		this.formulaLabel = new DevExpress.XtraEditors.LabelControl();
		this.expressionEdit = new DevExpress.XtraEditors.ButtonEdit();
		this.unitLabel = new DevExpress.XtraEditors.LabelControl();
		this.colorEdit = new DevExpress.XtraEditors.ColorEdit();
		this.expressionLabel = new DevExpress.XtraEditors.LabelControl();
		this.additionalTypesEdit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
		this.descriptionEdit = new DevExpress.XtraEditors.ButtonEdit();
		this.nameEdit = new DevExpress.XtraEditors.TextEdit();
		this.nameLabel = new DevExpress.XtraEditors.LabelControl();
		this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
		this.scrollHost = new DevExpress.XtraEditors.XtraScrollableControl();
		this.topPanel = new DevExpress.XtraEditors.PanelControl();
		this.paramTree = new DevExpress.XtraTreeList.TreeList();
		this.editColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
		this.descriptionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
		this.typeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
		this.guidColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
		this.buttonColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
		this.buttonEditRepository = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
		this.expressionRepository = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
		this.rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
		this.settingsLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
		this.comboLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
		this.paramItem = new DevExpress.XtraLayout.LayoutControlItem();
		this.splitter = new DevExpress.XtraLayout.SplitterItem();
		this.colorItem = new DevExpress.XtraLayout.LayoutControlItem();
		this.validator = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
		this.buttonRepository = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
		this.bars = new DevExpress.XtraBars.BarManager(this.components);
		this.topDock = new DevExpress.XtraBars.BarDockControl();
		this.bottomDock = new DevExpress.XtraBars.BarDockControl();
		this.leftDock = new DevExpress.XtraBars.BarDockControl();
		this.rightDock = new DevExpress.XtraBars.BarDockControl();
		this.icons = new DevExpress.Utils.ImageCollection(this.components);
		this.CopyItem2 = new DevExpress.XtraBars.BarButtonItem();
		this.PasteItem = new DevExpress.XtraBars.BarButtonItem();
		this.AddItem = new DevExpress.XtraBars.BarSubItem();
		this.EditItem = new DevExpress.XtraBars.BarButtonItem();
		this.DeleteItem = new DevExpress.XtraBars.BarButtonItem();
		this.MoveItem = new DevExpress.XtraBars.BarButtonItem();
		this.ImportItem = new DevExpress.XtraBars.BarButtonItem();
		this.PasteMenuItem = new DevExpress.XtraBars.BarButtonItem();
		this.ContextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
		((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
		this.layoutControl.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.editPanel)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
		this.bottomPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.thicknessEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.formulaEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.expressionEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.colorEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.additionalTypesEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.descriptionEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.nameEdit.Properties)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
		this.topPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.paramTree)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.buttonEditRepository)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.expressionRepository)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.rootGroup)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.settingsLayoutItem)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.comboLayoutItem)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.paramItem)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.splitter)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.colorItem)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.validator)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.buttonRepository)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.bars)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.icons)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.ContextMenu)).BeginInit();
		this.SuspendLayout();
		// 
		// layoutControl
		// 
		this.layoutControl.AllowCustomization = false;
		this.layoutControl.Controls.Add(this.editPanel);
		this.layoutControl.Controls.Add(this.bottomPanel);
		this.layoutControl.Controls.Add(this.scrollHost);
		this.layoutControl.Controls.Add(this.topPanel);
		this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
		this.layoutControl.Location = new System.Drawing.Point(0, 0);
		this.layoutControl.Name = "layoutControl1";
		this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1033, 179, 250, 350);
		this.layoutControl.Root = this.rootGroup;
		this.layoutControl.Size = new System.Drawing.Size(910, 410);
		this.layoutControl.TabIndex = 0;
		this.layoutControl.Text = "layoutControl1";
		// 
		// editPanel
		// 
		this.editPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.editPanel.Location = new System.Drawing.Point(236, 111);
		this.editPanel.Name = "horiz_line";
		this.editPanel.Size = new System.Drawing.Size(674, 45);
		this.editPanel.TabIndex = 0;
		this.editPanel.Visible = false;
		// 
		// bottomPanel
		// 
		this.bottomPanel.Controls.Add(this.valueLabel);
		this.bottomPanel.Controls.Add(this.thicknessEdit);
		this.bottomPanel.Controls.Add(this.formulaEdit);
		this.bottomPanel.Controls.Add(this.orderLabel);
		this.bottomPanel.Controls.Add(this.formulaLabel);
		this.bottomPanel.Controls.Add(this.expressionEdit);
		this.bottomPanel.Controls.Add(this.unitLabel);
		this.bottomPanel.Controls.Add(this.colorEdit);
		this.bottomPanel.Controls.Add(this.expressionLabel);
		this.bottomPanel.Controls.Add(this.additionalTypesEdit);
		this.bottomPanel.Controls.Add(this.descriptionEdit);
		this.bottomPanel.Controls.Add(this.nameEdit);
		this.bottomPanel.Controls.Add(this.nameLabel);
		this.bottomPanel.Controls.Add(this.descriptionLabel);
		this.bottomPanel.Location = new System.Drawing.Point(236, 0);
		this.bottomPanel.Name = "shadow_panel";
		this.bottomPanel.Size = new System.Drawing.Size(674, 111);
		this.bottomPanel.TabIndex = 0;
		// 
		// valueLabel
		// 
		this.valueLabel.Location = new System.Drawing.Point(441, 62);
		this.valueLabel.Name = "label6";
		this.valueLabel.Size = new System.Drawing.Size(28, 13);
		this.valueLabel.TabIndex = 37;
		this.valueLabel.Text = "Num:";
		// 
		// thicknessEdit
		// 
		this.thicknessEdit.EditValue = new decimal(new int[] {
					1,
					0,
					0,
					0});
		this.thicknessEdit.Location = new System.Drawing.Point(502, 59);
		this.thicknessEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
		this.thicknessEdit.Name = "nSpin";
		this.thicknessEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
					new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.thicknessEdit.Properties.IsFloatValue = false;
		this.thicknessEdit.Properties.Mask.EditMask = "f0";
		this.thicknessEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
		this.thicknessEdit.Properties.MaxValue = new decimal(new int[] {
					10,
					0,
					0,
					0});
		this.thicknessEdit.Size = new System.Drawing.Size(43, 20);
		this.thicknessEdit.TabIndex = 36;
        this.thicknessEdit.EditValueChanged += this.OnThicknessChanged;
		// 
		// formulaEdit
		// 
		this.formulaEdit.Location = new System.Drawing.Point(285, 59);
		this.formulaEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
		this.formulaEdit.Name = "scanModbus";
		this.formulaEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
					new DevExpress.XtraEditors.Controls.EditorButton()});
		this.formulaEdit.Size = new System.Drawing.Size(153, 20);
		this.formulaEdit.TabIndex = 35;
        this.formulaEdit.ButtonPressed += this.EditOrdinateCaption;
        this.formulaEdit.EditValueChanged += this.OnOrdinateCaptionChanged;
        // 
        // orderLabel
        // 
        this.orderLabel.Location = new System.Drawing.Point(232, 62);
		this.orderLabel.Name = "labelControl5";
		this.orderLabel.Size = new System.Drawing.Size(46, 13);
		this.orderLabel.TabIndex = 34;
		this.orderLabel.Text = "IP Scan:";
		// 
		// formulaLabel
		// 
		this.formulaLabel.Location = new System.Drawing.Point(551, 62);
		this.formulaLabel.Name = "labelControl7";
		this.formulaLabel.Size = new System.Drawing.Size(28, 13);
		this.formulaLabel.TabIndex = 33;
		this.formulaLabel.Text = "Comm:";
		// 
		// expressionEdit
		// 
		this.expressionEdit.Location = new System.Drawing.Point(599, 59);
		this.expressionEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
		this.expressionEdit.Name = "port";
		this.expressionEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
					new DevExpress.XtraEditors.Controls.EditorButton()});
		this.expressionEdit.Size = new System.Drawing.Size(67, 20);
		this.expressionEdit.TabIndex = 32;
		this.expressionEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.EditUnitsCaption);
        this.expressionEdit.EditValueChanged += this.OnUnitsCaptionChanged;
        // 
        // unitLabel
        // 
        this.unitLabel.Location = new System.Drawing.Point(12, 62);
		this.unitLabel.Name = "labelControl8";
		this.unitLabel.Size = new System.Drawing.Size(63, 13);
		this.unitLabel.TabIndex = 31;
		this.unitLabel.Text = "Color Coding:";
		// 
		// colorEdit
		// 
		this.colorEdit.EditValue = System.Drawing.Color.Empty;
		this.colorEdit.Location = new System.Drawing.Point(103, 59);
		this.colorEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
		this.colorEdit.Name = "color";
		this.colorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
					new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.colorEdit.Properties.ShowSystemColors = false;
		this.colorEdit.Properties.StoreColorAsInteger = true;
		this.colorEdit.Size = new System.Drawing.Size(122, 20);
		this.colorEdit.TabIndex = 30;
		// 
		// expressionLabel
		// 
		this.expressionLabel.Location = new System.Drawing.Point(12, 89);
		this.expressionLabel.Name = "labelControl4";
		this.expressionLabel.Size = new System.Drawing.Size(65, 13);
		this.expressionLabel.TabIndex = 16;
		this.expressionLabel.Text = "Transducers:";
		// 
		// additionalTypesEdit
		// 
		this.additionalTypesEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
					| System.Windows.Forms.AnchorStyles.Right)));
		this.additionalTypesEdit.Location = new System.Drawing.Point(103, 86);
		this.additionalTypesEdit.Name = "affectsCombobox";
		this.additionalTypesEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
					new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
		this.additionalTypesEdit.Properties.DisplayMember = "Code";
		this.additionalTypesEdit.Properties.ValueMember = "Code";
		this.additionalTypesEdit.Size = new System.Drawing.Size(563, 20);
		this.additionalTypesEdit.TabIndex = 15;
        this.additionalTypesEdit.EditValueChanged += this.OnAdditionalTypesChanged;
        // 
        // descriptionEdit
        // 
        this.descriptionEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
					| System.Windows.Forms.AnchorStyles.Right)));
		this.descriptionEdit.Location = new System.Drawing.Point(103, 8);
		this.descriptionEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
		this.descriptionEdit.Name = "browseButtonEdit";
		this.descriptionEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
					new DevExpress.XtraEditors.Controls.EditorButton()});
		this.descriptionEdit.Size = new System.Drawing.Size(563, 20);
		this.descriptionEdit.TabIndex = 14;
        this.descriptionEdit.ButtonClick += this.EditDescription;
        this.descriptionEdit.EditValueChanged += this.OnDescriptionChanged;
        // 
        // nameEdit
        // 
        this.nameEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
					| System.Windows.Forms.AnchorStyles.Right)));
		this.nameEdit.Location = new System.Drawing.Point(103, 34);
		this.nameEdit.Name = "textNameEdit";
		this.nameEdit.Size = new System.Drawing.Size(563, 20);
		this.nameEdit.TabIndex = 4;
        this.nameEdit.EditValueChanging += this.OnNameChanging;
        this.nameEdit.KeyPress += this.OnNameKeyPress;
        this.nameEdit.Validating += this.ValidateName;
        // 
        // nameLabel
        // 
        this.nameLabel.Location = new System.Drawing.Point(12, 37);
		this.nameLabel.Name = "labelControl1";
		this.nameLabel.Size = new System.Drawing.Size(31, 13);
		this.nameLabel.TabIndex = 3;
		this.nameLabel.Text = "Name:";
		// 
		// descriptionLabel
		// 
		this.descriptionLabel.Location = new System.Drawing.Point(12, 11);
		this.descriptionLabel.Name = "labelControl2";
		this.descriptionLabel.Size = new System.Drawing.Size(57, 13);
		this.descriptionLabel.TabIndex = 2;
		this.descriptionLabel.Text = "Browse path:";
		// 
		// scrollHost
		// 
		this.scrollHost.Location = new System.Drawing.Point(238, 158);
		this.scrollHost.Name = "control";
		this.scrollHost.Size = new System.Drawing.Size(670, 250);
		this.scrollHost.TabIndex = 0;
		// 
		// topPanel
		// 
		this.topPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		this.topPanel.Controls.Add(this.paramTree);
		this.topPanel.Location = new System.Drawing.Point(0, 0);
		this.topPanel.Margin = new System.Windows.Forms.Padding(0);
		this.topPanel.Name = "leftPanel";
		this.topPanel.Size = new System.Drawing.Size(231, 410);
		this.topPanel.TabIndex = 4;
		// 
		// paramTree
		// 
		this.paramTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
			this.editColumn,
			this.descriptionColumn,
			this.typeColumn,
			this.guidColumn,
			this.buttonColumn});
		this.paramTree.Cursor = System.Windows.Forms.Cursors.Default;
		this.paramTree.DataSource = null;
		this.paramTree.Dock = System.Windows.Forms.DockStyle.Fill;
		this.paramTree.KeyFieldName = "ParamGuid";
		this.paramTree.Location = new System.Drawing.Point(0, 0);
		this.paramTree.Margin = new System.Windows.Forms.Padding(0);
		this.paramTree.Name = "treeList1";
		this.paramTree.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
		this.paramTree.OptionsCustomization.AllowQuickHideColumns = false;
		this.paramTree.OptionsMenu.EnableColumnMenu = false;
		this.paramTree.OptionsMenu.EnableFooterMenu = false;
		this.paramTree.OptionsSelection.EnableAppearanceFocusedCell = false;
		this.paramTree.OptionsSelection.MultiSelect = true;
		this.paramTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
		this.paramTree.OptionsView.ShowHorzLines = false;
		this.paramTree.OptionsView.ShowIndicator = false;
		this.paramTree.OptionsView.ShowVertLines = false;
		this.paramTree.ParentFieldName = "ParentGuid";
		this.paramTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.buttonEditRepository,
			this.expressionRepository});
		this.paramTree.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
		this.paramTree.Size = new System.Drawing.Size(231, 410);
		this.paramTree.TabIndex = 1;
        this.paramTree.CustomNodeCellEdit += this.ShowCellEditor;
        this.paramTree.FocusedNodeChanged += this.ShowFocusedParam;
        this.paramTree.CustomDrawNodeCell += this.DrawNodeCell;
        this.paramTree.NodesReloaded += this.RestoreTreeState;
        this.paramTree.KeyDown += this.HandleKeyDown;
        this.paramTree.MouseClick += this.ShowContextMenu;
        // 
        // editColumn
        // 
        this.editColumn.AppearanceHeader.Options.UseTextOptions = true;
		this.editColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		this.editColumn.Caption = "Browse";
		this.editColumn.FieldName = "ParamDescription";
		this.editColumn.Name = "columnName";
		this.editColumn.OptionsColumn.AllowMove = false;
		this.editColumn.OptionsColumn.AllowSort = false;
		this.editColumn.OptionsColumn.ReadOnly = true;
		this.editColumn.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
		this.editColumn.Visible = true;
		this.editColumn.VisibleIndex = 0;
		this.editColumn.Width = 149;
		// 
		// descriptionColumn
		// 
		this.descriptionColumn.AppearanceHeader.Options.UseTextOptions = true;
		this.descriptionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		this.descriptionColumn.Caption = "Path";
		this.descriptionColumn.FieldName = "ParamField";
		this.descriptionColumn.Name = "columnPath";
		this.descriptionColumn.OptionsColumn.AllowEdit = false;
		this.descriptionColumn.OptionsColumn.AllowFocus = false;
		this.descriptionColumn.OptionsColumn.AllowMove = false;
		this.descriptionColumn.OptionsColumn.AllowSort = false;
		this.descriptionColumn.OptionsColumn.ReadOnly = true;
		this.descriptionColumn.Visible = true;
		this.descriptionColumn.VisibleIndex = 1;
		this.descriptionColumn.Width = 80;
		// 
		// typeColumn
		// 
		this.typeColumn.FieldName = "ParentGuid";
		this.typeColumn.Name = "columnKeyFieldName";
		// 
		// guidColumn
		// 
		this.guidColumn.FieldName = "ParamGuid";
		this.guidColumn.Name = "treelist_column_node_id";
		// 
		// buttonColumn
		// 
		this.buttonColumn.FieldName = "paramType";
		this.buttonColumn.Name = "treelist_column_property_name";
		// 
		// buttonEditRepository
		// 
		this.buttonEditRepository.AutoHeight = false;
		// the buttons' kinds are the ones OnParamButtonPressed reads: the group's add (Plus); an expression's move down (OK), move up (Up), delete
		this.buttonEditRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus)});
		this.buttonEditRepository.Name = "nudRepositoryItemButtonEdit";
        this.buttonEditRepository.ButtonPressed += this.OnParamButtonPressed;
        this.buttonEditRepository.DoubleClick += this.ToggleFocusedNodeExpanded;
        this.buttonEditRepository.KeyPress += this.HandleExpandKeyPress;
        // 
        // expressionRepository
        // 
        this.expressionRepository.AutoHeight = false;
        this.expressionRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
					new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.OK),
					new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Up),
					new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
		this.expressionRepository.Name = "configRepositoryItemButtonEdit";
        this.expressionRepository.ButtonClick += this.OnParamButtonPressed;
		// 
		// rootGroup
		// 
		this.rootGroup.CustomizationFormText = "Root";
		this.rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
		this.rootGroup.GroupBordersVisible = false;
		this.rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.settingsLayoutItem,
			this.comboLayoutItem,
			this.paramItem,
			this.splitter,
			this.colorItem});
		this.rootGroup.Name = "Root";
		this.rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
		this.rootGroup.Size = new System.Drawing.Size(910, 410);
		this.rootGroup.TextVisible = false;
		// 
		// settingsLayoutItem
		// 
		this.settingsLayoutItem.Control = this.scrollHost;
		this.settingsLayoutItem.CustomizationFormText = "control";
		this.settingsLayoutItem.Location = new System.Drawing.Point(236, 156);
		this.settingsLayoutItem.Name = "control";
		this.settingsLayoutItem.Size = new System.Drawing.Size(674, 254);
		this.settingsLayoutItem.TextSize = new System.Drawing.Size(0, 0);
		this.settingsLayoutItem.TextVisible = false;
		// 
		// comboLayoutItem
		// 
		this.comboLayoutItem.Control = this.bottomPanel;
		this.comboLayoutItem.CustomizationFormText = "layoutControlItem2";
		this.comboLayoutItem.Location = new System.Drawing.Point(236, 0);
		this.comboLayoutItem.MinSize = new System.Drawing.Size(104, 24);
		this.comboLayoutItem.Name = "layoutControlItem2";
		this.comboLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
		this.comboLayoutItem.Size = new System.Drawing.Size(674, 111);
		this.comboLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
		this.comboLayoutItem.TextSize = new System.Drawing.Size(0, 0);
		this.comboLayoutItem.TextVisible = false;
		this.comboLayoutItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
		// 
		// paramItem
		// 
		this.paramItem.Control = this.topPanel;
		this.paramItem.CustomizationFormText = "layoutControlItem3";
		this.paramItem.Location = new System.Drawing.Point(0, 0);
		this.paramItem.Name = "layoutControlItem3";
		this.paramItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
		this.paramItem.Size = new System.Drawing.Size(231, 410);
		this.paramItem.TextSize = new System.Drawing.Size(0, 0);
		this.paramItem.TextVisible = false;
		// 
		// splitter
		// 
		this.splitter.AllowHotTrack = true;
		this.splitter.CustomizationFormText = "emptySpaceItem1";
		this.splitter.Location = new System.Drawing.Point(231, 0);
		this.splitter.Name = "emptySpaceItem1";
		this.splitter.Size = new System.Drawing.Size(5, 410);
		// 
		// colorItem
		// 
		this.colorItem.Control = this.editPanel;
		this.colorItem.CustomizationFormText = "layoutControlItem4";
		this.colorItem.Location = new System.Drawing.Point(236, 111);
		this.colorItem.MaxSize = new System.Drawing.Size(0, 45);
		this.colorItem.MinSize = new System.Drawing.Size(110, 45);
		this.colorItem.Name = "layoutControlItem4";
		this.colorItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
		this.colorItem.Size = new System.Drawing.Size(674, 45);
		this.colorItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
		this.colorItem.TextSize = new System.Drawing.Size(0, 0);
		this.colorItem.TextVisible = false;
		// 
		// validator
		// 
		this.validator.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
		// 
		// buttonRepository
		// 
		this.buttonRepository.AutoHeight = false;
		this.buttonRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.SpinDown),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.SpinUp),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
		this.buttonRepository.Name = "valRepositoryItemComboBoxEdit";
		this.buttonRepository.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
		// 
		// bars
		// 
		this.bars.DockControls.Add(this.topDock);
		this.bars.DockControls.Add(this.bottomDock);
		this.bars.DockControls.Add(this.leftDock);
		this.bars.DockControls.Add(this.rightDock);
		this.bars.Form = this;
		this.bars.Images = this.icons;
		this.bars.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.CopyItem2,
			this.PasteItem,
			this.AddItem,
			this.EditItem,
			this.DeleteItem,
			this.MoveItem,
			this.ImportItem,
			this.PasteMenuItem});
		this.bars.MaxItemId = 8;
		// 
		// topDock
		// 
		this.topDock.CausesValidation = false;
		this.topDock.Dock = System.Windows.Forms.DockStyle.Top;
		this.topDock.Location = new System.Drawing.Point(0, 0);
		this.topDock.Manager = this.bars;
		this.topDock.Size = new System.Drawing.Size(910, 0);
		// 
		// bottomDock
		// 
		this.bottomDock.CausesValidation = false;
		this.bottomDock.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.bottomDock.Location = new System.Drawing.Point(0, 410);
		this.bottomDock.Manager = this.bars;
		this.bottomDock.Size = new System.Drawing.Size(910, 0);
		// 
		// leftDock
		// 
		this.leftDock.CausesValidation = false;
		this.leftDock.Dock = System.Windows.Forms.DockStyle.Left;
		this.leftDock.Location = new System.Drawing.Point(0, 0);
		this.leftDock.Manager = this.bars;
		this.leftDock.Size = new System.Drawing.Size(0, 410);
		// 
		// rightDock
		// 
		this.rightDock.CausesValidation = false;
		this.rightDock.Dock = System.Windows.Forms.DockStyle.Right;
		this.rightDock.Location = new System.Drawing.Point(910, 0);
		this.rightDock.Manager = this.bars;
		this.rightDock.Size = new System.Drawing.Size(0, 410);
		// 
		// icons
		// 
		this.icons.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("icons.ImageStream")));
		this.icons.InsertGalleryImage("copy_16x16.png", "images/edit/copy_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/copy_16x16.png"), 0);
		this.icons.Images.SetKeyName(0, "copy_16x16.png");
		this.icons.InsertGalleryImage("paste_16x16.png", "images/edit/paste_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/paste_16x16.png"), 1);
		this.icons.Images.SetKeyName(1, "paste_16x16.png");
		this.icons.InsertGalleryImage("add_16x16.png", "images/actions/add_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/add_16x16.png"), 2);
		this.icons.Images.SetKeyName(2, "add_16x16.png");
		// 
		// CopyItem2
		// 
		this.CopyItem2.Caption = "Copy";
		this.CopyItem2.Id = 0;
		this.CopyItem2.ImageOptions.ImageIndex = 0;
		this.CopyItem2.Name = "CopyItem2";
		this.CopyItem2.ShortcutKeyDisplayString = "Ctrl+C";
		this.CopyItem2.ItemClick += this.CopySelected;
		// 
		// PasteItem
		// 
		this.PasteItem.Caption = "Paste";
		this.PasteItem.Id = 1;
		this.PasteItem.ImageOptions.ImageIndex = 1;
		this.PasteItem.Name = "PasteItem";
		this.PasteItem.ShortcutKeyDisplayString = "Ctrl+V";
		this.PasteItem.ItemClick += this.PasteInsert;
		// 
		// AddItem
		// 
		this.AddItem.Caption = "New";
		this.AddItem.Id = 2;
		this.AddItem.ImageOptions.ImageIndex = 2;
		this.AddItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.EditItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.DeleteItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.MoveItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.ImportItem)});
		this.AddItem.Name = "barSubItem3";
		// 
		// EditItem
		// 
		this.EditItem.Caption = "Gain";
		this.EditItem.Id = 3;
		this.EditItem.Name = "barButtonItem1";
        this.EditItem.ItemClick += this.OnAddParamType3Click;
		// 
		// DeleteItem
		// 
		this.DeleteItem.Caption = "Filter";
		this.DeleteItem.Id = 4;
		this.DeleteItem.Name = "barButtonItem2";
        this.DeleteItem.ItemClick += this.OnAddParamType5Click;
		// 
		// MoveItem
		// 
		this.MoveItem.Caption = "Unit";
		this.MoveItem.Id = 5;
		this.MoveItem.Name = "barButtonItem3";
        this.MoveItem.ItemClick += this.OnAddParamType9Click;
		// 
		// ImportItem
		// 
		this.ImportItem.Caption = "Group";
		this.ImportItem.Id = 6;
		this.ImportItem.Name = "barButtonItem4";
        this.ImportItem.ItemClick += this.OnAddParamType11Click;
		// 
		// PasteMenuItem
		// 
		this.PasteMenuItem.Caption = "Paste with replace";
		this.PasteMenuItem.Id = 7;
		this.PasteMenuItem.ImageOptions.ImageIndex = 1;
		this.PasteMenuItem.Name = "PasteMenuItem";
		this.PasteMenuItem.ShortcutKeyDisplayString = "Ctrl+Shift+V";
		this.PasteMenuItem.ItemClick += this.PasteReplace;
		// 
		// ContextMenu
		// 
		this.ContextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.CopyItem2),
			new DevExpress.XtraBars.LinkPersistInfo(this.PasteItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.PasteMenuItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.AddItem)});
		this.ContextMenu.Manager = this.bars;
		this.ContextMenu.Name = "ContextMenu";
		// 
		// DesignerPanel
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.layoutControl);
		this.Controls.Add(this.leftDock);
		this.Controls.Add(this.rightDock);
		this.Controls.Add(this.bottomDock);
		this.Controls.Add(this.topDock);
		this.Name = "DesignerPanel";
		this.Size = new System.Drawing.Size(910, 410);
		this.Text = "DesignerPanel";
        this.SetControlSettings += this.OnSettingsSaving;
        this.GetControlSettings += this.OnSettingsLoaded;
        this.OnControlDeactivate += this.OnFocusedNodeChanged;
        this.Load += this.ResizeComboLayoutItem;
        this.VisibleChanged += this.OnDesignerParamsRefreshed;
        ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
        this.layoutControl.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.editPanel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
        this.bottomPanel.ResumeLayout(false);
        this.bottomPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.thicknessEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.formulaEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.expressionEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.additionalTypesEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.descriptionEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.nameEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
        this.topPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.paramTree)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.buttonEditRepository)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.expressionRepository)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.settingsLayoutItem)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboLayoutItem)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.paramItem)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.splitter)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.colorItem)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.validator)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.buttonRepository)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bars)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.icons)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.ContextMenu)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    }
}
