using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using AGInterfaces;
using AGInterfaces.UI;
using TKCommon;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTab;
using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using System.Collections.Generic;

namespace AutoGRAPHShell.UI
{
    using InstalledModule = AutoGRAPHShell.UI.Classes.InstalledModule;
    using GlobalSettings = AutoGRAPHShell.UI.Classes.GlobalSettings;
    using GlobalSettingsConstructor = AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor;

    public partial class ConstructorForm : XtraForm
    {
        #region Private Methods : void InitializeComponent()
        /// <summary>
        /// The Designer requires this method, don't modify it using the code editor than you'll 
        /// be sorry when you need to use the GUI designer again!
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.StyleFormatCondition styleFormatCondition6 = new DevExpress.XtraGrid.StyleFormatCondition();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions3 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConstructorForm));
            this.groupDeleteColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupBrowseRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.descriptionMemo = new DevExpress.XtraEditors.MemoEdit();
            this.versionLabel = new DevExpress.XtraEditors.LabelControl();
            this.authorLabel = new DevExpress.XtraEditors.LabelControl();
            this.nameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.assemblyPathBox = new DevExpress.XtraEditors.TextEdit();
            this.nameLabel = new DevExpress.XtraEditors.LabelControl();
            this.interfacesBox = new DevExpress.XtraEditors.TextEdit();
            this.mainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.groupsGridControl = new DevExpress.XtraGrid.GridControl();
            this.installedModulesView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.orderColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupVisibleColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupDeleteRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.groupEditColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupOrderColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.optionsGroup = new DevExpress.XtraEditors.GroupControl();
            this.propertiesTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.modulesTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.linkedModulesGrid = new DevExpress.XtraGrid.GridControl();
            this.linkedModulesView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.linkNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.interfaceColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.actionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.optionsTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.autoLinkGrid = new DevExpress.XtraGrid.GridControl();
            this.modulePanelView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.moduleNameColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.captionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.moduleBrowseRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.linkColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.autoLinkColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.enabledRepositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.actionButton = new DevExpress.XtraEditors.SimpleButton();
            this.captionEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.moduleNameLabel = new DevExpress.XtraEditors.LabelControl();
            this.headerLabel = new DevExpress.XtraEditors.LabelControl();
            this.basicGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.moduleTreeList = new DevExpress.XtraTreeList.TreeList();
            this.moduleNameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.additionalGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.enabledCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.topBarDock = new DevExpress.XtraBars.BarDockControl();
            this.bottomBarDock = new DevExpress.XtraBars.BarDockControl();
            this.leftBarDock = new DevExpress.XtraBars.BarDockControl();
            this.rightBarDock = new DevExpress.XtraBars.BarDockControl();
            this.addModuleBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.integrationGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.schemeLookUp = new DevExpress.XtraEditors.LookUpEdit();
            this.contextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.groupBrowseRepositoryItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionMemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.assemblyPathBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.interfacesBox.Properties)).BeginInit();
            this.mainLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.installedModulesView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDeleteRepositoryItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsGroup)).BeginInit();
            this.optionsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.propertiesTabControl)).BeginInit();
            this.propertiesTabControl.SuspendLayout();
            this.modulesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.linkedModulesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkedModulesView)).BeginInit();
            this.optionsTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.autoLinkGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.modulePanelView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleBrowseRepositoryItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.enabledRepositoryItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.basicGroupControl)).BeginInit();
            this.basicGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.moduleTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.additionalGroupControl)).BeginInit();
            this.additionalGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.enabledCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.integrationGroupControl)).BeginInit();
            this.integrationGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.schemeLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // groupDeleteColumn
            // 
            this.groupDeleteColumn.AppearanceCell.Options.UseTextOptions = true;
            this.groupDeleteColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupDeleteColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.groupDeleteColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupDeleteColumn.Caption = "Converter";
            this.groupDeleteColumn.ColumnEdit = this.groupBrowseRepositoryItem;
            this.groupDeleteColumn.FieldName = "RowNumber";
            this.groupDeleteColumn.Name = "groupDeleteColumn";
            this.groupDeleteColumn.OptionsColumn.AllowSize = false;
            this.groupDeleteColumn.OptionsColumn.FixedWidth = true;
            this.groupDeleteColumn.OptionsColumn.ReadOnly = true;
            this.groupDeleteColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.groupDeleteColumn.ToolTip = "Cell numbers to be chosen for the front and back gauge";
            this.groupDeleteColumn.Visible = true;
            this.groupDeleteColumn.VisibleIndex = 5;
            this.groupDeleteColumn.Width = 48;
            // 
            // groupBrowseRepositoryItem
            // 
            this.groupBrowseRepositoryItem.AutoHeight = false;
            this.groupBrowseRepositoryItem.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.groupBrowseRepositoryItem.Name = "groupBrowseRepositoryItem";
            this.groupBrowseRepositoryItem.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnGroupBrowseButtonPressed);
            // 
            // descriptionMemo
            // 
            this.descriptionMemo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionMemo.Location = new System.Drawing.Point(90, 340);
            this.descriptionMemo.Margin = new System.Windows.Forms.Padding(0);
            this.descriptionMemo.Name = "descriptionMemo";
            this.descriptionMemo.Properties.ReadOnly = true;
            this.descriptionMemo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.descriptionMemo.Size = new System.Drawing.Size(259, 56);
            this.descriptionMemo.TabIndex = 2;
            this.descriptionMemo.TabStop = false;
            // 
            // versionLabel
            // 
            this.versionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.versionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.versionLabel.Location = new System.Drawing.Point(10, 340);
            this.versionLabel.Margin = new System.Windows.Forms.Padding(0);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(80, 20);
            this.versionLabel.TabIndex = 1;
            this.versionLabel.Text = "Description";
            // 
            // authorLabel
            // 
            this.authorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.authorLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.authorLabel.Location = new System.Drawing.Point(10, 448);
            this.authorLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.authorLabel.Name = "authorLabel";
            this.authorLabel.Size = new System.Drawing.Size(80, 20);
            this.authorLabel.TabIndex = 7;
            this.authorLabel.Text = "X-Axis Units";
            // 
            // nameTextEdit
            // 
            this.nameTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextEdit.Location = new System.Drawing.Point(90, 424);
            this.nameTextEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.nameTextEdit.Name = "nameTextEdit";
            this.nameTextEdit.Properties.ReadOnly = true;
            this.nameTextEdit.Size = new System.Drawing.Size(259, 20);
            this.nameTextEdit.TabIndex = 6;
            this.nameTextEdit.TabStop = false;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.descriptionLabel.Location = new System.Drawing.Point(10, 424);
            this.descriptionLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(80, 20);
            this.descriptionLabel.TabIndex = 5;
            this.descriptionLabel.Text = "Calculation";
            // 
            // assemblyPathBox
            // 
            this.assemblyPathBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.assemblyPathBox.Location = new System.Drawing.Point(90, 400);
            this.assemblyPathBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.assemblyPathBox.Name = "assemblyPathBox";
            this.assemblyPathBox.Properties.ReadOnly = true;
            this.assemblyPathBox.Size = new System.Drawing.Size(259, 20);
            this.assemblyPathBox.TabIndex = 4;
            this.assemblyPathBox.TabStop = false;
            // 
            // nameLabel
            // 
            this.nameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.nameLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.nameLabel.Location = new System.Drawing.Point(10, 400);
            this.nameLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(80, 20);
            this.nameLabel.TabIndex = 3;
            this.nameLabel.Text = "Y-Axis Units";
            // 
            // interfacesBox
            // 
            this.interfacesBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.interfacesBox.Location = new System.Drawing.Point(90, 448);
            this.interfacesBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.interfacesBox.Name = "interfacesBox";
            this.interfacesBox.Properties.ReadOnly = true;
            this.interfacesBox.Size = new System.Drawing.Size(259, 20);
            this.interfacesBox.TabIndex = 8;
            this.interfacesBox.TabStop = false;
            // 
            // mainLayoutPanel
            // 
            this.mainLayoutPanel.ColumnCount = 1;
            this.mainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 419F));
            this.mainLayoutPanel.Controls.Add(this.groupsGridControl, 0, 1);
            this.mainLayoutPanel.Controls.Add(this.optionsGroup, 0, 2);
            this.mainLayoutPanel.Controls.Add(this.actionButton, 0, 0);
            this.mainLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutPanel.Location = new System.Drawing.Point(10, 28);
            this.mainLayoutPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.mainLayoutPanel.Name = "mainLayoutPanel";
            this.mainLayoutPanel.RowCount = 3;
            this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 193F));
            this.mainLayoutPanel.Size = new System.Drawing.Size(419, 355);
            this.mainLayoutPanel.TabIndex = 0;
            // 
            // groupsGridControl
            // 
            this.groupsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupsGridControl.Location = new System.Drawing.Point(0, 32);
            this.groupsGridControl.MainView = this.installedModulesView;
            this.groupsGridControl.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.groupsGridControl.Name = "groupsGridControl";
            this.groupsGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.groupBrowseRepositoryItem,
            this.groupDeleteRepositoryItem});
            this.groupsGridControl.Size = new System.Drawing.Size(419, 130);
            this.groupsGridControl.TabIndex = 1;
            this.groupsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.installedModulesView});
            this.groupsGridControl.DoubleClick += new System.EventHandler(this.OnRefreshRequested);
            this.groupsGridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownA);
            // 
            // installedModulesView
            // 
            this.installedModulesView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.orderColumn,
            this.groupVisibleColumn,
            this.groupNameColumn,
            this.groupEditColumn,
            this.groupOrderColumn,
            this.groupDeleteColumn});
            this.installedModulesView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            styleFormatCondition6.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            styleFormatCondition6.Appearance.Options.UseFont = true;
            styleFormatCondition6.Column = this.groupDeleteColumn;
            styleFormatCondition6.Condition = DevExpress.XtraGrid.FormatConditionEnum.Expression;
            styleFormatCondition6.Expression = "[Default] = True";
            this.installedModulesView.FormatConditions.AddRange(new DevExpress.XtraGrid.StyleFormatCondition[] {
            styleFormatCondition6});
            this.installedModulesView.GridControl = this.groupsGridControl;
            this.installedModulesView.Name = "installedModulesView";
            this.installedModulesView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.installedModulesView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.installedModulesView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.installedModulesView.OptionsBehavior.FocusLeaveOnTab = true;
            this.installedModulesView.OptionsCustomization.AllowColumnMoving = false;
            this.installedModulesView.OptionsCustomization.AllowFilter = false;
            this.installedModulesView.OptionsCustomization.AllowGroup = false;
            this.installedModulesView.OptionsCustomization.AllowQuickHideColumns = false;
            this.installedModulesView.OptionsCustomization.AllowSort = false;
            this.installedModulesView.OptionsMenu.EnableColumnMenu = false;
            this.installedModulesView.OptionsMenu.EnableFooterMenu = false;
            this.installedModulesView.OptionsMenu.EnableGroupPanelMenu = false;
            this.installedModulesView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.installedModulesView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.installedModulesView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.installedModulesView.OptionsNavigation.UseTabKey = false;
            this.installedModulesView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.installedModulesView.OptionsSelection.MultiSelect = true;
            this.installedModulesView.OptionsView.ShowGroupPanel = false;
            this.installedModulesView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.installedModulesView.OptionsView.ShowIndicator = false;
            this.installedModulesView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.installedModulesView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnRowCellCustomDraw);
            this.installedModulesView.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.UpdateEditorReadOnly);
            this.installedModulesView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnFocusedRowChanged);
            this.installedModulesView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnCellValueChanging);
            this.installedModulesView.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.OnRowFilter);
            this.installedModulesView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.OnValidateModuleName);
            // 
            // orderColumn
            // 
            this.orderColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.orderColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.orderColumn.Caption = "No.";
            this.orderColumn.FieldName = "RowIndex";
            this.orderColumn.Name = "RowIndex";
            this.orderColumn.OptionsColumn.AllowEdit = false;
            this.orderColumn.OptionsColumn.AllowFocus = false;
            this.orderColumn.OptionsColumn.AllowSize = false;
            this.orderColumn.OptionsColumn.FixedWidth = true;
            this.orderColumn.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            this.orderColumn.Visible = true;
            this.orderColumn.VisibleIndex = 0;
            this.orderColumn.Width = 28;
            // 
            // groupVisibleColumn
            // 
            this.groupVisibleColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.groupVisibleColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupVisibleColumn.Name = "groupVisibleColumn";
            this.groupVisibleColumn.OptionsColumn.AllowEdit = false;
            this.groupVisibleColumn.OptionsColumn.AllowFocus = false;
            this.groupVisibleColumn.OptionsColumn.AllowSize = false;
            this.groupVisibleColumn.OptionsColumn.FixedWidth = true;
            this.groupVisibleColumn.Visible = true;
            this.groupVisibleColumn.VisibleIndex = 1;
            this.groupVisibleColumn.Width = 20;
            // 
            // groupNameColumn
            // 
            this.groupNameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.groupNameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupNameColumn.Caption = "Type";
            this.groupNameColumn.ColumnEdit = this.groupDeleteRepositoryItem;
            this.groupNameColumn.FieldName = "TestFunction";
            this.groupNameColumn.Name = "groupNameColumn";
            this.groupNameColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.groupNameColumn.Visible = true;
            this.groupNameColumn.VisibleIndex = 2;
            this.groupNameColumn.Width = 40;
            // 
            // groupDeleteRepositoryItem
            // 
            this.groupDeleteRepositoryItem.AutoHeight = false;
            this.groupDeleteRepositoryItem.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Separator, "", -1, false, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "", -1, false, true, false, editorButtonImageOptions3, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, "", null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.groupDeleteRepositoryItem.Name = "groupDeleteRepositoryItem";
            this.groupDeleteRepositoryItem.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ConstructorForm_ActualActionButtonPressed);
            // 
            // groupEditColumn
            // 
            this.groupEditColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.groupEditColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupEditColumn.Name = "groupEditColumn";
            this.groupEditColumn.OptionsColumn.AllowEdit = false;
            this.groupEditColumn.OptionsColumn.AllowFocus = false;
            this.groupEditColumn.OptionsColumn.AllowSize = false;
            this.groupEditColumn.OptionsColumn.FixedWidth = true;
            this.groupEditColumn.Visible = true;
            this.groupEditColumn.VisibleIndex = 3;
            this.groupEditColumn.Width = 20;
            // 
            // groupOrderColumn
            // 
            this.groupOrderColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.groupOrderColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.groupOrderColumn.Caption = "Format Type";
            this.groupOrderColumn.FieldName = "Category";
            this.groupOrderColumn.Name = "groupOrderColumn";
            this.groupOrderColumn.OptionsColumn.AllowEdit = false;
            this.groupOrderColumn.OptionsColumn.AllowFocus = false;
            this.groupOrderColumn.Visible = true;
            this.groupOrderColumn.VisibleIndex = 4;
            this.groupOrderColumn.Width = 60;
            // 
            // optionsGroup
            // 
            this.optionsGroup.Controls.Add(this.propertiesTabControl);
            this.optionsGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionsGroup.Location = new System.Drawing.Point(0, 171);
            this.optionsGroup.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.optionsGroup.Name = "optionsGroup";
            this.optionsGroup.Padding = new System.Windows.Forms.Padding(8);
            this.optionsGroup.Size = new System.Drawing.Size(419, 184);
            this.optionsGroup.TabIndex = 2;
            this.optionsGroup.Visible = false;
            // 
            // propertiesTabControl
            // 
            this.propertiesTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertiesTabControl.Location = new System.Drawing.Point(10, 28);
            this.propertiesTabControl.Margin = new System.Windows.Forms.Padding(0);
            this.propertiesTabControl.Name = "propertiesTabControl";
            this.propertiesTabControl.SelectedTabPage = this.modulesTabPage;
            this.propertiesTabControl.Size = new System.Drawing.Size(399, 146);
            this.propertiesTabControl.TabIndex = 0;
            this.propertiesTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.modulesTabPage,
            this.optionsTabPage});
            // 
            // modulesTabPage
            // 
            this.modulesTabPage.Controls.Add(this.linkedModulesGrid);
            this.modulesTabPage.Name = "modulesTabPage";
            this.modulesTabPage.Padding = new System.Windows.Forms.Padding(8);
            this.modulesTabPage.Size = new System.Drawing.Size(393, 118);
            this.modulesTabPage.Text = "Converter";
            // 
            // linkedModulesGrid
            // 
            this.linkedModulesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.linkedModulesGrid.Location = new System.Drawing.Point(8, 8);
            this.linkedModulesGrid.MainView = this.linkedModulesView;
            this.linkedModulesGrid.Name = "linkedModulesGrid";
            this.linkedModulesGrid.Size = new System.Drawing.Size(377, 102);
            this.linkedModulesGrid.TabIndex = 0;
            this.linkedModulesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.linkedModulesView});
            // 
            // linkedModulesView
            // 
            this.linkedModulesView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.linkNameColumn,
            this.interfaceColumn,
            this.actionColumn});
            this.linkedModulesView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.linkedModulesView.GridControl = this.linkedModulesGrid;
            this.linkedModulesView.Name = "linkedModulesView";
            this.linkedModulesView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.linkedModulesView.OptionsBehavior.FocusLeaveOnTab = true;
            this.linkedModulesView.OptionsCustomization.AllowColumnMoving = false;
            this.linkedModulesView.OptionsCustomization.AllowFilter = false;
            this.linkedModulesView.OptionsCustomization.AllowGroup = false;
            this.linkedModulesView.OptionsCustomization.AllowQuickHideColumns = false;
            this.linkedModulesView.OptionsCustomization.AllowSort = false;
            this.linkedModulesView.OptionsMenu.EnableColumnMenu = false;
            this.linkedModulesView.OptionsMenu.EnableFooterMenu = false;
            this.linkedModulesView.OptionsMenu.EnableGroupPanelMenu = false;
            this.linkedModulesView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.linkedModulesView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.linkedModulesView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.linkedModulesView.OptionsNavigation.UseTabKey = false;
            this.linkedModulesView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.linkedModulesView.OptionsSelection.MultiSelect = true;
            this.linkedModulesView.OptionsView.ShowGroupPanel = false;
            this.linkedModulesView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.linkedModulesView.OptionsView.ShowIndicator = false;
            this.linkedModulesView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.linkedModulesView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.OnCustomRowCellEdit);
            this.linkedModulesView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnLinkCellValueChanged);
            // 
            // linkNameColumn
            // 
            this.linkNameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.linkNameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.linkNameColumn.Caption = "Type";
            this.linkNameColumn.FieldName = "interfaceName";
            this.linkNameColumn.Name = "linkNameColumn";
            this.linkNameColumn.OptionsColumn.AllowEdit = false;
            this.linkNameColumn.OptionsColumn.AllowFocus = false;
            this.linkNameColumn.OptionsColumn.AllowSize = false;
            this.linkNameColumn.OptionsColumn.FixedWidth = true;
            this.linkNameColumn.Visible = true;
            this.linkNameColumn.VisibleIndex = 0;
            this.linkNameColumn.Width = 140;
            // 
            // interfaceColumn
            // 
            this.interfaceColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.interfaceColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.interfaceColumn.Caption = "Type";
            this.interfaceColumn.FieldName = "iModule";
            this.interfaceColumn.Name = "interfaceColumn";
            this.interfaceColumn.Visible = true;
            this.interfaceColumn.VisibleIndex = 1;
            this.interfaceColumn.Width = 40;
            // 
            // actionColumn
            // 
            this.actionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.actionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.actionColumn.Caption = "Format Type";
            this.actionColumn.FieldName = "_Module";
            this.actionColumn.Name = "actionColumn";
            this.actionColumn.OptionsColumn.AllowEdit = false;
            this.actionColumn.OptionsColumn.AllowFocus = false;
            this.actionColumn.Visible = true;
            this.actionColumn.VisibleIndex = 2;
            this.actionColumn.Width = 60;
            // 
            // optionsTabPage
            // 
            this.optionsTabPage.Controls.Add(this.autoLinkGrid);
            this.optionsTabPage.Name = "optionsTabPage";
            this.optionsTabPage.Padding = new System.Windows.Forms.Padding(8);
            this.optionsTabPage.Size = new System.Drawing.Size(393, 118);
            this.optionsTabPage.Text = "Raw Data Sender";
            // 
            // autoLinkGrid
            // 
            this.autoLinkGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autoLinkGrid.Location = new System.Drawing.Point(8, 8);
            this.autoLinkGrid.MainView = this.modulePanelView;
            this.autoLinkGrid.Name = "autoLinkGrid";
            this.autoLinkGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.moduleBrowseRepositoryItem,
            this.enabledRepositoryItem});
            this.autoLinkGrid.Size = new System.Drawing.Size(377, 102);
            this.autoLinkGrid.TabIndex = 0;
            this.autoLinkGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.modulePanelView});
            // 
            // modulePanelView
            // 
            this.modulePanelView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.moduleNameColumn2,
            this.captionColumn,
            this.linkColumn,
            this.autoLinkColumn});
            this.modulePanelView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.modulePanelView.GridControl = this.autoLinkGrid;
            this.modulePanelView.Name = "modulePanelView";
            this.modulePanelView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.modulePanelView.OptionsBehavior.FocusLeaveOnTab = true;
            this.modulePanelView.OptionsCustomization.AllowColumnMoving = false;
            this.modulePanelView.OptionsCustomization.AllowFilter = false;
            this.modulePanelView.OptionsCustomization.AllowGroup = false;
            this.modulePanelView.OptionsCustomization.AllowQuickHideColumns = false;
            this.modulePanelView.OptionsCustomization.AllowSort = false;
            this.modulePanelView.OptionsMenu.EnableColumnMenu = false;
            this.modulePanelView.OptionsMenu.EnableFooterMenu = false;
            this.modulePanelView.OptionsMenu.EnableGroupPanelMenu = false;
            this.modulePanelView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.modulePanelView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.modulePanelView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.modulePanelView.OptionsNavigation.UseTabKey = false;
            this.modulePanelView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.modulePanelView.OptionsSelection.MultiSelect = true;
            this.modulePanelView.OptionsView.ShowGroupPanel = false;
            this.modulePanelView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.modulePanelView.OptionsView.ShowIndicator = false;
            this.modulePanelView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.modulePanelView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.ApplyRepositoryItem);
            this.modulePanelView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnCellValueChanged);
            this.modulePanelView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnModulesGridKeyDown);
            // 
            // moduleNameColumn2
            // 
            this.moduleNameColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.moduleNameColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.moduleNameColumn2.Caption = "Module";
            this.moduleNameColumn2.FieldName = "panel";
            this.moduleNameColumn2.Name = "moduleNameColumn2";
            this.moduleNameColumn2.OptionsColumn.AllowEdit = false;
            this.moduleNameColumn2.OptionsColumn.AllowFocus = false;
            this.moduleNameColumn2.OptionsColumn.AllowSize = false;
            this.moduleNameColumn2.OptionsColumn.FixedWidth = true;
            this.moduleNameColumn2.Visible = true;
            this.moduleNameColumn2.VisibleIndex = 0;
            this.moduleNameColumn2.Width = 64;
            // 
            // captionColumn
            // 
            this.captionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.captionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.captionColumn.Caption = "Name";
            this.captionColumn.ColumnEdit = this.moduleBrowseRepositoryItem;
            this.captionColumn.FieldName = "caption";
            this.captionColumn.Name = "captionColumn";
            this.captionColumn.Visible = true;
            this.captionColumn.VisibleIndex = 1;
            this.captionColumn.Width = 144;
            // 
            // moduleBrowseRepositoryItem
            // 
            this.moduleBrowseRepositoryItem.AutoHeight = false;
            this.moduleBrowseRepositoryItem.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.moduleBrowseRepositoryItem.Name = "moduleBrowseRepositoryItem";
            this.moduleBrowseRepositoryItem.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnModulePanelButtonPressed);
            // 
            // linkColumn
            // 
            this.linkColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.linkColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.linkColumn.Caption = "Color";
            this.linkColumn.FieldName = "showHideShortcut";
            this.linkColumn.Name = "linkColumn";
            this.linkColumn.OptionsColumn.AllowEdit = false;
            this.linkColumn.ToolTip = "Click to select a color";
            this.linkColumn.Visible = true;
            this.linkColumn.VisibleIndex = 2;
            // 
            // autoLinkColumn
            // 
            this.autoLinkColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.autoLinkColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.autoLinkColumn.Caption = "Show";
            this.autoLinkColumn.ColumnEdit = this.enabledRepositoryItem;
            this.autoLinkColumn.FieldName = "showInFullScreen";
            this.autoLinkColumn.Name = "autoLinkColumn";
            this.autoLinkColumn.ToolTip = "Check to show";
            this.autoLinkColumn.Visible = true;
            this.autoLinkColumn.VisibleIndex = 3;
            // 
            // enabledRepositoryItem
            // 
            this.enabledRepositoryItem.AutoHeight = false;
            this.enabledRepositoryItem.Name = "enabledRepositoryItem";
            // 
            // actionButton
            // 
            this.actionButton.Enabled = false;
            this.actionButton.Location = new System.Drawing.Point(0, 0);
            this.actionButton.Margin = new System.Windows.Forms.Padding(0);
            this.actionButton.Name = "actionButton";
            this.actionButton.Size = new System.Drawing.Size(80, 23);
            this.actionButton.TabIndex = 0;
            this.actionButton.Text = "Remove Test";
            this.actionButton.Click += new System.EventHandler(this.OnRefreshClicked);
            // 
            // captionEdit
            // 
            this.captionEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.captionEdit.Location = new System.Drawing.Point(82, 30);
            this.captionEdit.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.captionEdit.Name = "captionEdit";
            this.captionEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.captionEdit.Size = new System.Drawing.Size(347, 20);
            this.captionEdit.TabIndex = 1;
            this.captionEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnEditCaptionClicked);
            this.captionEdit.TextChanged += new System.EventHandler(this.OnCaptionTextChanged);
            // 
            // moduleNameLabel
            // 
            this.moduleNameLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.moduleNameLabel.Location = new System.Drawing.Point(10, 30);
            this.moduleNameLabel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.moduleNameLabel.Name = "moduleNameLabel";
            this.moduleNameLabel.Size = new System.Drawing.Size(72, 20);
            this.moduleNameLabel.TabIndex = 0;
            this.moduleNameLabel.Text = "Property Type";
            // 
            // headerLabel
            // 
            this.headerLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.headerLabel.Location = new System.Drawing.Point(9, 10);
            this.headerLabel.Margin = new System.Windows.Forms.Padding(0, 1, 0, 10);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new System.Drawing.Size(52, 20);
            this.headerLabel.TabIndex = 0;
            this.headerLabel.Text = "Y-Axis Units";
            // 
            // basicGroupControl
            // 
            this.basicGroupControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.basicGroupControl.Controls.Add(this.interfacesBox);
            this.basicGroupControl.Controls.Add(this.authorLabel);
            this.basicGroupControl.Controls.Add(this.nameTextEdit);
            this.basicGroupControl.Controls.Add(this.descriptionLabel);
            this.basicGroupControl.Controls.Add(this.assemblyPathBox);
            this.basicGroupControl.Controls.Add(this.nameLabel);
            this.basicGroupControl.Controls.Add(this.descriptionMemo);
            this.basicGroupControl.Controls.Add(this.versionLabel);
            this.basicGroupControl.Controls.Add(this.moduleTreeList);
            this.basicGroupControl.Location = new System.Drawing.Point(9, 40);
            this.basicGroupControl.Margin = new System.Windows.Forms.Padding(0, 0, 9, 0);
            this.basicGroupControl.Name = "basicGroupControl";
            this.basicGroupControl.Padding = new System.Windows.Forms.Padding(8);
            this.basicGroupControl.Size = new System.Drawing.Size(359, 478);
            this.basicGroupControl.TabIndex = 2;
            this.basicGroupControl.Text = "Graphs";
            // 
            // moduleTreeList
            // 
            this.moduleTreeList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.moduleTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.moduleNameColumn,
            this.nameColumn});
            this.moduleTreeList.DataSource = null;
            this.moduleTreeList.Location = new System.Drawing.Point(10, 29);
            this.moduleTreeList.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.moduleTreeList.Name = "moduleTreeList";
            this.moduleTreeList.OptionsBehavior.Editable = false;
            this.moduleTreeList.OptionsMenu.EnableColumnMenu = false;
            this.moduleTreeList.OptionsMenu.EnableFooterMenu = false;
            this.moduleTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.moduleTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.moduleTreeList.OptionsView.ShowColumns = false;
            this.moduleTreeList.OptionsView.ShowHorzLines = false;
            this.moduleTreeList.OptionsView.ShowIndicator = false;
            this.moduleTreeList.OptionsView.ShowVertLines = false;
            this.moduleTreeList.SelectImageList = this.imageCollection;
            this.moduleTreeList.Size = new System.Drawing.Size(339, 307);
            this.moduleTreeList.TabIndex = 0;
            this.moduleTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
            this.moduleTreeList.CustomColumnDisplayText += new DevExpress.XtraTreeList.CustomColumnDisplayTextEventHandler(this.OnCustomColumnDisplayText);
            this.moduleTreeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.OnCustomDrawNodeCell);
            this.moduleTreeList.DoubleClick += new System.EventHandler(this.OnApplyClick);
            this.moduleTreeList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnApplyKeyPress);
            this.moduleTreeList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ShowTreeContextMenu);
            // 
            // moduleNameColumn
            // 
            this.moduleNameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.moduleNameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.moduleNameColumn.MinWidth = 34;
            this.moduleNameColumn.Name = "moduleNameColumn";
            this.moduleNameColumn.OptionsColumn.AllowSort = false;
            this.moduleNameColumn.Visible = true;
            this.moduleNameColumn.VisibleIndex = 0;
            this.moduleNameColumn.Width = 262;
            // 
            // nameColumn
            // 
            this.nameColumn.AppearanceCell.Options.UseTextOptions = true;
            this.nameColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.nameColumn.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.OptionsColumn.AllowEdit = false;
            this.nameColumn.OptionsColumn.AllowFocus = false;
            this.nameColumn.OptionsColumn.AllowMove = false;
            this.nameColumn.OptionsColumn.AllowSize = false;
            this.nameColumn.OptionsColumn.AllowSort = false;
            this.nameColumn.OptionsColumn.FixedWidth = true;
            this.nameColumn.OptionsColumn.ReadOnly = true;
            this.nameColumn.OptionsFilter.AllowAutoFilter = false;
            this.nameColumn.OptionsFilter.AllowFilter = false;
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 1;
            this.nameColumn.Width = 30;
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageCollection.Images.SetKeyName(0, "Red.png");
            this.imageCollection.Images.SetKeyName(1, "Blue.png");
            this.imageCollection.Images.SetKeyName(2, "Green.png");
            // 
            // additionalGroupControl
            // 
            this.additionalGroupControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.additionalGroupControl.Controls.Add(this.enabledCheckEdit);
            this.additionalGroupControl.Controls.Add(this.captionEdit);
            this.additionalGroupControl.Controls.Add(this.moduleNameLabel);
            this.additionalGroupControl.Location = new System.Drawing.Point(377, 40);
            this.additionalGroupControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.additionalGroupControl.Name = "additionalGroupControl";
            this.additionalGroupControl.Padding = new System.Windows.Forms.Padding(8);
            this.additionalGroupControl.Size = new System.Drawing.Size(439, 76);
            this.additionalGroupControl.TabIndex = 3;
            this.additionalGroupControl.Text = "Default Graph";
            // 
            // enabledCheckEdit
            // 
            this.enabledCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.enabledCheckEdit.Location = new System.Drawing.Point(10, 54);
            this.enabledCheckEdit.MenuManager = this.barManager;
            this.enabledCheckEdit.Name = "enabledCheckEdit";
            this.enabledCheckEdit.Properties.Caption = "Force update";
            this.enabledCheckEdit.Size = new System.Drawing.Size(419, 19);
            this.enabledCheckEdit.TabIndex = 3;
            this.enabledCheckEdit.CheckedChanged += new System.EventHandler(this.OnForceUpdateChanged);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.topBarDock);
            this.barManager.DockControls.Add(this.bottomBarDock);
            this.barManager.DockControls.Add(this.leftBarDock);
            this.barManager.DockControls.Add(this.rightBarDock);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.addModuleBarButton});
            this.barManager.MaxItemId = 1;
            // 
            // topBarDock
            // 
            this.topBarDock.CausesValidation = false;
            this.topBarDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.topBarDock.Location = new System.Drawing.Point(0, 0);
            this.topBarDock.Manager = this.barManager;
            this.topBarDock.Size = new System.Drawing.Size(825, 0);
            // 
            // bottomBarDock
            // 
            this.bottomBarDock.CausesValidation = false;
            this.bottomBarDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomBarDock.Location = new System.Drawing.Point(0, 527);
            this.bottomBarDock.Manager = this.barManager;
            this.bottomBarDock.Size = new System.Drawing.Size(825, 0);
            // 
            // leftBarDock
            // 
            this.leftBarDock.CausesValidation = false;
            this.leftBarDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftBarDock.Location = new System.Drawing.Point(0, 0);
            this.leftBarDock.Manager = this.barManager;
            this.leftBarDock.Size = new System.Drawing.Size(0, 527);
            // 
            // rightBarDock
            // 
            this.rightBarDock.CausesValidation = false;
            this.rightBarDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightBarDock.Location = new System.Drawing.Point(825, 0);
            this.rightBarDock.Manager = this.barManager;
            this.rightBarDock.Size = new System.Drawing.Size(0, 527);
            // 
            // addModuleBarButton
            // 
            this.addModuleBarButton.Caption = "Select All";
            this.addModuleBarButton.Id = 0;
            this.addModuleBarButton.Name = "addModuleBarButton";
            this.addModuleBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnExportHtmlClicked);
            // 
            // integrationGroupControl
            // 
            this.integrationGroupControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.integrationGroupControl.Controls.Add(this.mainLayoutPanel);
            this.integrationGroupControl.Location = new System.Drawing.Point(377, 125);
            this.integrationGroupControl.Margin = new System.Windows.Forms.Padding(0);
            this.integrationGroupControl.Name = "integrationGroupControl";
            this.integrationGroupControl.Padding = new System.Windows.Forms.Padding(8);
            this.integrationGroupControl.Size = new System.Drawing.Size(439, 393);
            this.integrationGroupControl.TabIndex = 4;
            this.integrationGroupControl.Text = "Constructors";
            // 
            // schemeLookUp
            // 
            this.schemeLookUp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.schemeLookUp.Location = new System.Drawing.Point(61, 10);
            this.schemeLookUp.Margin = new System.Windows.Forms.Padding(0, 1, 0, 10);
            this.schemeLookUp.Name = "schemeLookUp";
            this.schemeLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.schemeLookUp.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("_Title", "Name", 30, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Type", "Type", 70, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.schemeLookUp.Properties.DisplayMember = "_Title";
            this.schemeLookUp.Properties.NullText = "";
            this.schemeLookUp.Properties.ShowFooter = false;
            this.schemeLookUp.Properties.ShowHeader = false;
            this.schemeLookUp.Size = new System.Drawing.Size(755, 20);
            this.schemeLookUp.TabIndex = 1;
            this.schemeLookUp.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnSchemeLookUpOpening);
            this.schemeLookUp.EditValueChanged += new System.EventHandler(this.OnSchemeEditValueChanged);
            // 
            // contextMenu
            // 
            this.contextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.addModuleBarButton)});
            this.contextMenu.Manager = this.barManager;
            this.contextMenu.Name = "contextMenu";
            // 
            // ConstructorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(825, 527);
            this.Controls.Add(this.integrationGroupControl);
            this.Controls.Add(this.additionalGroupControl);
            this.Controls.Add(this.basicGroupControl);
            this.Controls.Add(this.schemeLookUp);
            this.Controls.Add(this.headerLabel);
            this.Controls.Add(this.leftBarDock);
            this.Controls.Add(this.rightBarDock);
            this.Controls.Add(this.bottomBarDock);
            this.Controls.Add(this.topBarDock);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(841, 441);
            this.Name = "ConstructorForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Test Constructor";
            this.Deactivate += new System.EventHandler(this.CloseGridEditors);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosedCleanup);
            this.Load += new System.EventHandler(this.RestoreLayoutOnLoad);
            this.Shown += new System.EventHandler(this.ScrollFocusedRowIntoView);
            this.RightToLeftChanged += new System.EventHandler(this.HandleSkinRefresh);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnShortcutKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.groupBrowseRepositoryItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionMemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.assemblyPathBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.interfacesBox.Properties)).EndInit();
            this.mainLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.installedModulesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDeleteRepositoryItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsGroup)).EndInit();
            this.optionsGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.propertiesTabControl)).EndInit();
            this.propertiesTabControl.ResumeLayout(false);
            this.modulesTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.linkedModulesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkedModulesView)).EndInit();
            this.optionsTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.autoLinkGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.modulePanelView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleBrowseRepositoryItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.enabledRepositoryItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.basicGroupControl)).EndInit();
            this.basicGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.moduleTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.additionalGroupControl)).EndInit();
            this.additionalGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.enabledCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.integrationGroupControl)).EndInit();
            this.integrationGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.schemeLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
