using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;

namespace AutoGRAPHShell.UI.SchemeUserRightsManager
{
    public partial class UsersSchemesRightsPanel : UserSchemeRightsPanelBase
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            RightsTreeList = new TreeList();
            schemeBand = new TreeListBand();
            userBand = new TreeListBand();
            PrimaryBand = new TreeListBand();
            forbiddenBand = new TreeListBand();
            SecondaryBand = new TreeListBand();
            NameColumn = new TreeListColumn();
            StatusColumn = new TreeListColumn();
            userNameColumn = new TreeListColumn();
            treeNameColumn = new TreeListColumn();
            writeColumn = new TreeListColumn();
            schemeStateColumn = new TreeListColumn();
            treeTypeColumn = new TreeListColumn();
            rightsColumn = new TreeListColumn();
            treeStateColumn = new TreeListColumn();
            rightButtonEdit = new RepositoryItemButtonEdit();
            toolTipController = new ToolTipController(components);
            mainSplitter = new SplitterControl();
            rightTypeColumn = new TreeListColumn();
            rightStateColumn = new TreeListColumn();
            secondaryTreeList = new TreeList();
            readBand = new TreeListBand();
            writeBand = new TreeListBand();
            readColumn = new TreeListColumn();
            rightsImages = new SvgImageCollection(components);
            schemeGroup = new GroupControl();
            groupSplitter = new SplitterControl();
            userGroup = new GroupControl();
            rightsGrid = new GridControl();
            rightsGridView = new GridView();
            gridNameColumn = new GridColumn();
            gridRightColumn = new GridColumn();
            gridTypeColumn = new GridColumn();
            gridStateColumn = new GridColumn();
            ((System.ComponentModel.ISupportInitialize)(EmptyRepositoryItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(imageCollection_Rights)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(imageCollection_Ugo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(RightsTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rightButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rightsImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(schemeGroup)).BeginInit();
            schemeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(userGroup)).BeginInit();
            userGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(rightsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(rightsGridView)).BeginInit();
            SuspendLayout();
            // 
            // RightsTreeList
            // 
            RightsTreeList.Appearance.SelectedRow.BackColor = System.Drawing.Color.Transparent;
            RightsTreeList.Appearance.SelectedRow.Options.UseBackColor = true;
            RightsTreeList.Bands.AddRange(new TreeListBand[] { schemeBand, userBand, PrimaryBand, forbiddenBand, SecondaryBand });
            RightsTreeList.Columns.AddRange(new TreeListColumn[] { NameColumn, StatusColumn, userNameColumn, treeNameColumn, writeColumn, schemeStateColumn, treeTypeColumn, rightsColumn, treeStateColumn });
            RightsTreeList.Cursor = System.Windows.Forms.Cursors.Default;
            RightsTreeList.DataSource = null;
            RightsTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            RightsTreeList.KeyFieldName = "Id";
            RightsTreeList.Location = new System.Drawing.Point(0, 0);
            RightsTreeList.Name = "groupRightsTree";
            RightsTreeList.OptionsCustomization.AllowBandMoving = false;
            RightsTreeList.OptionsCustomization.AllowColumnMoving = false;
            RightsTreeList.OptionsCustomization.AllowQuickHideColumns = false;
            RightsTreeList.OptionsCustomization.ShowBandsInCustomizationForm = false;
            RightsTreeList.OptionsFind.AllowFindPanel = false;
            RightsTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            RightsTreeList.OptionsView.AutoWidth = false;
            RightsTreeList.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            RightsTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            RightsTreeList.OptionsView.ShowColumns = false;
            RightsTreeList.OptionsView.ShowIndicator = false;
            RightsTreeList.OptionsView.ShowVertLines = false;
            RightsTreeList.Padding = new System.Windows.Forms.Padding(5);
            RightsTreeList.ParentFieldName = "ParentId";
            RightsTreeList.RepositoryItems.AddRange(new RepositoryItem[] { rightButtonEdit });
            RightsTreeList.RowHeight = 22;
            RightsTreeList.Size = new System.Drawing.Size(436, 410);
            RightsTreeList.StateImageList = imageCollection_Ugo;
            RightsTreeList.TabIndex = 0;
            RightsTreeList.ToolTipController = toolTipController;
            RightsTreeList.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(OnGetCustomNodeCellEdit);
            RightsTreeList.CustomUnboundColumnData += new DevExpress.XtraTreeList.CustomColumnDataEventHandler(OnCustomColumnData);
            RightsTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(RestartFocusTimer);
            RightsTreeList.CustomColumnSort += new DevExpress.XtraTreeList.CustomColumnSortEventHandler(OnCustomColumnSort);
            RightsTreeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(OnCustomDrawNodeCell);
            RightsTreeList.CustomDrawRow += new DevExpress.XtraTreeList.CustomDrawRowEventHandler(OnCustomDrawRow);
            RightsTreeList.CustomDrawNodeImages += new DevExpress.XtraTreeList.CustomDrawNodeImagesEventHandler(OnCustomDrawNodeImages);
            RightsTreeList.PopupMenuShowing += new DevExpress.XtraTreeList.PopupMenuShowingEventHandler(OnPopupMenuShowing);
            RightsTreeList.CustomRowFilter += new DevExpress.XtraTreeList.CustomRowFilterEventHandler(OnCustomRowFilter);
            // 
            // schemeBand
            // 
            schemeBand.AppearanceHeader.Options.UseTextOptions = true;
            schemeBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            schemeBand.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            schemeBand.Caption = "Объекты";
            schemeBand.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            schemeBand.Name = "schemeBand";
            // 
            // userBand
            // 
            userBand.AppearanceHeader.Options.UseTextOptions = true;
            userBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            userBand.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            userBand.Caption = "Операции_с_объектами";
            userBand.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            userBand.Name = "operationsCommonBand";
            // 
            // PrimaryBand
            // 
            PrimaryBand.AppearanceHeader.Options.UseTextOptions = true;
            PrimaryBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            PrimaryBand.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            PrimaryBand.Caption = "Операции_в_других_схемах";
            PrimaryBand.Name = "otherOperationsBand";
            PrimaryBand.OptionsBand.AllowSize = false;
            PrimaryBand.OptionsBand.FixedWidth = true;
            // 
            // forbiddenBand
            // 
            forbiddenBand.AppearanceHeader.Options.UseTextOptions = true;
            forbiddenBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            forbiddenBand.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            forbiddenBand.Caption = "Операция";
            forbiddenBand.Name = "operationBand";
            forbiddenBand.OptionsBand.AllowSize = false;
            forbiddenBand.OptionsBand.FixedWidth = true;
            // 
            // SecondaryBand
            // 
            SecondaryBand.AppearanceHeader.Options.UseTextOptions = true;
            SecondaryBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            SecondaryBand.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            SecondaryBand.Caption = "Примечание";
            SecondaryBand.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Right;
            SecondaryBand.Name = "noteBand";
            SecondaryBand.OptionsBand.AllowSize = false;
            SecondaryBand.OptionsBand.FixedWidth = true;
            // 
            // NameColumn
            // 
            NameColumn.FieldName = "Name";
            NameColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            NameColumn.Name = "caption";
            NameColumn.OptionsColumn.AllowEdit = false;
            NameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            NameColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            NameColumn.Visible = true;
            NameColumn.VisibleIndex = 0;
            NameColumn.Width = 145;
            // 
            // StatusColumn
            // 
            StatusColumn.FieldName = "ObjectName";
            StatusColumn.Name = "objectName";
            StatusColumn.OptionsColumn.AllowEdit = false;
            StatusColumn.OptionsColumn.AllowSort = false;
            StatusColumn.Visible = true;
            StatusColumn.VisibleIndex = 0;
            // 
            // userNameColumn
            // 
            userNameColumn.Name = "objectNameColumn";
            userNameColumn.OptionsColumn.AllowSort = false;
            userNameColumn.OptionsFilter.AllowAutoFilter = false;
            userNameColumn.OptionsFilter.AllowFilter = false;
            userNameColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
            userNameColumn.Visible = true;
            userNameColumn.VisibleIndex = 1;
            userNameColumn.Width = 89;
            // 
            // treeNameColumn
            // 
            treeNameColumn.Name = "objectColumn";
            treeNameColumn.OptionsColumn.AllowSort = false;
            treeNameColumn.OptionsFilter.AllowAutoFilter = false;
            treeNameColumn.OptionsFilter.AllowFilter = false;
            treeNameColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
            treeNameColumn.Visible = true;
            treeNameColumn.VisibleIndex = 4;
            // 
            // writeColumn
            // 
            writeColumn.Name = "operationDocstateColumn";
            writeColumn.OptionsColumn.AllowSort = false;
            writeColumn.OptionsFilter.AllowAutoFilter = false;
            writeColumn.OptionsFilter.AllowFilter = false;
            writeColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
            writeColumn.Visible = true;
            writeColumn.VisibleIndex = 0;
            // 
            // schemeStateColumn
            // 
            schemeStateColumn.Name = "schemeStateColumn";
            schemeStateColumn.OptionsColumn.AllowSort = false;
            schemeStateColumn.OptionsFilter.AllowAutoFilter = false;
            schemeStateColumn.OptionsFilter.AllowFilter = false;
            schemeStateColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
            schemeStateColumn.Visible = true;
            schemeStateColumn.VisibleIndex = 2;
            schemeStateColumn.Width = 67;
            // 
            // treeTypeColumn
            // 
            treeTypeColumn.Name = "treeTypeColumn";
            treeTypeColumn.OptionsColumn.AllowSort = false;
            treeTypeColumn.OptionsFilter.AllowAutoFilter = false;
            treeTypeColumn.OptionsFilter.AllowFilter = false;
            treeTypeColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
            treeTypeColumn.Visible = true;
            treeTypeColumn.VisibleIndex = 5;
            // 
            // rightsColumn
            // 
            rightsColumn.Name = "operationColumn";
            rightsColumn.OptionsColumn.AllowSort = false;
            rightsColumn.OptionsFilter.AllowAutoFilter = false;
            rightsColumn.OptionsFilter.AllowFilter = false;
            rightsColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
            rightsColumn.Visible = true;
            rightsColumn.VisibleIndex = 3;
            // 
            // treeStateColumn
            // 
            treeStateColumn.Name = "noteColumn";
            treeStateColumn.OptionsColumn.AllowSort = false;
            treeStateColumn.OptionsFilter.AllowAutoFilter = false;
            treeStateColumn.OptionsFilter.AllowFilter = false;
            treeStateColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
            treeStateColumn.Visible = true;
            treeStateColumn.VisibleIndex = 6;
            // 
            // rightButtonEdit
            // 
            rightButtonEdit.AutoHeight = false;
            rightButtonEdit.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Glyph) });
            rightButtonEdit.Name = "operationCellEditor";
            rightButtonEdit.TextEditStyle = TextEditStyles.DisableTextEditor;
            rightButtonEdit.ButtonClick += new ButtonPressedEventHandler(OnRightButtonClick);
            // 
            // toolTipController
            // 
            toolTipController.BeforeShow += new ToolTipControllerBeforeShowEventHandler(ShowTreeListToolTip);
            // 
            // mainSplitter
            // 
            mainSplitter.Dock = System.Windows.Forms.DockStyle.Right;
            mainSplitter.Location = new System.Drawing.Point(436, 0);
            mainSplitter.Name = "mainSplitter";
            mainSplitter.Size = new System.Drawing.Size(5, 410);
            mainSplitter.TabIndex = 3;
            mainSplitter.TabStop = false;
            // 
            // rightTypeColumn
            // 
            rightTypeColumn.FieldName = "Caption";
            rightTypeColumn.Name = "objectColumn";
            rightTypeColumn.OptionsColumn.AllowEdit = false;
            rightTypeColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            rightTypeColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            rightTypeColumn.Visible = true;
            rightTypeColumn.VisibleIndex = 0;
            rightTypeColumn.Width = 139;
            // 
            // rightStateColumn
            // 
            rightStateColumn.Name = "objectNameColumn";
            rightStateColumn.OptionsColumn.AllowSort = false;
            rightStateColumn.OptionsFilter.AllowAutoFilter = false;
            rightStateColumn.OptionsFilter.AllowFilter = false;
            rightStateColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
            rightStateColumn.Visible = true;
            rightStateColumn.VisibleIndex = 1;
            // 
            // secondaryTreeList
            // 
            secondaryTreeList.Bands.AddRange(new TreeListBand[] { readBand, writeBand });
            secondaryTreeList.Columns.AddRange(new TreeListColumn[] { rightTypeColumn, rightStateColumn, readColumn });
            secondaryTreeList.Cursor = System.Windows.Forms.Cursors.Default;
            secondaryTreeList.DataSource = null;
            secondaryTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            secondaryTreeList.KeyFieldName = "UniqId";
            secondaryTreeList.Location = new System.Drawing.Point(2, 20);
            secondaryTreeList.Name = "schemeRightsTree";
            secondaryTreeList.OptionsCustomization.AllowColumnMoving = false;
            secondaryTreeList.OptionsCustomization.AllowQuickHideColumns = false;
            secondaryTreeList.OptionsFind.AllowFindPanel = false;
            secondaryTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            secondaryTreeList.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            secondaryTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            secondaryTreeList.OptionsView.ShowColumns = false;
            secondaryTreeList.OptionsView.ShowIndicator = false;
            secondaryTreeList.ParentFieldName = "UniqParentId";
            secondaryTreeList.RowHeight = 22;
            secondaryTreeList.Size = new System.Drawing.Size(256, 225);
            secondaryTreeList.StateImageList = rightsImages;
            secondaryTreeList.TabIndex = 2;
            secondaryTreeList.ToolTipController = toolTipController;
            secondaryTreeList.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(OnGetCustomNodeCellEdit2);
            secondaryTreeList.CustomUnboundColumnData += new DevExpress.XtraTreeList.CustomColumnDataEventHandler(OnCustomColumnData2);
            secondaryTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(RestartRowFocusTimer);
            secondaryTreeList.CustomDrawNodeImages += new DevExpress.XtraTreeList.CustomDrawNodeImagesEventHandler(OnCustomDrawNodeStateImage);
            secondaryTreeList.PopupMenuShowing += new DevExpress.XtraTreeList.PopupMenuShowingEventHandler(OnPopupMenuShowing);
            // 
            // readBand
            // 
            readBand.AppearanceHeader.Options.UseTextOptions = true;
            readBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            readBand.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            readBand.Caption = "Объекты";
            readBand.Name = "objectRightsCommonBand";
            // 
            // writeBand
            // 
            writeBand.AppearanceHeader.Options.UseTextOptions = true;
            writeBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            writeBand.AppearanceHeader.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            writeBand.Caption = "Права_на_оъекты";
            writeBand.Name = "objectRightsBand";
            writeBand.OptionsBand.AllowSize = false;
            // 
            // readColumn
            // 
            readColumn.Name = "objectRightsColumn";
            readColumn.OptionsColumn.AllowSort = false;
            readColumn.OptionsFilter.AllowAutoFilter = false;
            readColumn.OptionsFilter.AllowFilter = false;
            readColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.Bound;
            readColumn.Visible = true;
            readColumn.VisibleIndex = 2;
            // 
            // schemeGroup
            // 
            schemeGroup.Controls.Add(secondaryTreeList);
            schemeGroup.Controls.Add(groupSplitter);
            schemeGroup.Controls.Add(userGroup);
            schemeGroup.Dock = System.Windows.Forms.DockStyle.Right;
            schemeGroup.Location = new System.Drawing.Point(441, 0);
            schemeGroup.Name = "rightsGroup";
            schemeGroup.Size = new System.Drawing.Size(260, 410);
            schemeGroup.TabIndex = 6;
            // 
            // groupSplitter
            // 
            groupSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            groupSplitter.Location = new System.Drawing.Point(2, 245);
            groupSplitter.Name = "operationsSplit";
            groupSplitter.Size = new System.Drawing.Size(256, 5);
            groupSplitter.TabIndex = 7;
            groupSplitter.TabStop = false;
            // 
            // userGroup
            // 
            userGroup.Controls.Add(rightsGrid);
            userGroup.Dock = System.Windows.Forms.DockStyle.Bottom;
            userGroup.Location = new System.Drawing.Point(2, 250);
            userGroup.Name = "operationsGroup";
            userGroup.Size = new System.Drawing.Size(256, 158);
            userGroup.TabIndex = 6;
            userGroup.Text = "Операции";
            // 
            // rightsGrid
            // 
            rightsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            rightsGrid.Location = new System.Drawing.Point(2, 20);
            rightsGrid.MainView = rightsGridView;
            rightsGrid.Name = "operationsGrid";
            rightsGrid.Size = new System.Drawing.Size(252, 136);
            rightsGrid.TabIndex = 0;
            rightsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { rightsGridView });
            // 
            // rightsGridView
            // 
            rightsGridView.Columns.AddRange(new GridColumn[] { gridNameColumn, gridRightColumn, gridTypeColumn, gridStateColumn });
            rightsGridView.GridControl = rightsGrid;
            rightsGridView.Name = "operationsGridView";
            rightsGridView.OptionsBehavior.Editable = false;
            rightsGridView.OptionsCustomization.AllowFilter = false;
            rightsGridView.OptionsCustomization.AllowGroup = false;
            rightsGridView.OptionsFind.AllowFindPanel = false;
            rightsGridView.OptionsMenu.EnableColumnMenu = false;
            rightsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            rightsGridView.OptionsView.ShowGroupPanel = false;
            rightsGridView.OptionsView.ShowIndicator = false;
            rightsGridView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(OnRowClick);
            rightsGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(OnRowCellCustomDraw);
            rightsGridView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(OnGridColumnGetData);
            rightsGridView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(OnColumnDisplayText);
            // 
            // gridNameColumn
            // 
            gridNameColumn.Caption = "Объекты";
            gridNameColumn.FieldName = "Name";
            gridNameColumn.Name = "objectColumn";
            gridNameColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            gridNameColumn.Visible = true;
            gridNameColumn.VisibleIndex = 0;
            gridNameColumn.Width = 128;
            // 
            // gridRightColumn
            // 
            gridRightColumn.Caption = "Имя_объекта";
            gridRightColumn.FieldName = "ObjectName";
            gridRightColumn.Name = "objectNameColumn";
            gridRightColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            gridRightColumn.Visible = true;
            gridRightColumn.VisibleIndex = 1;
            // 
            // gridTypeColumn
            // 
            gridTypeColumn.Caption = "Состояние_док";
            gridTypeColumn.FieldName = "TextState";
            gridTypeColumn.Name = "operationDocstateColumn";
            gridTypeColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            gridTypeColumn.Visible = true;
            gridTypeColumn.VisibleIndex = 2;
            gridTypeColumn.Width = 108;
            // 
            // gridStateColumn
            // 
            gridStateColumn.Caption = "Доступ_загрузка_другими";
            gridStateColumn.FieldName = "TextMode";
            gridStateColumn.Name = "operationModeColumn";
            gridStateColumn.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            gridStateColumn.Visible = true;
            gridStateColumn.VisibleIndex = 3;
            // 
            // UsersSchemesRightsPanel
            // 
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(RightsTreeList);
            base.Controls.Add(mainSplitter);
            base.Controls.Add(schemeGroup);
            base.Name = "UserSchemeRightsPanelDesktop";
            base.Size = new System.Drawing.Size(701, 410);
            this.Load += new EventHandler(OnLanguageChanged);
            ((System.ComponentModel.ISupportInitialize)(EmptyRepositoryItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(imageCollection_Rights)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(imageCollection_Ugo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(RightsTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rightButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rightsImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(schemeGroup)).EndInit();
            schemeGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(userGroup)).EndInit();
            userGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(rightsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(rightsGridView)).EndInit();
            ResumeLayout(false);
        }
    }
}
