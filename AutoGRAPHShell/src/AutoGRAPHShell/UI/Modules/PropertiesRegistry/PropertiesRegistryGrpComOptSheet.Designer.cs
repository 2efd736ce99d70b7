namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    partial class PropertiesRegistryGrpComOptSheet
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.BindingSource bindingSource;

        private DevExpress.XtraBars.BarManager barManager1;

        private DevExpress.XtraBars.BarDockControl barDockControlTop;

        private DevExpress.XtraBars.BarDockControl barDockControlBottom;

        private DevExpress.XtraBars.BarDockControl barDockControlLeft;

        private DevExpress.XtraBars.BarDockControl barDockControlRight;

        private System.Windows.Forms.OpenFileDialog openFileDialog;

        private DevExpress.XtraTreeList.TreeList treeListJointProperties;
        private DevExpress.XtraTreeList.Columns.TreeListColumn jointProperiesNameColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn jointPropertyType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn jointProperiesValueColumn;

        private RepositoryItemButtonEdit buttonEditPropertyName;

        private RepositoryItemMemoExEdit repositoryItemMemo;

        private DevExpress.XtraTreeList.Columns.TreeListColumn jointPropertyComment;
        private DevExpress.Utils.ImageCollection imageCollection;

        private LayoutControl layoutControlMain;
        private DevExpress.XtraEditors.DropDownButton dropDownButtonCopyPaste;
        private DevExpress.XtraEditors.SimpleButton simpleButtonGroupEditing;

        private LayoutControlGroup layoutControlMainRoot;
        private DevExpress.Utils.ToolTipController toolTipController;
        private GroupControl groupControlJointProperties;
        private PanelControl panelControlButtonContainer;
        private GroupControl groupControlInheritedProperties;
        private DevExpress.XtraTreeList.TreeList treeListInheritedProperties;
        private DevExpress.XtraTreeList.Columns.TreeListColumn inheritedPropertiesColumnType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn inheritedPropertiesColumnValue;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private LayoutControlItem layoutControlItemInheritedPropertiesGroup;
        
        private SplitterItem layoutControlItemSplitter;
        private DevExpress.XtraTreeList.Columns.TreeListColumn inheritedPropertiesColumnName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn inheritedPropertiesColumnElement;

        private DevExpress.XtraBars.PopupMenu procedurePropertiesContextMenu;
        private DevExpress.XtraBars.BarButtonItem barButtonItemOverridePropertyByInternal;
        private LayoutControlItem layoutControlItemJointPropertiesGroup;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoGRAPHShell.UI.Modules.PropertiesRegistry.PropertiesRegistryGrpComOptSheet));
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItemOverridePropertyByInternal = new DevExpress.XtraBars.BarButtonItem();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.treeListJointProperties = new DevExpress.XtraTreeList.TreeList();
            this.jointProperiesNameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.buttonEditPropertyName = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.jointPropertyType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.jointProperiesValueColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.jointPropertyComment = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemMemo = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.groupControlJointProperties = new DevExpress.XtraEditors.GroupControl();
            this.panelControlButtonContainer = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonGroupEditing = new DevExpress.XtraEditors.SimpleButton();
            this.dropDownButtonCopyPaste = new DevExpress.XtraEditors.DropDownButton();
            this.groupControlInheritedProperties = new DevExpress.XtraEditors.GroupControl();
            this.treeListInheritedProperties = new DevExpress.XtraTreeList.TreeList();
            this.inheritedPropertiesColumnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.inheritedPropertiesColumnType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.inheritedPropertiesColumnValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.inheritedPropertiesColumnElement = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.layoutControlMainRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemInheritedPropertiesGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemJointPropertiesGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSplitter = new DevExpress.XtraLayout.SplitterItem();
            this.procedurePropertiesContextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListJointProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditPropertyName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlJointProperties)).BeginInit();
            this.groupControlJointProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtonContainer)).BeginInit();
            this.panelControlButtonContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlInheritedProperties)).BeginInit();
            this.groupControlInheritedProperties.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListInheritedProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMainRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemInheritedPropertiesGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemJointPropertiesGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.procedurePropertiesContextMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemOverridePropertyByInternal});
            this.barManager1.MaxItemId = 7;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(654, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 470);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(654, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 470);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(654, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 470);
            // 
            // barButtonItemOverridePropertyByInternal
            // 
            this.barButtonItemOverridePropertyByInternal.Caption = "Override by internal property";
            this.barButtonItemOverridePropertyByInternal.Id = 6;
            this.barButtonItemOverridePropertyByInternal.Name = "barButtonItemOverridePropertyByInternal";
            this.barButtonItemOverridePropertyByInternal.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemOverridePropertyByInternal_ItemClick);
            // 
            // treeListJointProperties
            // 
            this.treeListJointProperties.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.treeListJointProperties.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListJointProperties.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.jointProperiesNameColumn,
            this.jointPropertyType,
            this.jointProperiesValueColumn,
            this.jointPropertyComment});
            this.treeListJointProperties.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeListJointProperties.DataSource = null;
            this.treeListJointProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListJointProperties.Location = new System.Drawing.Point(2, 20);
            this.treeListJointProperties.Name = "treeListJointProperties";
            this.treeListJointProperties.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.treeListJointProperties.OptionsCustomization.AllowColumnMoving = false;
            this.treeListJointProperties.OptionsCustomization.AllowQuickHideColumns = false;
            this.treeListJointProperties.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
            this.treeListJointProperties.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Standard;
            this.treeListJointProperties.OptionsMenu.EnableColumnMenu = false;
            this.treeListJointProperties.OptionsMenu.EnableFooterMenu = false;
            this.treeListJointProperties.OptionsMenu.ShowAutoFilterRowItem = false;
            this.treeListJointProperties.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListJointProperties.OptionsSelection.MultiSelect = true;
            this.treeListJointProperties.OptionsSelection.SelectNodesOnRightClick = true;
            this.treeListJointProperties.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.treeListJointProperties.OptionsView.ShowHorzLines = false;
            this.treeListJointProperties.OptionsView.ShowIndicator = false;
            this.treeListJointProperties.OptionsView.ShowVertLines = false;
            this.treeListJointProperties.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.buttonEditPropertyName,
            this.repositoryItemMemo});
            this.treeListJointProperties.SelectImageList = this.imageCollection;
            this.treeListJointProperties.Size = new System.Drawing.Size(646, 177);
            this.treeListJointProperties.TabIndex = 5;
            this.treeListJointProperties.ToolTipController = this.toolTipController;
            this.treeListJointProperties.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.treeListProperties_CompareNodeValues);
            this.treeListJointProperties.GetSelectImage += new DevExpress.XtraTreeList.GetSelectImageEventHandler(this.treeListProperties_GetSelectImage);
            this.treeListJointProperties.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.treeListProperties_CustomNodeCellEdit);
            this.treeListJointProperties.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.treeListProperties_ValidatingEditor);
            this.treeListJointProperties.ShownEditor += new System.EventHandler(this.treeListProperties_ShownEditor);
            this.treeListJointProperties.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.treeListJointProperties_CellValueChanged);
            this.treeListJointProperties.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.treeListProperties_ShowingEditor);
            // 
            // jointProperiesNameColumn
            // 
            this.jointProperiesNameColumn.Caption = "Name";
            this.jointProperiesNameColumn.ColumnEdit = this.buttonEditPropertyName;
            this.jointProperiesNameColumn.FieldName = "name";
            this.jointProperiesNameColumn.MinWidth = 34;
            this.jointProperiesNameColumn.Name = "jointProperiesNameColumn";
            this.jointProperiesNameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.jointProperiesNameColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.jointProperiesNameColumn.Visible = true;
            this.jointProperiesNameColumn.VisibleIndex = 0;
            this.jointProperiesNameColumn.Width = 246;
            // 
            // buttonEditPropertyName
            // 
            this.buttonEditPropertyName.AutoHeight = false;
            this.buttonEditPropertyName.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.buttonEditPropertyName.Name = "buttonEditPropertyName";
            this.buttonEditPropertyName.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditPropertyName_ButtonPressed);
            this.buttonEditPropertyName.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.buttonEditPropertyName_EditValueChanging);
            this.buttonEditPropertyName.KeyPress += new KeyPressEventHandler(this.BuffOrCommandName_KeyPress);
            // 
            // jointPropertyType
            // 
            this.jointPropertyType.Caption = "Type";
            this.jointPropertyType.FieldName = "type";
            this.jointPropertyType.Name = "jointPropertyType";
            this.jointPropertyType.Visible = true;
            this.jointPropertyType.VisibleIndex = 1;
            this.jointPropertyType.Width = 98;
            // 
            // jointProperiesValueColumn
            // 
            this.jointProperiesValueColumn.Caption = "Value";
            this.jointProperiesValueColumn.FieldName = "value";
            this.jointProperiesValueColumn.Name = "jointProperiesValueColumn";
            this.jointProperiesValueColumn.Visible = true;
            this.jointProperiesValueColumn.VisibleIndex = 2;
            this.jointProperiesValueColumn.Width = 176;
            // 
            // jointPropertyComment
            // 
            this.jointPropertyComment.Caption = "Comment";
            this.jointPropertyComment.ColumnEdit = this.repositoryItemMemo;
            this.jointPropertyComment.FieldName = "comment";
            this.jointPropertyComment.Name = "jointPropertyComment";
            this.jointPropertyComment.Visible = true;
            this.jointPropertyComment.VisibleIndex = 3;
            this.jointPropertyComment.Width = 128;
            // 
            // repositoryItemMemo
            // 
            this.repositoryItemMemo.AutoHeight = false;
            this.repositoryItemMemo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemMemo.Name = "repositoryItemMemo";
            this.repositoryItemMemo.PopupFormMinSize = new System.Drawing.Size(10, 10);
            this.repositoryItemMemo.ShowIcon = false;
            this.repositoryItemMemo.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.MemoEdit_QueryPopUp);
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer) (resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "directory.png");
            // 
            // toolTipController
            // 
            this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipControllerProperties_GetActiveObjectInfo);
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.groupControlJointProperties);
            this.layoutControlMain.Controls.Add(this.groupControlInheritedProperties);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(3076, 257, 650, 592);
            this.layoutControlMain.Root = this.layoutControlMainRoot;
            this.layoutControlMain.Size = new System.Drawing.Size(654, 470);
            this.layoutControlMain.TabIndex = 10;
            // 
            // groupControlJointProperties
            // 
            this.groupControlJointProperties.Controls.Add(this.treeListJointProperties);
            this.groupControlJointProperties.Controls.Add(this.panelControlButtonContainer);
            this.groupControlJointProperties.Location = new System.Drawing.Point(2, 2);
            this.groupControlJointProperties.MinimumSize = new System.Drawing.Size(650, 130);
            this.groupControlJointProperties.Name = "groupControlJointProperties";
            this.groupControlJointProperties.Size = new System.Drawing.Size(650, 230);
            this.groupControlJointProperties.TabIndex = 10;
            this.groupControlJointProperties.Text = "Joint properties";
            // 
            // panelControlButtonContainer
            // 
            this.panelControlButtonContainer.Controls.Add(this.simpleButtonGroupEditing);
            this.panelControlButtonContainer.Controls.Add(this.dropDownButtonCopyPaste);
            this.panelControlButtonContainer.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlButtonContainer.Location = new System.Drawing.Point(2, 197);
            this.panelControlButtonContainer.Name = "panelControlButtonContainer";
            this.panelControlButtonContainer.Size = new System.Drawing.Size(646, 31);
            this.panelControlButtonContainer.TabIndex = 11;
            // 
            // simpleButtonGroupEditing
            // 
            this.simpleButtonGroupEditing.Location = new System.Drawing.Point(111, 5);
            this.simpleButtonGroupEditing.Name = "simpleButtonGroupEditing";
            this.simpleButtonGroupEditing.Size = new System.Drawing.Size(100, 22);
            this.simpleButtonGroupEditing.TabIndex = 7;
            this.simpleButtonGroupEditing.Text = "Group editing";
            // 
            // dropDownButtonCopyPaste
            // 
            this.dropDownButtonCopyPaste.Location = new System.Drawing.Point(5, 5);
            this.dropDownButtonCopyPaste.MenuManager = this.barManager1;
            this.dropDownButtonCopyPaste.Name = "dropDownButtonCopyPaste";
            this.dropDownButtonCopyPaste.Size = new System.Drawing.Size(100, 22);
            this.dropDownButtonCopyPaste.TabIndex = 8;
            this.dropDownButtonCopyPaste.Text = "Copy/Paste";
            // 
            // groupControlInheritedProperties
            // 
            this.groupControlInheritedProperties.Controls.Add(this.treeListInheritedProperties);
            this.groupControlInheritedProperties.Location = new System.Drawing.Point(2, 241);
            this.groupControlInheritedProperties.MinimumSize = new System.Drawing.Size(650, 130);
            this.groupControlInheritedProperties.Name = "groupControlInheritedProperties";
            this.groupControlInheritedProperties.Size = new System.Drawing.Size(650, 227);
            this.groupControlInheritedProperties.TabIndex = 9;
            this.groupControlInheritedProperties.Text = "Inherited properties";
            // 
            // treeListInheritedProperties
            // 
            this.treeListInheritedProperties.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.treeListInheritedProperties.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeListInheritedProperties.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.inheritedPropertiesColumnName,
            this.inheritedPropertiesColumnType,
            this.inheritedPropertiesColumnValue,
            this.treeListColumn1,
            this.inheritedPropertiesColumnElement});
            this.treeListInheritedProperties.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeListInheritedProperties.DataSource = null;
            this.treeListInheritedProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListInheritedProperties.Location = new System.Drawing.Point(2, 20);
            this.treeListInheritedProperties.Name = "treeListInheritedProperties";
            this.treeListInheritedProperties.OptionsBehavior.Editable = false;
            this.treeListInheritedProperties.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.treeListInheritedProperties.OptionsCustomization.AllowColumnMoving = false;
            this.treeListInheritedProperties.OptionsCustomization.AllowQuickHideColumns = false;
            this.treeListInheritedProperties.OptionsMenu.EnableColumnMenu = false;
            this.treeListInheritedProperties.OptionsMenu.EnableFooterMenu = false;
            this.treeListInheritedProperties.OptionsMenu.ShowAutoFilterRowItem = false;
            this.treeListInheritedProperties.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeListInheritedProperties.OptionsSelection.MultiSelect = true;
            this.treeListInheritedProperties.OptionsSelection.SelectNodesOnRightClick = true;
            this.treeListInheritedProperties.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.treeListInheritedProperties.OptionsView.ShowHorzLines = false;
            this.treeListInheritedProperties.OptionsView.ShowIndicator = false;
            this.treeListInheritedProperties.OptionsView.ShowVertLines = false;
            this.treeListInheritedProperties.SelectImageList = this.imageCollection;
            this.treeListInheritedProperties.Size = new System.Drawing.Size(646, 205);
            this.treeListInheritedProperties.TabIndex = 6;
            this.treeListInheritedProperties.ToolTipController = this.toolTipController;
            this.treeListInheritedProperties.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.treeListProperties_CompareNodeValues);
            this.treeListInheritedProperties.GetSelectImage += new DevExpress.XtraTreeList.GetSelectImageEventHandler(this.treeListInheritedProperties_GetSelectImage);
            this.treeListInheritedProperties.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.treeListInheritedProperties_CustomNodeCellEdit);
            this.treeListInheritedProperties.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.treeListInheritedProperties_CustomDrawNodeCell);
            this.treeListInheritedProperties.CustomDrawRow += new DevExpress.XtraTreeList.CustomDrawRowEventHandler(this.treeListInheritedProperties_CustomDrawRow);
            this.treeListInheritedProperties.DoubleClick += new System.EventHandler(this.treeListInheritedProperties_DoubleClick);
            // 
            // inheritedPropertiesColumnName
            // 
            this.inheritedPropertiesColumnName.Caption = "Name";
            this.inheritedPropertiesColumnName.FieldName = "name";
            this.inheritedPropertiesColumnName.MinWidth = 34;
            this.inheritedPropertiesColumnName.Name = "inheritedPropertiesColumnName";
            this.inheritedPropertiesColumnName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.inheritedPropertiesColumnName.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.inheritedPropertiesColumnName.Visible = true;
            this.inheritedPropertiesColumnName.VisibleIndex = 0;
            this.inheritedPropertiesColumnName.Width = 211;
            // 
            // inheritedPropertiesColumnType
            // 
            this.inheritedPropertiesColumnType.Caption = "Type";
            this.inheritedPropertiesColumnType.FieldName = "type";
            this.inheritedPropertiesColumnType.Name = "inheritedPropertiesColumnType";
            this.inheritedPropertiesColumnType.Visible = true;
            this.inheritedPropertiesColumnType.VisibleIndex = 1;
            this.inheritedPropertiesColumnType.Width = 67;
            // 
            // inheritedPropertiesColumnValue
            // 
            this.inheritedPropertiesColumnValue.Caption = "Value";
            this.inheritedPropertiesColumnValue.FieldName = "value";
            this.inheritedPropertiesColumnValue.Name = "inheritedPropertiesColumnValue";
            this.inheritedPropertiesColumnValue.Visible = true;
            this.inheritedPropertiesColumnValue.VisibleIndex = 2;
            this.inheritedPropertiesColumnValue.Width = 151;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "Comment";
            this.treeListColumn1.FieldName = "comment";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 3;
            this.treeListColumn1.Width = 111;
            // 
            // inheritedPropertiesColumnElement
            // 
            this.inheritedPropertiesColumnElement.Caption = "Element";
            this.inheritedPropertiesColumnElement.FieldName = "ParentElementGuid";
            this.inheritedPropertiesColumnElement.Name = "inheritedPropertiesColumnElement";
            this.inheritedPropertiesColumnElement.Visible = true;
            this.inheritedPropertiesColumnElement.VisibleIndex = 4;
            this.inheritedPropertiesColumnElement.Width = 104;
            // 
            // layoutControlMainRoot
            // 
            this.layoutControlMainRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlMainRoot.GroupBordersVisible = false;
            this.layoutControlMainRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemInheritedPropertiesGroup,
            this.layoutControlItemJointPropertiesGroup,
            this.layoutControlItemSplitter});
            this.layoutControlMainRoot.Name = "layoutControlMainRoot";
            this.layoutControlMainRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlMainRoot.Size = new System.Drawing.Size(654, 470);
            this.layoutControlMainRoot.TextVisible = false;
            // 
            // layoutControlItemInheritedPropertiesGroup
            // 
            this.layoutControlItemInheritedPropertiesGroup.Control = this.groupControlInheritedProperties;
            this.layoutControlItemInheritedPropertiesGroup.Location = new System.Drawing.Point(0, 239);
            this.layoutControlItemInheritedPropertiesGroup.Name = "layoutControlItemInheritedPropertiesGroup";
            this.layoutControlItemInheritedPropertiesGroup.Size = new System.Drawing.Size(654, 231);
            this.layoutControlItemInheritedPropertiesGroup.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemInheritedPropertiesGroup.TextVisible = false;
            // 
            // layoutControlItemJointPropertiesGroup
            // 
            this.layoutControlItemJointPropertiesGroup.Control = this.groupControlJointProperties;
            this.layoutControlItemJointPropertiesGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemJointPropertiesGroup.Name = "layoutControlItemJointPropertiesGroup";
            this.layoutControlItemJointPropertiesGroup.Size = new System.Drawing.Size(654, 234);
            this.layoutControlItemJointPropertiesGroup.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemJointPropertiesGroup.TextVisible = false;
            // 
            // layoutControlItemSplitter
            // 
            this.layoutControlItemSplitter.AllowHotTrack = true;
            this.layoutControlItemSplitter.Location = new System.Drawing.Point(0, 234);
            this.layoutControlItemSplitter.Name = "layoutControlItemSplitter";
            this.layoutControlItemSplitter.Size = new System.Drawing.Size(654, 5);
            // 
            // procedurePropertiesContextMenu
            // 
            this.procedurePropertiesContextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemOverridePropertyByInternal)});
            this.procedurePropertiesContextMenu.Manager = this.barManager1;
            this.procedurePropertiesContextMenu.Name = "procedurePropertiesContextMenu";
            this.procedurePropertiesContextMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.procedurePropertiesContextMenu_BeforePopup);
            // 
            // PropertiesRegistryGrpComOptSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PropertiesRegistryGrpComOptSheet";
            this.Size = new System.Drawing.Size(654, 470);
            this.Text = "Group properties";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.PropertiesRegistryGrpComOptSheet_SetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.PropertiesRegistryGrpComOptSheet_GetControlSettings);
            this.Load += new System.EventHandler(this.PropertiesRegistrySheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListJointProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditPropertyName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlJointProperties)).EndInit();
            this.groupControlJointProperties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtonContainer)).EndInit();
            this.panelControlButtonContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlInheritedProperties)).EndInit();
            this.groupControlInheritedProperties.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListInheritedProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMainRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemInheritedPropertiesGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemJointPropertiesGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSplitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.procedurePropertiesContextMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
