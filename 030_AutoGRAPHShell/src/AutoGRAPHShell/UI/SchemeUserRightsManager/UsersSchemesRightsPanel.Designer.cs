using System.Drawing;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using System.Windows.Forms;
namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    public partial class UsersSchemesRightsPanel
    {
        #region Component Designer generated code

        private void BuildLayout()
        {
			this.components = new System.ComponentModel.Container();
			this.primaryTreeList = new DevExpress.XtraTreeList.TreeList();
			this.nameBand = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.ownerBand = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.rightsBand = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.rightsBand2 = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.captionBand = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.hierarchyColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.stateColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.typeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.writeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.writeFlagColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.ownerColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.readBandColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.readColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.writeBandColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.rightButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
			this.treeSplitter = new DevExpress.XtraEditors.SplitterControl();
			this.captionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.gridColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.rightsTreeList = new DevExpress.XtraTreeList.TreeList();
			this.schemeBand = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.objectBand = new DevExpress.XtraTreeList.Columns.TreeListBand();
			this.readFlagColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.objectIcons = new DevExpress.Utils.SvgImageCollection(this.components);
			this.schemeGroup = new DevExpress.XtraEditors.GroupControl();
			this.gridSplitter = new DevExpress.XtraEditors.SplitterControl();
			this.userGroup = new DevExpress.XtraEditors.GroupControl();
			this.rightsGrid = new DevExpress.XtraGrid.GridControl();
			this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridFlagColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.firstRightColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.explicitGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			((System.ComponentModel.ISupportInitialize)(this.EmptyRepositoryItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection_Rights)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection_Ugo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.primaryTreeList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rightButtonEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rightsTreeList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.objectIcons)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.schemeGroup)).BeginInit();
			this.schemeGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.userGroup)).BeginInit();
			this.userGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rightsGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
			this.SuspendLayout();
			// 
			// primaryTreeList
			// 
			this.primaryTreeList.Appearance.SelectedRow.BackColor = System.Drawing.Color.Transparent;
			this.primaryTreeList.Appearance.SelectedRow.Options.UseBackColor = true;
			this.primaryTreeList.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.nameBand,
            this.ownerBand,
            this.rightsBand,
            this.rightsBand2,
            this.captionBand});
			this.primaryTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.hierarchyColumn,
            this.stateColumn,
            this.typeColumn,
            this.writeColumn,
            this.writeFlagColumn,
            this.ownerColumn,
            this.readBandColumn,
            this.readColumn,
            this.writeBandColumn});
			this.primaryTreeList.Cursor = System.Windows.Forms.Cursors.Default;
			this.primaryTreeList.DataSource = null;
			this.primaryTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.primaryTreeList.KeyFieldName = StringResolver.Decode("", 59493);
			this.primaryTreeList.Location = new System.Drawing.Point(0, 0);
			this.primaryTreeList.Name = StringResolver.Decode("", 62725);
			this.primaryTreeList.OptionsCustomization.AllowBandMoving = false;
			this.primaryTreeList.OptionsCustomization.AllowColumnMoving = false;
			this.primaryTreeList.OptionsCustomization.AllowQuickHideColumns = false;
			this.primaryTreeList.OptionsCustomization.ShowBandsInCustomizationForm = false;
			this.primaryTreeList.OptionsFind.AllowFindPanel = false;
			this.primaryTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.primaryTreeList.OptionsView.AutoWidth = false;
			this.primaryTreeList.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
			this.primaryTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
			this.primaryTreeList.OptionsView.ShowColumns = false;
			this.primaryTreeList.OptionsView.ShowIndicator = false;
			this.primaryTreeList.OptionsView.ShowVertLines = false;
			this.primaryTreeList.Padding = new System.Windows.Forms.Padding(5);
			this.primaryTreeList.ParentFieldName = StringResolver.Decode("", 62444);
			this.primaryTreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rightButtonEdit});
			this.primaryTreeList.RowHeight = 22;
			this.primaryTreeList.Size = new System.Drawing.Size(436, 410);
			this.primaryTreeList.StateImageList = this.imageCollection_Ugo;
			this.primaryTreeList.TabIndex = 0;
			this.primaryTreeList.ToolTipController = this.toolTipController;
			this.primaryTreeList.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.OnUsersTreeGetCellEdit);
			this.primaryTreeList.CustomUnboundColumnData += new DevExpress.XtraTreeList.CustomColumnDataEventHandler(this.OnUserTreeCustomColumnData);
			this.primaryTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnUsersFocusedNodeChanged);
			this.primaryTreeList.CustomColumnSort += new DevExpress.XtraTreeList.CustomColumnSortEventHandler(this.OnCustomColumnSort);
			this.primaryTreeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.OnCustomDrawNodeCell);
			this.primaryTreeList.CustomDrawRow += new DevExpress.XtraTreeList.CustomDrawRowEventHandler(this.OnCustomDrawRow);
			this.primaryTreeList.CustomDrawNodeImages += new DevExpress.XtraTreeList.CustomDrawNodeImagesEventHandler(this.OnCustomDrawNodeImages);
			this.primaryTreeList.PopupMenuShowing += new DevExpress.XtraTreeList.PopupMenuShowingEventHandler(this.OnPopupMenuShowing);
			this.primaryTreeList.CustomRowFilter += new DevExpress.XtraTreeList.CustomRowFilterEventHandler(this.OnUsersRowFilter);
			// 
			// nameBand
			// 
			this.nameBand.AppearanceHeader.Options.UseTextOptions = true;
			this.nameBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.nameBand.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.nameBand.Caption = StringResolver.Decode("", 60282);
			this.nameBand.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
			this.nameBand.Name = StringResolver.Decode("", 59176);
			// 
			// ownerBand
			// 
			this.ownerBand.AppearanceHeader.Options.UseTextOptions = true;
			this.ownerBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.ownerBand.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.ownerBand.Caption = StringResolver.Decode("", 57862);
			this.ownerBand.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
			this.ownerBand.Name = StringResolver.Decode("", 58626);
			// 
			// rightsBand
			// 
			this.rightsBand.AppearanceHeader.Options.UseTextOptions = true;
			this.rightsBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.rightsBand.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.rightsBand.Caption = StringResolver.Decode("", 60531);
			this.rightsBand.Name = StringResolver.Decode("", 61532);
			this.rightsBand.OptionsBand.AllowSize = false;
			this.rightsBand.OptionsBand.FixedWidth = true;
			// 
			// rightsBand2
			// 
			this.rightsBand2.AppearanceHeader.Options.UseTextOptions = true;
			this.rightsBand2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.rightsBand2.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.rightsBand2.Caption = StringResolver.Decode("", 58148);
			this.rightsBand2.Name = StringResolver.Decode("", 62350);
			this.rightsBand2.OptionsBand.AllowSize = false;
			this.rightsBand2.OptionsBand.FixedWidth = true;
			// 
			// captionBand
			// 
			this.captionBand.AppearanceHeader.Options.UseTextOptions = true;
			this.captionBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.captionBand.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.captionBand.Caption = StringResolver.Decode("", 58131);
			this.captionBand.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Right;
			this.captionBand.Name = StringResolver.Decode("", 61459);
			this.captionBand.OptionsBand.AllowSize = false;
			this.captionBand.OptionsBand.FixedWidth = true;
			// 
			// hierarchyColumn
			// 
			this.hierarchyColumn.FieldName = StringResolver.Decode("", 60282);
			this.hierarchyColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
			this.hierarchyColumn.Name = StringResolver.Decode("", 62126);
			this.hierarchyColumn.OptionsColumn.AllowEdit = false;
			this.hierarchyColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.hierarchyColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			this.hierarchyColumn.Visible = true;
			this.hierarchyColumn.VisibleIndex = 0;
			this.hierarchyColumn.Width = 145;
			// 
			// stateColumn
			// 
			this.stateColumn.FieldName = StringResolver.Decode("", 57862);
			this.stateColumn.Name = StringResolver.Decode("", 62957);
			this.stateColumn.OptionsColumn.AllowEdit = false;
			this.stateColumn.OptionsColumn.AllowSort = false;
			this.stateColumn.Visible = true;
			this.stateColumn.VisibleIndex = 0;
			// 
			// typeColumn
			// 
			this.typeColumn.Name = StringResolver.Decode("", 60232);
			this.typeColumn.OptionsColumn.AllowSort = false;
			this.typeColumn.OptionsFilter.AllowAutoFilter = false;
			this.typeColumn.OptionsFilter.AllowFilter = false;
			this.typeColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
			this.typeColumn.Visible = true;
			this.typeColumn.VisibleIndex = 1;
			this.typeColumn.Width = 89;
			// 
			// writeColumn
			// 
			this.writeColumn.Name = StringResolver.Decode("", 62155);
			this.writeColumn.OptionsColumn.AllowSort = false;
			this.writeColumn.OptionsFilter.AllowAutoFilter = false;
			this.writeColumn.OptionsFilter.AllowFilter = false;
			this.writeColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
			this.writeColumn.Visible = true;
			this.writeColumn.VisibleIndex = 4;
			// 
			// writeFlagColumn
			// 
			this.writeFlagColumn.Name = StringResolver.Decode("", 62617);
			this.writeFlagColumn.OptionsColumn.AllowSort = false;
			this.writeFlagColumn.OptionsFilter.AllowAutoFilter = false;
			this.writeFlagColumn.OptionsFilter.AllowFilter = false;
			this.writeFlagColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
			this.writeFlagColumn.Visible = true;
			this.writeFlagColumn.VisibleIndex = 0;
			// 
			// ownerColumn
			// 
			this.ownerColumn.Name = StringResolver.Decode("", 61428);
			this.ownerColumn.OptionsColumn.AllowSort = false;
			this.ownerColumn.OptionsFilter.AllowAutoFilter = false;
			this.ownerColumn.OptionsFilter.AllowFilter = false;
			this.ownerColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
			this.ownerColumn.Visible = true;
			this.ownerColumn.VisibleIndex = 2;
			this.ownerColumn.Width = 67;
			// 
			// readBandColumn
			// 
			this.readBandColumn.Name = StringResolver.Decode("", 57762);
			this.readBandColumn.OptionsColumn.AllowSort = false;
			this.readBandColumn.OptionsFilter.AllowAutoFilter = false;
			this.readBandColumn.OptionsFilter.AllowFilter = false;
			this.readBandColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
			this.readBandColumn.Visible = true;
			this.readBandColumn.VisibleIndex = 5;
			// 
			// readColumn
			// 
			this.readColumn.Name = StringResolver.Decode("", 60820);
			this.readColumn.OptionsColumn.AllowSort = false;
			this.readColumn.OptionsFilter.AllowAutoFilter = false;
			this.readColumn.OptionsFilter.AllowFilter = false;
			this.readColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
			this.readColumn.Visible = true;
			this.readColumn.VisibleIndex = 3;
			// 
			// writeBandColumn
			// 
			this.writeBandColumn.Name = StringResolver.Decode("", 59196);
			this.writeBandColumn.OptionsColumn.AllowSort = false;
			this.writeBandColumn.OptionsFilter.AllowAutoFilter = false;
			this.writeBandColumn.OptionsFilter.AllowFilter = false;
			this.writeBandColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
			this.writeBandColumn.Visible = true;
			this.writeBandColumn.VisibleIndex = 6;
			// 
			// rightButtonEdit
			// 
			this.rightButtonEdit.AutoHeight = false;
			this.rightButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
			this.rightButtonEdit.Name = StringResolver.Decode("", 58072);
			this.rightButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.rightButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnRightButtonClick);
			// 
			// toolTipController
			// 
			this.toolTipController.BeforeShow += new DevExpress.Utils.ToolTipControllerBeforeShowEventHandler(this.ShowCellToolTip);
			// 
			// treeSplitter
			// 
			this.treeSplitter.Dock = System.Windows.Forms.DockStyle.Right;
			this.treeSplitter.Location = new System.Drawing.Point(436, 0);
			this.treeSplitter.Name = "splitter2";
			this.treeSplitter.Size = new System.Drawing.Size(5, 410);
			this.treeSplitter.TabIndex = 3;
			this.treeSplitter.TabStop = false;
			// 
			// captionColumn
			// 
			this.captionColumn.FieldName = StringResolver.Decode("", 60282);
			this.captionColumn.Name = "columnSpecification";
			this.captionColumn.OptionsColumn.AllowEdit = false;
			this.captionColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			this.captionColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
			this.captionColumn.Visible = true;
			this.captionColumn.VisibleIndex = 0;
			this.captionColumn.Width = 139;
			// 
			// gridColumn
			// 
			this.gridColumn.Name = "columnID";
			this.gridColumn.OptionsColumn.AllowSort = false;
			this.gridColumn.OptionsFilter.AllowAutoFilter = false;
			this.gridColumn.OptionsFilter.AllowFilter = false;
			this.gridColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
			this.gridColumn.Visible = true;
			this.gridColumn.VisibleIndex = 1;
			// 
			// rightsTreeList
			// 
			this.rightsTreeList.Bands.AddRange(new DevExpress.XtraTreeList.Columns.TreeListBand[] {
            this.schemeBand,
            this.objectBand});
			this.rightsTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.captionColumn,
            this.gridColumn,
            this.readFlagColumn});
			this.rightsTreeList.Cursor = System.Windows.Forms.Cursors.Default;
			this.rightsTreeList.DataSource = null;
			this.rightsTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rightsTreeList.KeyFieldName = "Id";
			this.rightsTreeList.Location = new System.Drawing.Point(2, 20);
			this.rightsTreeList.Name = "trlSchemes";
			this.rightsTreeList.OptionsCustomization.AllowColumnMoving = false;
			this.rightsTreeList.OptionsCustomization.AllowQuickHideColumns = false;
			this.rightsTreeList.OptionsFind.AllowFindPanel = false;
			this.rightsTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.rightsTreeList.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
			this.rightsTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
			this.rightsTreeList.OptionsView.ShowColumns = false;
			this.rightsTreeList.OptionsView.ShowIndicator = false;
			this.rightsTreeList.ParentFieldName = "ParentId";
			this.rightsTreeList.RowHeight = 22;
			this.rightsTreeList.Size = new System.Drawing.Size(256, 225);
			this.rightsTreeList.StateImageList = this.objectIcons;
			this.rightsTreeList.TabIndex = 2;
			this.rightsTreeList.ToolTipController = this.toolTipController;
			this.rightsTreeList.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.OnSchemesGetCellEdit);
			this.rightsTreeList.CustomUnboundColumnData += new DevExpress.XtraTreeList.CustomColumnDataEventHandler(this.OnTreeCustomColumnData);
			this.rightsTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnSchemesFocusedNodeChanged);
			this.rightsTreeList.CustomDrawNodeImages += new DevExpress.XtraTreeList.CustomDrawNodeImagesEventHandler(this.OnUsersCustomDrawNodeImages);
			this.rightsTreeList.PopupMenuShowing += new DevExpress.XtraTreeList.PopupMenuShowingEventHandler(this.OnPopupMenuShowing);
			// 
			// schemeBand
			// 
			this.schemeBand.AppearanceHeader.Options.UseTextOptions = true;
			this.schemeBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.schemeBand.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.schemeBand.Caption = StringResolver.Decode("", 60282);
			this.schemeBand.Name = "bndScheme";
			// 
			// objectBand
			// 
			this.objectBand.AppearanceHeader.Options.UseTextOptions = true;
			this.objectBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.objectBand.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			this.objectBand.Caption = "УГО";
			this.objectBand.Name = "bndUgo";
			this.objectBand.OptionsBand.AllowSize = false;
			// 
			// readFlagColumn
			// 
			this.readFlagColumn.Name = "columnUgo_IsActive";
			this.readFlagColumn.OptionsColumn.AllowSort = false;
			this.readFlagColumn.OptionsFilter.AllowAutoFilter = false;
			this.readFlagColumn.OptionsFilter.AllowFilter = false;
			this.readFlagColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
			this.readFlagColumn.Visible = true;
			this.readFlagColumn.VisibleIndex = 2;
			// 
			// schemeGroup
			// 
			this.schemeGroup.Controls.Add(this.rightsTreeList);
			this.schemeGroup.Controls.Add(this.gridSplitter);
			this.schemeGroup.Controls.Add(this.userGroup);
			this.schemeGroup.Dock = System.Windows.Forms.DockStyle.Right;
			this.schemeGroup.Location = new System.Drawing.Point(441, 0);
			this.schemeGroup.Name = "groupControl3";
			this.schemeGroup.Size = new System.Drawing.Size(260, 410);
			this.schemeGroup.TabIndex = 6;
			// 
			// gridSplitter
			// 
			this.gridSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.gridSplitter.Location = new System.Drawing.Point(2, 245);
			this.gridSplitter.Name = "splitter1";
			this.gridSplitter.Size = new System.Drawing.Size(256, 5);
			this.gridSplitter.TabIndex = 7;
			this.gridSplitter.TabStop = false;
			// 
			// userGroup
			// 
			this.userGroup.Controls.Add(this.rightsGrid);
			this.userGroup.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.userGroup.Location = new System.Drawing.Point(2, 250);
			this.userGroup.Name = "groupControl2";
			this.userGroup.Size = new System.Drawing.Size(256, 158);
			this.userGroup.TabIndex = 6;
			this.userGroup.Text = "Подключенные пода.";
			// 
			// rightsGrid
			// 
			this.rightsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rightsGrid.Location = new System.Drawing.Point(2, 20);
			this.rightsGrid.MainView = this.gridView;
			this.rightsGrid.Name = "grdUgosOnScheme";
			this.rightsGrid.Size = new System.Drawing.Size(252, 136);
			this.rightsGrid.TabIndex = 0;
			this.rightsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
			// 
			// gridView
			// 
			this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridNameColumn,
            this.gridFlagColumn,
            this.firstRightColumn,
            this.explicitGridColumn});
			this.gridView.GridControl = this.rightsGrid;
			this.gridView.Name = "gridUgosOnScheme";
			this.gridView.OptionsBehavior.Editable = false;
			this.gridView.OptionsCustomization.AllowFilter = false;
			this.gridView.OptionsCustomization.AllowGroup = false;
			this.gridView.OptionsFind.AllowFindPanel = false;
			this.gridView.OptionsMenu.EnableColumnMenu = false;
			this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView.OptionsView.ShowGroupPanel = false;
			this.gridView.OptionsView.ShowIndicator = false;
			this.gridView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.OnRowClick);
			this.gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.DrawRightsCell);
			this.gridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.OnSchemesCustomColumnData);
			this.gridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.FormatColumnText);
			// 
			// gridNameColumn
			// 
			this.gridNameColumn.Caption = StringResolver.Decode("", 60282);
			this.gridNameColumn.FieldName = "UgoSpecification";
			this.gridNameColumn.Name = "UgoSpecification";
			this.gridNameColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			this.gridNameColumn.Visible = true;
			this.gridNameColumn.VisibleIndex = 0;
			this.gridNameColumn.Width = 128;
			// 
			// gridFlagColumn
			// 
			this.gridFlagColumn.Caption = "Ид. схемы";
			this.gridFlagColumn.FieldName = StringResolver.Decode("", 59051);
			this.gridFlagColumn.Name = StringResolver.Decode("", 59051);
			this.gridFlagColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			this.gridFlagColumn.Visible = true;
			this.gridFlagColumn.VisibleIndex = 1;
			// 
			// firstRightColumn
			// 
			this.firstRightColumn.Caption = "Тестовый контроллер в схеме";
			this.firstRightColumn.FieldName = StringResolver.Decode("", 59447);
			this.firstRightColumn.Name = StringResolver.Decode("", 59447);
			this.firstRightColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			this.firstRightColumn.Visible = true;
			this.firstRightColumn.VisibleIndex = 2;
			this.firstRightColumn.Width = 108;
			// 
			// explicitGridColumn
			// 
			this.explicitGridColumn.Caption = "Тестовый контроллер (глоб.)";
			this.explicitGridColumn.FieldName = StringResolver.Decode("", 61864);
			this.explicitGridColumn.Name = StringResolver.Decode("", 61864);
			this.explicitGridColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
			this.explicitGridColumn.Visible = true;
			this.explicitGridColumn.VisibleIndex = 3;
			// 
			// UsersSchemesRightsPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.primaryTreeList);
			this.Controls.Add(this.treeSplitter);
			this.Controls.Add(this.schemeGroup);
			this.Name = "UsersSchemesRightsPanel";
			this.Size = new System.Drawing.Size(701, 410);
			this.Load += new System.EventHandler(this.OnPanelLoad);
			((System.ComponentModel.ISupportInitialize)(this.EmptyRepositoryItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection_Rights)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageCollection_Ugo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.primaryTreeList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rightButtonEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rightsTreeList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.objectIcons)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.schemeGroup)).EndInit();
			this.schemeGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.userGroup)).EndInit();
			this.userGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rightsGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
			this.ResumeLayout(false);

        }

        #endregion

        private TreeList primaryTreeList;
        private TreeListBand nameBand;
        private TreeListBand ownerBand;
        private TreeListBand rightsBand;
        private TreeListBand rightsBand2;
        private TreeListBand captionBand;
        private TreeListColumn hierarchyColumn;
        private TreeListColumn stateColumn;
        private TreeListColumn typeColumn;
        private TreeListColumn writeColumn;
        private TreeListColumn writeFlagColumn;
        private TreeListColumn ownerColumn;
        private TreeListColumn readBandColumn;
        private TreeListColumn readColumn;
        private TreeListColumn writeBandColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit rightButtonEdit;
        private ToolTipController toolTipController;
        private SplitterControl treeSplitter;
        private TreeListColumn captionColumn;
        private TreeListColumn gridColumn;
        private TreeList rightsTreeList;
        private TreeListBand schemeBand;
        private TreeListBand objectBand;
        private TreeListColumn readFlagColumn;
        private SvgImageCollection objectIcons;
        private GroupControl schemeGroup;
        private SplitterControl gridSplitter;
        private GroupControl userGroup;
        private GridControl rightsGrid;
        private GridView gridView;
        private GridColumn gridNameColumn;
        private GridColumn gridFlagColumn;
        private GridColumn firstRightColumn;
        private GridColumn explicitGridColumn;
    }
}
