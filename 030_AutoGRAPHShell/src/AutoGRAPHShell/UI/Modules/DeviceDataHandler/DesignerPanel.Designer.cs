namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    partial class DesignerPanel
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesignerPanel));
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.editPanel = new DevExpress.XtraEditors.PanelControl();
            this.toolbarPanel = new DevExpress.XtraEditors.PanelControl();
            this.valueLabel = new DevExpress.XtraEditors.LabelControl();
            this.thicknessEdit = new DevExpress.XtraEditors.SpinEdit();
            this.expressionEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.unitLabel = new DevExpress.XtraEditors.LabelControl();
            this.hintLabel = new DevExpress.XtraEditors.LabelControl();
            this.formulaEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.colorLabel = new DevExpress.XtraEditors.LabelControl();
            this.colorEdit = new DevExpress.XtraEditors.ColorEdit();
            this.groupLabel = new DevExpress.XtraEditors.LabelControl();
            this.additionalTypesEdit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.descriptionEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.nameEdit = new DevExpress.XtraEditors.TextEdit();
            this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.nameLabel = new DevExpress.XtraEditors.LabelControl();
            this.scrollArea = new DevExpress.XtraEditors.XtraScrollableControl();
            this.mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.paramTree = new DevExpress.XtraTreeList.TreeList();
            this.expressionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.valueColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.typeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.guidColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.extraColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.buttonEditRepo = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.browseRepo = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.treeItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.checkedItemLayout = new DevExpress.XtraLayout.LayoutControlItem();
            this.thirdItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitter = new DevExpress.XtraLayout.SplitterItem();
            this.colorItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.clearRepo = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.topDock = new DevExpress.XtraBars.BarDockControl();
            this.bottomDock = new DevExpress.XtraBars.BarDockControl();
            this.leftDock = new DevExpress.XtraBars.BarDockControl();
            this.rightDock = new DevExpress.XtraBars.BarDockControl();
            this.icons = new DevExpress.Utils.ImageCollection(this.components);
            this.addButton = new DevExpress.XtraBars.BarButtonItem();
            this.removeButton = new DevExpress.XtraBars.BarButtonItem();
            this.menuItem = new DevExpress.XtraBars.BarSubItem();
            this.moveUpItem = new DevExpress.XtraBars.BarButtonItem();
            this.moveDownItem = new DevExpress.XtraBars.BarButtonItem();
            this.copyItem = new DevExpress.XtraBars.BarButtonItem();
            this.pasteItem = new DevExpress.XtraBars.BarButtonItem();
            this.deleteButton = new DevExpress.XtraBars.BarButtonItem();
            this.contextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).BeginInit();
            this.toolbarPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thicknessEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expressionEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.formulaEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.additionalTypesEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paramTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditRepo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.browseRepo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedItemLayout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thirdItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clearRepo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.icons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.editPanel);
            this.layoutControl.Controls.Add(this.toolbarPanel);
            this.layoutControl.Controls.Add(this.scrollArea);
            this.layoutControl.Controls.Add(this.mainPanel);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "splitContainerLeft";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1033, 179, 250, 350);
            this.layoutControl.Root = this.rootGroup;
            this.layoutControl.Size = new System.Drawing.Size(910, 410);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "splitContainerLeft";
            // 
            // editPanel
            // 
            this.editPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.editPanel.Location = new System.Drawing.Point(236, 111);
            this.editPanel.Name = "TemplatePanel";
            this.editPanel.Size = new System.Drawing.Size(674, 45);
            this.editPanel.TabIndex = 0;
            this.editPanel.Visible = false;
            // 
            // toolbarPanel
            // 
            this.toolbarPanel.Controls.Add(this.valueLabel);
            this.toolbarPanel.Controls.Add(this.thicknessEdit);
            this.toolbarPanel.Controls.Add(this.expressionEdit);
            this.toolbarPanel.Controls.Add(this.unitLabel);
            this.toolbarPanel.Controls.Add(this.hintLabel);
            this.toolbarPanel.Controls.Add(this.formulaEdit);
            this.toolbarPanel.Controls.Add(this.colorLabel);
            this.toolbarPanel.Controls.Add(this.colorEdit);
            this.toolbarPanel.Controls.Add(this.groupLabel);
            this.toolbarPanel.Controls.Add(this.additionalTypesEdit);
            this.toolbarPanel.Controls.Add(this.descriptionEdit);
            this.toolbarPanel.Controls.Add(this.nameEdit);
            this.toolbarPanel.Controls.Add(this.descriptionLabel);
            this.toolbarPanel.Controls.Add(this.nameLabel);
            this.toolbarPanel.Location = new System.Drawing.Point(236, 0);
            this.toolbarPanel.Name = "splitContainerBottom";
            this.toolbarPanel.Size = new System.Drawing.Size(674, 111);
            this.toolbarPanel.TabIndex = 0;
            // 
            // valueLabel
            // 
            this.valueLabel.Location = new System.Drawing.Point(441, 62);
            this.valueLabel.Name = "CSVFormat";
            this.valueLabel.Size = new System.Drawing.Size(28, 13);
            this.valueLabel.TabIndex = 37;
            this.valueLabel.Text = "File Format";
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
            this.thicknessEdit.Name = "CSVHeaderMaxRow";
            this.thicknessEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.thicknessEdit.Properties.IsFloatValue = false;
            this.thicknessEdit.Properties.Mask.EditMask = "([0-9]|10)";
            this.thicknessEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.thicknessEdit.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.thicknessEdit.Size = new System.Drawing.Size(43, 20);
            this.thicknessEdit.TabIndex = 36;
            this.thicknessEdit.EditValueChanged += new System.EventHandler(this.OnThicknessChanged);
            // 
            // expressionEdit
            // 
            this.expressionEdit.Location = new System.Drawing.Point(285, 59);
            this.expressionEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.expressionEdit.Name = "HeaderDate";
            this.expressionEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.expressionEdit.Size = new System.Drawing.Size(153, 20);
            this.expressionEdit.TabIndex = 35;
            this.expressionEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.EditOrdinateCaption);
            this.expressionEdit.EditValueChanged += new System.EventHandler(this.OnOrdinateCaptionChanged);
            // 
            // unitLabel
            // 
            this.unitLabel.Location = new System.Drawing.Point(232, 62);
            this.unitLabel.Name = "labelControl4";
            this.unitLabel.Size = new System.Drawing.Size(46, 13);
            this.unitLabel.TabIndex = 34;
            this.unitLabel.Text = "Date Row";
            // 
            // hintLabel
            // 
            this.hintLabel.Location = new System.Drawing.Point(551, 62);
            this.hintLabel.Name = "labelControl5";
            this.hintLabel.Size = new System.Drawing.Size(28, 13);
            this.hintLabel.TabIndex = 33;
            this.hintLabel.Text = "Mask";
            // 
            // formulaEdit
            // 
            this.formulaEdit.Location = new System.Drawing.Point(599, 59);
            this.formulaEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.formulaEdit.Name = "CSVFormatMask";
            this.formulaEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.formulaEdit.Size = new System.Drawing.Size(67, 20);
            this.formulaEdit.TabIndex = 32;
            this.formulaEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.EditUnitsCaption);
            this.formulaEdit.EditValueChanged += new System.EventHandler(this.OnUnitsCaptionChanged);
            // 
            // colorLabel
            // 
            this.colorLabel.Location = new System.Drawing.Point(12, 62);
            this.colorLabel.Name = "labelControl6";
            this.colorLabel.Size = new System.Drawing.Size(63, 13);
            this.colorLabel.TabIndex = 31;
            this.colorLabel.Text = "Highlight Color";
            // 
            // colorEdit
            // 
            this.colorEdit.EditValue = System.Drawing.Color.Empty;
            this.colorEdit.Location = new System.Drawing.Point(103, 59);
            this.colorEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.colorEdit.Name = "CSVFormatColor";
            this.colorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEdit.Properties.StoreColorAsInteger = true;
            this.colorEdit.Size = new System.Drawing.Size(122, 20);
            this.colorEdit.TabIndex = 30;
            this.colorEdit.Properties.ShowSystemColors = false;
            // 
            // groupLabel
            // 
            this.groupLabel.Location = new System.Drawing.Point(12, 89);
            this.groupLabel.Name = "labelControl3";
            this.groupLabel.Size = new System.Drawing.Size(65, 13);
            this.groupLabel.TabIndex = 16;
            this.groupLabel.Text = "File Loaders";
            // 
            // additionalTypesEdit
            // 
            this.additionalTypesEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.additionalTypesEdit.Location = new System.Drawing.Point(103, 86);
            this.additionalTypesEdit.Name = "DataLoaders";
            this.additionalTypesEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.additionalTypesEdit.Properties.DisplayMember = "Name";
            this.additionalTypesEdit.Properties.ValueMember = "ID";
            this.additionalTypesEdit.Size = new System.Drawing.Size(563, 20);
            this.additionalTypesEdit.TabIndex = 15;
            this.additionalTypesEdit.EditValueChanged += new System.EventHandler(this.OnAdditionalTypesChanged);
            // 
            // descriptionEdit
            // 
            this.descriptionEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionEdit.Location = new System.Drawing.Point(103, 8);
            this.descriptionEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.descriptionEdit.Name = "Name";
            this.descriptionEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.descriptionEdit.Size = new System.Drawing.Size(563, 20);
            this.descriptionEdit.TabIndex = 14;
            this.descriptionEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.EditParamDescription);
            this.descriptionEdit.EditValueChanged += new System.EventHandler(this.OnParamDescriptionChanged);
            // 
            // nameEdit
            // 
            this.nameEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameEdit.Location = new System.Drawing.Point(103, 34);
            this.nameEdit.Name = "Description";
            this.nameEdit.Size = new System.Drawing.Size(563, 20);
            this.nameEdit.TabIndex = 4;
            this.nameEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.ValidateNewValue);
            this.nameEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FilterNameKeyPress);
            this.nameEdit.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateNameEdit);
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Location = new System.Drawing.Point(12, 37);
            this.descriptionLabel.Name = "labelControl1";
            this.descriptionLabel.Size = new System.Drawing.Size(31, 13);
            this.descriptionLabel.TabIndex = 3;
            this.descriptionLabel.Text = "Description";
            // 
            // nameLabel
            // 
            this.nameLabel.Location = new System.Drawing.Point(12, 11);
            this.nameLabel.Name = "labelControl10";
            this.nameLabel.Size = new System.Drawing.Size(57, 13);
            this.nameLabel.TabIndex = 2;
            this.nameLabel.Text = "Loader Name";
            // 
            // scrollArea
            // 
            this.scrollArea.Location = new System.Drawing.Point(238, 158);
            this.scrollArea.Name = "xtraScrollableControl1";
            this.scrollArea.Size = new System.Drawing.Size(670, 250);
            this.scrollArea.TabIndex = 0;
            // 
            // mainPanel
            // 
            this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainPanel.Controls.Add(this.paramTree);
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.mainPanel.Name = "xtraScrollableControl2";
            this.mainPanel.Size = new System.Drawing.Size(231, 410);
            this.mainPanel.TabIndex = 4;
            // 
            // paramTree
            // 
            this.paramTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.expressionColumn,
            this.valueColumn,
            this.typeColumn,
            this.guidColumn,
            this.extraColumn});
            this.paramTree.Cursor = System.Windows.Forms.Cursors.Default;
            this.paramTree.DataSource = null;
            this.paramTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paramTree.KeyFieldName = "Entry";
            this.paramTree.Location = new System.Drawing.Point(0, 0);
            this.paramTree.Margin = new System.Windows.Forms.Padding(0);
            this.paramTree.Name = "treelist";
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
            this.paramTree.ParentFieldName = "ParentNode";
            this.paramTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.buttonEditRepo,
            this.browseRepo});
            this.paramTree.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
            this.paramTree.Size = new System.Drawing.Size(231, 410);
            this.paramTree.TabIndex = 1;
            this.paramTree.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.OnGetCustomNodeCellEdit);
            this.paramTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.ParamTreeFocusedNodeChanged);
            this.paramTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.CustomDrawNodeCell);
            this.paramTree.NodesReloaded += new System.EventHandler(this.RestoreTreeState);
            this.paramTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ParamTreeKeyDown);
            this.paramTree.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ParamTreeMouseClick);
            // 
            // expressionColumn
            // 
            this.expressionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.expressionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.expressionColumn.Caption = "Template";
            this.expressionColumn.FieldName = "Entry";
            this.expressionColumn.Name = "treeListColumn1";
            this.expressionColumn.OptionsColumn.AllowMove = false;
            this.expressionColumn.OptionsColumn.AllowSort = false;
            this.expressionColumn.OptionsColumn.ReadOnly = true;
            this.expressionColumn.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
            this.expressionColumn.Visible = true;
            this.expressionColumn.VisibleIndex = 0;
            this.expressionColumn.Width = 149;
            // 
            // valueColumn
            // 
            this.valueColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.valueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.valueColumn.Caption = "Description";
            this.valueColumn.FieldName = "Description";
            this.valueColumn.Name = "treeListColumn2";
            this.valueColumn.OptionsColumn.AllowEdit = false;
            this.valueColumn.OptionsColumn.AllowFocus = false;
            this.valueColumn.OptionsColumn.AllowMove = false;
            this.valueColumn.OptionsColumn.AllowSort = false;
            this.valueColumn.OptionsColumn.ReadOnly = true;
            this.valueColumn.Visible = true;
            this.valueColumn.VisibleIndex = 1;
            this.valueColumn.Width = 80;
            // 
            // typeColumn
            // 
            this.typeColumn.FieldName = "NameField";
            this.typeColumn.Name = "treeListColumn3";
            // 
            // guidColumn
            // 
            this.guidColumn.FieldName = "Entry";
            this.guidColumn.Name = "treeListColumn4";
            // 
            // extraColumn
            // 
            this.extraColumn.FieldName = "Entry";
            this.extraColumn.Name = "treeListColumn5";
            // 
            // buttonEditRepo
            // 
            this.buttonEditRepo.AutoHeight = false;
            this.buttonEditRepo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.buttonEditRepo.Name = "btnSearch";
            this.buttonEditRepo.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnButtonPressed);
            this.buttonEditRepo.DoubleClick += new System.EventHandler(this.ToggleExpandOnClick);
            this.buttonEditRepo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ExpandCollapseOnKey);
            // 
            // browseRepo
            // 
            this.browseRepo.AutoHeight = false;
            this.browseRepo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Minus),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)});
            this.browseRepo.Name = "btnPathSearch";
            this.browseRepo.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnButtonPressed);
            // 
            // rootGroup
            // 
            this.rootGroup.CustomizationFormText = "Root";
            this.rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootGroup.GroupBordersVisible = false;
            this.rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.treeItem,
            this.checkedItemLayout,
            this.thirdItem,
            this.splitter,
            this.colorItem});
            this.rootGroup.Name = "Root";
            this.rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.rootGroup.Size = new System.Drawing.Size(910, 410);
            this.rootGroup.TextVisible = false;
            // 
            // treeItem
            // 
            this.treeItem.Control = this.scrollArea;
            this.treeItem.CustomizationFormText = "splitContainerBottomRoot";
            this.treeItem.Location = new System.Drawing.Point(236, 156);
            this.treeItem.Name = "splitContainerBottomRoot";
            this.treeItem.Size = new System.Drawing.Size(674, 254);
            this.treeItem.TextSize = new System.Drawing.Size(0, 0);
            this.treeItem.TextVisible = false;
            // 
            // checkedItemLayout
            // 
            this.checkedItemLayout.Control = this.toolbarPanel;
            this.checkedItemLayout.CustomizationFormText = "TemplatePanelRoot";
            this.checkedItemLayout.Location = new System.Drawing.Point(236, 0);
            this.checkedItemLayout.MinSize = new System.Drawing.Size(104, 24);
            this.checkedItemLayout.Name = "TemplatePanelRoot";
            this.checkedItemLayout.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.checkedItemLayout.Size = new System.Drawing.Size(674, 111);
            this.checkedItemLayout.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.checkedItemLayout.TextSize = new System.Drawing.Size(0, 0);
            this.checkedItemLayout.TextVisible = false;
            this.checkedItemLayout.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // thirdItem
            // 
            this.thirdItem.Control = this.mainPanel;
            this.thirdItem.CustomizationFormText = "layoutControlItem1";
            this.thirdItem.Location = new System.Drawing.Point(0, 0);
            this.thirdItem.Name = "layoutControlItem1";
            this.thirdItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.thirdItem.Size = new System.Drawing.Size(231, 410);
            this.thirdItem.TextSize = new System.Drawing.Size(0, 0);
            this.thirdItem.TextVisible = false;
            // 
            // splitter
            // 
            this.splitter.AllowHotTrack = true;
            this.splitter.CustomizationFormText = "splitterItem1";
            this.splitter.Location = new System.Drawing.Point(231, 0);
            this.splitter.Name = "splitterItem1";
            this.splitter.Size = new System.Drawing.Size(5, 410);
            // 
            // colorItem
            // 
            this.colorItem.Control = this.editPanel;
            this.colorItem.CustomizationFormText = "TemplatePanelRoot1";
            this.colorItem.Location = new System.Drawing.Point(236, 111);
            this.colorItem.MaxSize = new System.Drawing.Size(0, 45);
            this.colorItem.MinSize = new System.Drawing.Size(110, 45);
            this.colorItem.Name = "TemplatePanelRoot1";
            this.colorItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.colorItem.Size = new System.Drawing.Size(674, 45);
            this.colorItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.colorItem.TextSize = new System.Drawing.Size(0, 0);
            this.colorItem.TextVisible = false;
            // 
            // validationProvider
            // 
            this.validationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Manual;
            // 
            // clearRepo
            // 
            this.clearRepo.AutoHeight = false;
            this.clearRepo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Minus),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.clearRepo.Name = "btnFilenameMask";
            this.clearRepo.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.topDock);
            this.barManager.DockControls.Add(this.bottomDock);
            this.barManager.DockControls.Add(this.leftDock);
            this.barManager.DockControls.Add(this.rightDock);
            this.barManager.Form = this;
            this.barManager.Images = this.icons;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.addButton,
            this.removeButton,
            this.menuItem,
            this.moveUpItem,
            this.moveDownItem,
            this.copyItem,
            this.pasteItem,
            this.deleteButton});
            this.barManager.MaxItemId = 8;
            // 
            // topDock
            // 
            this.topDock.CausesValidation = false;
            this.topDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.topDock.Location = new System.Drawing.Point(0, 0);
            this.topDock.Manager = this.barManager;
            this.topDock.Size = new System.Drawing.Size(910, 0);
            // 
            // bottomDock
            // 
            this.bottomDock.CausesValidation = false;
            this.bottomDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomDock.Location = new System.Drawing.Point(0, 410);
            this.bottomDock.Manager = this.barManager;
            this.bottomDock.Size = new System.Drawing.Size(910, 0);
            // 
            // leftDock
            // 
            this.leftDock.CausesValidation = false;
            this.leftDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftDock.Location = new System.Drawing.Point(0, 0);
            this.leftDock.Manager = this.barManager;
            this.leftDock.Size = new System.Drawing.Size(0, 410);
            // 
            // rightDock
            // 
            this.rightDock.CausesValidation = false;
            this.rightDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightDock.Location = new System.Drawing.Point(910, 0);
            this.rightDock.Manager = this.barManager;
            this.rightDock.Size = new System.Drawing.Size(0, 410);
            // 
            // icons
            // 
            this.icons.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.icons.InsertGalleryImage("filenew2_16x16.png", "images/actions/filenew2_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/filenew2_16x16.png"), 0);
            this.icons.Images.SetKeyName(0, "filenew2_16x16.png");
            this.icons.InsertGalleryImage("cancel_16x16.png", "images/actions/cancel_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/cancel_16x16.png"), 1);
            this.icons.Images.SetKeyName(1, "cancel_16x16.png");
            this.icons.InsertGalleryImage("colorswitchsettings_16x16.png", "images/settings/colorswitchsettings_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/settings/colorswitchsettings_16x16.png"), 2);
            this.icons.Images.SetKeyName(2, "colorswitchsettings_16x16.png");
            // 
            // addButton
            // 
            this.addButton.Caption = "new";
            this.addButton.Id = 0;
            this.addButton.ImageOptions.ImageIndex = 0;
            this.addButton.Name = "imgNew";
            this.addButton.ShortcutKeyDisplayString = "Ctrl+N";
            this.addButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCopyClick);
            // 
            // removeButton
            // 
            this.removeButton.Caption = "delete";
            this.removeButton.Id = 1;
            this.removeButton.ImageOptions.ImageIndex = 1;
            this.removeButton.Name = "btnDelete";
            this.removeButton.ShortcutKeyDisplayString = "Del";
            this.removeButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPasteClick);
            // 
            // menuItem
            // 
            this.menuItem.Caption = "Version Info";
            this.menuItem.Id = 2;
            this.menuItem.ImageOptions.ImageIndex = 2;
            this.menuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.moveUpItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.moveDownItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.copyItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.pasteItem)});
            this.menuItem.Name = "barLinkContainerItemOperations";
            // 
            // moveUpItem
            // 
            this.moveUpItem.Caption = "Move Up";
            this.moveUpItem.Id = 3;
            this.moveUpItem.Name = "barButtonItem1";
            this.moveUpItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AddParamType3Click);
            // 
            // moveDownItem
            // 
            this.moveDownItem.Caption = "Move Down";
            this.moveDownItem.Id = 4;
            this.moveDownItem.Name = "barButtonItem2";
            this.moveDownItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AddParamType5Click);
            // 
            // copyItem
            // 
            this.copyItem.Caption = "Remove";
            this.copyItem.Id = 5;
            this.copyItem.Name = "barButtonItem3";
            this.copyItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AddParamType9Click);
            // 
            // pasteItem
            // 
            this.pasteItem.Caption = "Add";
            this.pasteItem.Id = 6;
            this.pasteItem.Name = "barButtonItem4";
            this.pasteItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AddParamType11Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Caption = "Duplicate Item";
            this.deleteButton.Id = 7;
            this.deleteButton.ImageOptions.ImageIndex = 1;
            this.deleteButton.Name = "barButtonItem5";
            this.deleteButton.ShortcutKeyDisplayString = "Ctrl+D";
            this.deleteButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPasteWithSettingsClick);
            // 
            // contextMenu
            // 
            this.contextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.addButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.removeButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.deleteButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.menuItem)});
            this.contextMenu.Manager = this.barManager;
            this.contextMenu.Name = "popupMenu1";
            // 
            // DesignerPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.leftDock);
            this.Controls.Add(this.rightDock);
            this.Controls.Add(this.bottomDock);
            this.Controls.Add(this.topDock);
            this.Name = "ClassicDesignerPanel";
            this.Size = new System.Drawing.Size(910, 410);
            this.Text = "DesignerPanel";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.SaveSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.LoadSettingsObject);
            this.OnControlDeactivate += new AGInterfaces.UI.OnControlDeactivateEventHandler(this.OnFocusedNodeChanged);
            this.Load += new System.EventHandler(this.SyncLayoutItemSize);
            this.VisibleChanged += new System.EventHandler(this.OnSynchronizerChanged);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolbarPanel)).EndInit();
            this.toolbarPanel.ResumeLayout(false);
            this.toolbarPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thicknessEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expressionEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.formulaEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.additionalTypesEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.paramTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditRepo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.browseRepo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedItemLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thirdItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clearRepo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.icons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
