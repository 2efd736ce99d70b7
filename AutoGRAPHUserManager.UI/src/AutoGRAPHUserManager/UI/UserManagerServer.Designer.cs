using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;

namespace AutoGRAPHUserManager.UI
{
    public partial class UserManagerServer
    {
        /// <summary>
        /// Designer layout: every control is created, BeginInit and SuspendLayout run before any
        /// property is set, and EndInit and ResumeLayout run last, so settings apply together
        /// without partial layout passes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(UserManagerServer));
            var editorButtonImageOptions1 = new EditorButtonImageOptions();
            var serializableAppearanceObject1 = new SerializableAppearanceObject();
            var serializableAppearanceObject2 = new SerializableAppearanceObject();
            var serializableAppearanceObject3 = new SerializableAppearanceObject();
            var serializableAppearanceObject4 = new SerializableAppearanceObject();
            var conditionValidationRule1 = new ConditionValidationRule();
            var conditionValidationRule2 = new ConditionValidationRule();
            var conditionValidationRule3 = new ConditionValidationRule();
            var conditionValidationRule4 = new ConditionValidationRule();
            var conditionValidationRule5 = new ConditionValidationRule();
            this.treeStatusColumn = new TreeListColumn();
            this.checkColumn = new TreeListColumn();
            this.treeCheckRepository = new RepositoryItemCheckEdit();
            this.userTree = new DevExpress.XtraTreeList.TreeList();
            this.nameColumn2 = new TreeListColumn();
            this.treeNotesColumn = new TreeListColumn();
            this.serialsColumn = new TreeListColumn();
            this.mainLayoutControl = new LayoutControl();
            this.fileSourceLookUp = new LookUpEdit();
            this.barManager = new BarManager(this.components);
            this.topDock = new BarDockControl();
            this.bottomDock = new BarDockControl();
            this.leftDock = new BarDockControl();
            this.rightDock = new BarDockControl();
            this.copyItem = new BarButtonItem();
            this.deleteUserBarItem = new BarButtonItem();
            this.exportBarItem = new BarButtonItem();
            this.importBarItem = new BarButtonItem();
            this.refreshBarItem = new BarButtonItem();
            this.copyUserItem = new BarButtonItem();
            this.clearAllBarItem = new BarButtonItem();
            this.copyBarItem = new BarButtonItem();
            this.roleLabel = new LabelControl();
            this.expiryLabel = new LabelControl();
            this.expiryCheck = new CheckEdit();
            this.lockCheck = new CheckEdit();
            this.rightsLabel = new LabelControl();
            this.selectAllCheck = new CheckEdit();
            this.clearAllCheck = new CheckEdit();
            this.loginLabel = new LabelControl();
            this.passwordLabel = new LabelControl();
            this.confirmLabel = new LabelControl();
            this.serverLabel = new LabelControl();
            this.portLabel = new LabelControl();
            this.statusLabel = new LabelControl();
            this.hintLabel = new LabelControl();
            this.activeCheck = new CheckEdit();
            this.adminCheck = new CheckEdit();
            this.readCheck = new CheckEdit();
            this.writeCheck = new CheckEdit();
            this.deleteCheck = new CheckEdit();
            this.exportCheck2 = new CheckEdit();
            this.importCheck = new CheckEdit();
            this.printCheck = new CheckEdit();
            this.mailCheck = new CheckEdit();
            this.shareCheck = new CheckEdit();
            this.applyButton2 = new SimpleButton();
            this.cancelButton = new SimpleButton();
            this.exportCheck = new CheckEdit();
            this.progressBar = new ProgressBarControl();
            this.domainEdit = new TextEdit();
            this.applyButton = new SimpleButton();
            this.fileTree = new DevExpress.XtraTreeList.TreeList();
            this.nameColumn = new TreeListColumn();
            this.treeSizeColumn = new TreeListColumn();
            this.statusColumn = new TreeListColumn();
            this.sizeColumn = new TreeListColumn();
            this.actionColumn = new TreeListColumn();
            this.imageCollection = new ImageCollection(this.components);
            this.browseEditRepository = new RepositoryItemButtonEdit();
            this.infoButton = new SimpleButton();
            this.availableDeviceGrid = new GridControl();
            this.availableView = new GridView();
            this.rightsNameColumn = new GridColumn();
            this.enabledColumn = new GridColumn();
            this.enabledCheckRepository = new RepositoryItemCheckEdit();
            this.gridStatusColumn = new GridColumn();
            this.gridNameColumn = new GridColumn();
            this.gridSizeColumn = new GridColumn();
            this.assignedGrid = new GridControl();
            this.assignedView = new GridView();
            this.rightsValueColumn = new GridColumn();
            this.gridLoginColumn = new GridColumn();
            this.gridRightsColumn = new GridColumn();
            this.connectButton = new SimpleButton();
            this.repeatPasswordEdit = new TextEdit();
            this.passwordEdit2 = new TextEdit();
            this.generateButton = new SimpleButton();
            this.confirmPasswordEdit = new TextEdit();
            this.assignButton = new SimpleButton();
            this.addButton2 = new SimpleButton();
            this.removeButton = new SimpleButton();
            this.clearButton = new SimpleButton();
            this.weekScheduleButton = new SimpleButton();
            this.startTimeEdit = new TimeEdit();
            this.startDateEdit = new DateEdit();
            this.activeToCheck = new CheckEdit();
            this.endTimeEdit = new TimeEdit();
            this.endDateEdit = new DateEdit();
            this.activeFromCheck = new CheckEdit();
            this.emailEdit = new TextEdit();
            this.customRightsCheck = new CheckEdit();
            this.readRightCheck = new CheckEdit();
            this.rightCheckThree = new CheckEdit();
            this.editCheck = new CheckEdit();
            this.deviceRightCheck = new CheckEdit();
            this.loginEdit = new TextEdit();
            this.passwordEdit = new TextEdit();
            this.removeUserButton = new SimpleButton();
            this.addButton = new SimpleButton();
            this.credentialsGroup = new LayoutControlGroup();
            this.serverGroup = new LayoutControlGroup();
            this.serverLoginItem = new LayoutControlItem();
            this.serverPasswordItem = new LayoutControlItem();
            this.cancelItem = new LayoutControlItem();
            this.connectItem = new LayoutControlItem();
            this.saveItem = new LayoutControlItem();
            this.mainTabbedGroup = new TabbedControlGroup();
            this.commonFilesGroup = new LayoutControlGroup();
            this.groupINFO_CAPTION = new LayoutControlGroup();
            this.userGridItem = new LayoutControlItem();
            this.rightsGridItem = new LayoutControlItem();
            this.refreshItem = new LayoutControlItem();
            this.fileStatusItem = new LayoutControlItem();
            this.fileNotesItem = new LayoutControlItem();
            this.searchItem = new LayoutControlItem();
            this.addItem = new LayoutControlItem();
            this.moveUpItem = new LayoutControlItem();
            this.overwriteItem = new LayoutControlItem();
            this.flagsGroup = new LayoutControlGroup();
            this.activeItem = new LayoutControlItem();
            this.adminItem = new LayoutControlItem();
            this.readItem = new LayoutControlItem();
            this.writeItem = new LayoutControlItem();
            this.deleteItem = new LayoutControlItem();
            this.exportItemFlag = new LayoutControlItem();
            this.importItemFlag = new LayoutControlItem();
            this.printItem = new LayoutControlItem();
            this.mailItem = new LayoutControlItem();
            this.shareItem = new LayoutControlItem();
            this.extraItem = new LayoutControlItem();
            this.extraTwoItem = new LayoutControlItem();
            this.spacerFourItem = new EmptySpaceItem();
            this.loginLabelItem = new LayoutControlItem();
            this.passwordLabelItem = new LayoutControlItem();
            this.confirmLabelItem = new LayoutControlItem();
            this.serverLabelItem = new LayoutControlItem();
            this.portLabelItem = new LayoutControlItem();
            this.selectAllItem = new LayoutControlItem();
            this.clearAllItem = new LayoutControlItem();
            this.rightsButtonsItem = new LayoutControlItem();
            this.expiryItem = new LayoutControlItem();
            this.lockItem = new LayoutControlItem();
            this.optionsItem = new LayoutControlItem();
            this.filesGroup = new LayoutControlGroup();
            this.fileListItem = new LayoutControlItem();
            this.fileNameItem = new LayoutControlItem();
            this.fileSizeItem = new LayoutControlItem();
            this.fileDateItem = new LayoutControlItem();
            this.fileTypeItem = new LayoutControlItem();
            this.fileOwnerItem = new LayoutControlItem();
            this.fileRightsItem = new LayoutControlItem();
            this.removeItem = new LayoutControlItem();
            this.spacerFiveItem = new EmptySpaceItem();
            this.spacerSixItem = new EmptySpaceItem();
            this.importItem = new LayoutControlItem();
            this.roleLabelItem = new LayoutControlItem();
            this.searchGroup = new LayoutControlGroup();
            this.saveButtonItem = new LayoutControlItem();
            this.closeButtonItem = new LayoutControlItem();
            this.spacerItem = new EmptySpaceItem();
            this.searchButtonItem = new LayoutControlItem();
            this.clearSearchItem = new LayoutControlItem();
            this.exportButtonItem = new LayoutControlItem();
            this.importButtonItem = new LayoutControlItem();
            this.spacerTwoItem = new EmptySpaceItem();
            this.filesLayoutGroup = new LayoutControlGroup();
            this.treeListItem = new LayoutControlItem();
            this.openFileItem = new LayoutControlItem();
            this.progressItem = new LayoutControlItem();
            this.infoItem = new LayoutControlItem();
            this.moveDownItem = new LayoutControlItem();
            this.exportItem = new LayoutControlItem();
            this.helpItem = new LayoutControlItem();
            this.spacerThreeItem = new EmptySpaceItem();
            this.logItem = new LayoutControlItem();
            this.roleItem = new LayoutControlItem();
            this.validationProvider = new DXValidationProvider(this.components);
            this.importDialog = new OpenFileDialog();
            this.saveDialog = new SaveFileDialog();
            this.gridPopupMenu = new PopupMenu(this.components);
            this.rightsContextMenu = new PopupMenu(this.components);
            this.folderBrowserDialog = new FolderBrowserDialog();
            this.gridIdColumn = new GridColumn();
            this.gridRoleColumn = new GridColumn();
            ((ISupportInitialize)(this.treeCheckRepository)).BeginInit();
            ((ISupportInitialize)(this.userTree)).BeginInit();
            ((ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((ISupportInitialize)(this.fileSourceLookUp.Properties)).BeginInit();
            ((ISupportInitialize)(this.barManager)).BeginInit();
            ((ISupportInitialize)(this.expiryCheck.Properties)).BeginInit();
            ((ISupportInitialize)(this.lockCheck.Properties)).BeginInit();
            ((ISupportInitialize)(this.selectAllCheck.Properties)).BeginInit();
            ((ISupportInitialize)(this.clearAllCheck.Properties)).BeginInit();
            ((ISupportInitialize)(this.activeCheck.Properties)).BeginInit();
            ((ISupportInitialize)(this.adminCheck.Properties)).BeginInit();
            ((ISupportInitialize)(this.readCheck.Properties)).BeginInit();
            ((ISupportInitialize)(this.writeCheck.Properties)).BeginInit();
            ((ISupportInitialize)(this.deleteCheck.Properties)).BeginInit();
            ((ISupportInitialize)(this.exportCheck2.Properties)).BeginInit();
            ((ISupportInitialize)(this.importCheck.Properties)).BeginInit();
            ((ISupportInitialize)(this.printCheck.Properties)).BeginInit();
            ((ISupportInitialize)(this.mailCheck.Properties)).BeginInit();
            ((ISupportInitialize)(this.shareCheck.Properties)).BeginInit();
            ((ISupportInitialize)(this.exportCheck.Properties)).BeginInit();
            ((ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            ((ISupportInitialize)(this.domainEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.fileTree)).BeginInit();
            ((ISupportInitialize)(this.imageCollection)).BeginInit();
            ((ISupportInitialize)(this.browseEditRepository)).BeginInit();
            ((ISupportInitialize)(this.availableDeviceGrid)).BeginInit();
            ((ISupportInitialize)(this.availableView)).BeginInit();
            ((ISupportInitialize)(this.enabledCheckRepository)).BeginInit();
            ((ISupportInitialize)(this.assignedGrid)).BeginInit();
            ((ISupportInitialize)(this.assignedView)).BeginInit();
            ((ISupportInitialize)(this.repeatPasswordEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.passwordEdit2.Properties)).BeginInit();
            ((ISupportInitialize)(this.confirmPasswordEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.startTimeEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.startDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((ISupportInitialize)(this.startDateEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.activeToCheck.Properties)).BeginInit();
            ((ISupportInitialize)(this.endTimeEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.endDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((ISupportInitialize)(this.endDateEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.activeFromCheck.Properties)).BeginInit();
            ((ISupportInitialize)(this.emailEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.customRightsCheck.Properties)).BeginInit();
            ((ISupportInitialize)(this.readRightCheck.Properties)).BeginInit();
            ((ISupportInitialize)(this.rightCheckThree.Properties)).BeginInit();
            ((ISupportInitialize)(this.editCheck.Properties)).BeginInit();
            ((ISupportInitialize)(this.deviceRightCheck.Properties)).BeginInit();
            ((ISupportInitialize)(this.loginEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.passwordEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.credentialsGroup)).BeginInit();
            ((ISupportInitialize)(this.serverGroup)).BeginInit();
            ((ISupportInitialize)(this.serverLoginItem)).BeginInit();
            ((ISupportInitialize)(this.serverPasswordItem)).BeginInit();
            ((ISupportInitialize)(this.cancelItem)).BeginInit();
            ((ISupportInitialize)(this.connectItem)).BeginInit();
            ((ISupportInitialize)(this.saveItem)).BeginInit();
            ((ISupportInitialize)(this.mainTabbedGroup)).BeginInit();
            ((ISupportInitialize)(this.commonFilesGroup)).BeginInit();
            ((ISupportInitialize)(this.groupINFO_CAPTION)).BeginInit();
            ((ISupportInitialize)(this.userGridItem)).BeginInit();
            ((ISupportInitialize)(this.rightsGridItem)).BeginInit();
            ((ISupportInitialize)(this.refreshItem)).BeginInit();
            ((ISupportInitialize)(this.fileStatusItem)).BeginInit();
            ((ISupportInitialize)(this.fileNotesItem)).BeginInit();
            ((ISupportInitialize)(this.searchItem)).BeginInit();
            ((ISupportInitialize)(this.addItem)).BeginInit();
            ((ISupportInitialize)(this.moveUpItem)).BeginInit();
            ((ISupportInitialize)(this.overwriteItem)).BeginInit();
            ((ISupportInitialize)(this.flagsGroup)).BeginInit();
            ((ISupportInitialize)(this.activeItem)).BeginInit();
            ((ISupportInitialize)(this.adminItem)).BeginInit();
            ((ISupportInitialize)(this.readItem)).BeginInit();
            ((ISupportInitialize)(this.writeItem)).BeginInit();
            ((ISupportInitialize)(this.deleteItem)).BeginInit();
            ((ISupportInitialize)(this.exportItemFlag)).BeginInit();
            ((ISupportInitialize)(this.importItemFlag)).BeginInit();
            ((ISupportInitialize)(this.printItem)).BeginInit();
            ((ISupportInitialize)(this.mailItem)).BeginInit();
            ((ISupportInitialize)(this.shareItem)).BeginInit();
            ((ISupportInitialize)(this.extraItem)).BeginInit();
            ((ISupportInitialize)(this.extraTwoItem)).BeginInit();
            ((ISupportInitialize)(this.spacerFourItem)).BeginInit();
            ((ISupportInitialize)(this.loginLabelItem)).BeginInit();
            ((ISupportInitialize)(this.passwordLabelItem)).BeginInit();
            ((ISupportInitialize)(this.confirmLabelItem)).BeginInit();
            ((ISupportInitialize)(this.serverLabelItem)).BeginInit();
            ((ISupportInitialize)(this.portLabelItem)).BeginInit();
            ((ISupportInitialize)(this.selectAllItem)).BeginInit();
            ((ISupportInitialize)(this.clearAllItem)).BeginInit();
            ((ISupportInitialize)(this.rightsButtonsItem)).BeginInit();
            ((ISupportInitialize)(this.expiryItem)).BeginInit();
            ((ISupportInitialize)(this.lockItem)).BeginInit();
            ((ISupportInitialize)(this.optionsItem)).BeginInit();
            ((ISupportInitialize)(this.filesGroup)).BeginInit();
            ((ISupportInitialize)(this.fileListItem)).BeginInit();
            ((ISupportInitialize)(this.fileNameItem)).BeginInit();
            ((ISupportInitialize)(this.fileSizeItem)).BeginInit();
            ((ISupportInitialize)(this.fileDateItem)).BeginInit();
            ((ISupportInitialize)(this.fileTypeItem)).BeginInit();
            ((ISupportInitialize)(this.fileOwnerItem)).BeginInit();
            ((ISupportInitialize)(this.fileRightsItem)).BeginInit();
            ((ISupportInitialize)(this.removeItem)).BeginInit();
            ((ISupportInitialize)(this.spacerFiveItem)).BeginInit();
            ((ISupportInitialize)(this.spacerSixItem)).BeginInit();
            ((ISupportInitialize)(this.importItem)).BeginInit();
            ((ISupportInitialize)(this.roleLabelItem)).BeginInit();
            ((ISupportInitialize)(this.searchGroup)).BeginInit();
            ((ISupportInitialize)(this.saveButtonItem)).BeginInit();
            ((ISupportInitialize)(this.closeButtonItem)).BeginInit();
            ((ISupportInitialize)(this.spacerItem)).BeginInit();
            ((ISupportInitialize)(this.searchButtonItem)).BeginInit();
            ((ISupportInitialize)(this.clearSearchItem)).BeginInit();
            ((ISupportInitialize)(this.exportButtonItem)).BeginInit();
            ((ISupportInitialize)(this.importButtonItem)).BeginInit();
            ((ISupportInitialize)(this.spacerTwoItem)).BeginInit();
            ((ISupportInitialize)(this.filesLayoutGroup)).BeginInit();
            ((ISupportInitialize)(this.treeListItem)).BeginInit();
            ((ISupportInitialize)(this.openFileItem)).BeginInit();
            ((ISupportInitialize)(this.progressItem)).BeginInit();
            ((ISupportInitialize)(this.infoItem)).BeginInit();
            ((ISupportInitialize)(this.moveDownItem)).BeginInit();
            ((ISupportInitialize)(this.exportItem)).BeginInit();
            ((ISupportInitialize)(this.helpItem)).BeginInit();
            ((ISupportInitialize)(this.spacerThreeItem)).BeginInit();
            ((ISupportInitialize)(this.logItem)).BeginInit();
            ((ISupportInitialize)(this.roleItem)).BeginInit();
            ((ISupportInitialize)(this.validationProvider)).BeginInit();
            ((ISupportInitialize)(this.gridPopupMenu)).BeginInit();
            ((ISupportInitialize)(this.rightsContextMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // treeStatusColumn
            // 
            this.treeStatusColumn.Caption = StringResources.GetString(10350);
            this.treeStatusColumn.FieldName = StringResources.GetString(15656);
            this.treeStatusColumn.Name = StringResources.GetString(15662);
            // 
            // checkColumn
            // 
            this.checkColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.checkColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.checkColumn.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            this.checkColumn.Caption = StringResources.GetString(15677);
            this.checkColumn.ColumnEdit = this.treeCheckRepository;
            this.checkColumn.FieldName = StringResources.GetString(15669);
            this.checkColumn.Name = StringResources.GetString(15695);
            this.checkColumn.OptionsColumn.FixedWidth = true;
            this.checkColumn.OptionsFilter.AllowAutoFilter = false;
            this.checkColumn.OptionsFilter.AllowFilter = false;
            this.checkColumn.Visible = true;
            this.checkColumn.VisibleIndex = 4;
            this.checkColumn.Width = 50;
            // 
            // treeCheckRepository
            // 
            this.treeCheckRepository.AutoHeight = false;
            this.treeCheckRepository.Caption = StringResources.GetString(8459);
            this.treeCheckRepository.Name = StringResources.GetString(15711);
            // 
            // userTree
            // 
            this.userTree.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.userTree.Appearance.SelectedRow.Font = new System.Drawing.Font(StringResources.GetString(9708), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.userTree.Appearance.SelectedRow.Options.UseFont = true;
            this.userTree.Columns.AddRange(new TreeListColumn[] {
            this.nameColumn2,
            this.treeNotesColumn,
            this.serialsColumn});
            this.userTree.DataSource = null;
            this.userTree.KeyFieldName = StringResources.GetString(10913);
            this.userTree.Location = new System.Drawing.Point(4, 4);
            this.userTree.Name = StringResources.GetString(15722);
            this.userTree.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Smart;
            this.userTree.OptionsView.ShowAutoFilterRow = true;
            this.userTree.OptionsView.ShowHorzLines = false;
            this.userTree.OptionsView.ShowIndicator = false;
            this.userTree.OptionsView.ShowRoot = false;
            this.userTree.OptionsView.ShowVertLines = false;
            this.userTree.ParentFieldName = StringResources.GetString(15716);
            this.userTree.Size = new System.Drawing.Size(214, 411);
            this.userTree.TabIndex = 0;
            this.userTree.GetNodeDisplayValue += new DevExpress.XtraTreeList.GetNodeDisplayValueEventHandler(this.GetUserSerialsDisplayValue);
            this.userTree.BeforeCollapse += new DevExpress.XtraTreeList.BeforeCollapseEventHandler(this.HandleBeforeCollapse);
            this.userTree.BeforeFocusNode += new DevExpress.XtraTreeList.BeforeFocusNodeEventHandler(this.OnBeforeFocusNode);
            this.userTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
            this.userTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.CustomDrawUserCell);
            // 
            // nameColumn2
            // 
            this.nameColumn2.Caption = StringResources.GetString(11023);
            this.nameColumn2.FieldName = StringResources.GetString(10425);
            this.nameColumn2.Name = StringResources.GetString(15728);
            this.nameColumn2.OptionsColumn.AllowEdit = false;
            this.nameColumn2.OptionsColumn.ReadOnly = true;
            this.nameColumn2.OptionsFilter.AutoFilterCondition = DevExpress.XtraTreeList.Columns.AutoFilterCondition.Contains;
            this.nameColumn2.Visible = true;
            this.nameColumn2.VisibleIndex = 0;
            // 
            // treeNotesColumn
            // 
            this.treeNotesColumn.Caption = StringResources.GetString(10350);
            this.treeNotesColumn.FieldName = StringResources.GetString(15758);
            this.treeNotesColumn.Name = StringResources.GetString(15751);
            // 
            // serialsColumn
            // 
            this.serialsColumn.AppearanceCell.Options.UseTextOptions = true;
            this.serialsColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.serialsColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.serialsColumn.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            this.serialsColumn.Caption = StringResources.GetString(9244);
            this.serialsColumn.FieldName = StringResources.GetString(15763);
            this.serialsColumn.Name = StringResources.GetString(15791);
            this.serialsColumn.OptionsColumn.AllowEdit = false;
            this.serialsColumn.OptionsColumn.FixedWidth = true;
            this.serialsColumn.OptionsFilter.AllowAutoFilter = false;
            this.serialsColumn.OptionsFilter.AllowFilter = false;
            this.serialsColumn.Visible = true;
            this.serialsColumn.VisibleIndex = 1;
            this.serialsColumn.Width = 45;
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.AllowCustomization = false;
            this.mainLayoutControl.Controls.Add(this.fileSourceLookUp);
            this.mainLayoutControl.Controls.Add(this.roleLabel);
            this.mainLayoutControl.Controls.Add(this.expiryLabel);
            this.mainLayoutControl.Controls.Add(this.expiryCheck);
            this.mainLayoutControl.Controls.Add(this.lockCheck);
            this.mainLayoutControl.Controls.Add(this.rightsLabel);
            this.mainLayoutControl.Controls.Add(this.selectAllCheck);
            this.mainLayoutControl.Controls.Add(this.clearAllCheck);
            this.mainLayoutControl.Controls.Add(this.loginLabel);
            this.mainLayoutControl.Controls.Add(this.passwordLabel);
            this.mainLayoutControl.Controls.Add(this.confirmLabel);
            this.mainLayoutControl.Controls.Add(this.serverLabel);
            this.mainLayoutControl.Controls.Add(this.portLabel);
            this.mainLayoutControl.Controls.Add(this.statusLabel);
            this.mainLayoutControl.Controls.Add(this.hintLabel);
            this.mainLayoutControl.Controls.Add(this.activeCheck);
            this.mainLayoutControl.Controls.Add(this.adminCheck);
            this.mainLayoutControl.Controls.Add(this.readCheck);
            this.mainLayoutControl.Controls.Add(this.writeCheck);
            this.mainLayoutControl.Controls.Add(this.deleteCheck);
            this.mainLayoutControl.Controls.Add(this.exportCheck2);
            this.mainLayoutControl.Controls.Add(this.importCheck);
            this.mainLayoutControl.Controls.Add(this.printCheck);
            this.mainLayoutControl.Controls.Add(this.mailCheck);
            this.mainLayoutControl.Controls.Add(this.shareCheck);
            this.mainLayoutControl.Controls.Add(this.applyButton2);
            this.mainLayoutControl.Controls.Add(this.cancelButton);
            this.mainLayoutControl.Controls.Add(this.exportCheck);
            this.mainLayoutControl.Controls.Add(this.progressBar);
            this.mainLayoutControl.Controls.Add(this.domainEdit);
            this.mainLayoutControl.Controls.Add(this.applyButton);
            this.mainLayoutControl.Controls.Add(this.fileTree);
            this.mainLayoutControl.Controls.Add(this.infoButton);
            this.mainLayoutControl.Controls.Add(this.availableDeviceGrid);
            this.mainLayoutControl.Controls.Add(this.assignedGrid);
            this.mainLayoutControl.Controls.Add(this.connectButton);
            this.mainLayoutControl.Controls.Add(this.repeatPasswordEdit);
            this.mainLayoutControl.Controls.Add(this.passwordEdit2);
            this.mainLayoutControl.Controls.Add(this.generateButton);
            this.mainLayoutControl.Controls.Add(this.userTree);
            this.mainLayoutControl.Controls.Add(this.confirmPasswordEdit);
            this.mainLayoutControl.Controls.Add(this.assignButton);
            this.mainLayoutControl.Controls.Add(this.addButton2);
            this.mainLayoutControl.Controls.Add(this.removeButton);
            this.mainLayoutControl.Controls.Add(this.clearButton);
            this.mainLayoutControl.Controls.Add(this.weekScheduleButton);
            this.mainLayoutControl.Controls.Add(this.startTimeEdit);
            this.mainLayoutControl.Controls.Add(this.startDateEdit);
            this.mainLayoutControl.Controls.Add(this.activeToCheck);
            this.mainLayoutControl.Controls.Add(this.endTimeEdit);
            this.mainLayoutControl.Controls.Add(this.endDateEdit);
            this.mainLayoutControl.Controls.Add(this.activeFromCheck);
            this.mainLayoutControl.Controls.Add(this.emailEdit);
            this.mainLayoutControl.Controls.Add(this.customRightsCheck);
            this.mainLayoutControl.Controls.Add(this.readRightCheck);
            this.mainLayoutControl.Controls.Add(this.rightCheckThree);
            this.mainLayoutControl.Controls.Add(this.editCheck);
            this.mainLayoutControl.Controls.Add(this.deviceRightCheck);
            this.mainLayoutControl.Controls.Add(this.loginEdit);
            this.mainLayoutControl.Controls.Add(this.passwordEdit);
            this.mainLayoutControl.Controls.Add(this.removeUserButton);
            this.mainLayoutControl.Controls.Add(this.addButton);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = StringResources.GetString(15611);
            this.mainLayoutControl.Root = this.credentialsGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(802, 547);
            this.mainLayoutControl.TabIndex = 2;
            // 
            // fileSourceLookUp
            // 
            this.fileSourceLookUp.Location = new System.Drawing.Point(408, 521);
            this.fileSourceLookUp.MenuManager = this.barManager;
            this.fileSourceLookUp.Name = StringResources.GetString(15626);
            this.fileSourceLookUp.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.fileSourceLookUp.Properties.Columns.AddRange(new LookUpColumnInfo[] {
            new LookUpColumnInfo(StringResources.GetString(15620), StringResources.GetString(15644))});
            this.fileSourceLookUp.Properties.DisplayMember = StringResources.GetString(15620);
            this.fileSourceLookUp.Properties.ShowFooter = false;
            this.fileSourceLookUp.Properties.ShowHeader = false;
            this.fileSourceLookUp.Properties.ShowLines = false;
            this.fileSourceLookUp.Properties.ValueMember = StringResources.GetString(15634);
            this.fileSourceLookUp.Size = new System.Drawing.Size(110, 20);
            this.fileSourceLookUp.StyleController = this.mainLayoutControl;
            this.fileSourceLookUp.TabIndex = 52;
            this.fileSourceLookUp.EditValueChanging += new ChangingEventHandler(this.OnFileSourceChanging);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.topDock);
            this.barManager.DockControls.Add(this.bottomDock);
            this.barManager.DockControls.Add(this.leftDock);
            this.barManager.DockControls.Add(this.rightDock);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new BarItem[] {
            this.copyItem,
            this.deleteUserBarItem,
            this.exportBarItem,
            this.importBarItem,
            this.refreshBarItem,
            this.copyUserItem,
            this.clearAllBarItem,
            this.copyBarItem});
            this.barManager.MaxItemId = 8;
            // 
            // topDock
            // 
            this.topDock.CausesValidation = false;
            this.topDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.topDock.Location = new System.Drawing.Point(0, 0);
            this.topDock.Manager = this.barManager;
            this.topDock.Size = new System.Drawing.Size(802, 0);
            // 
            // bottomDock
            // 
            this.bottomDock.CausesValidation = false;
            this.bottomDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomDock.Location = new System.Drawing.Point(0, 547);
            this.bottomDock.Manager = this.barManager;
            this.bottomDock.Size = new System.Drawing.Size(802, 0);
            // 
            // leftDock
            // 
            this.leftDock.CausesValidation = false;
            this.leftDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftDock.Location = new System.Drawing.Point(0, 0);
            this.leftDock.Manager = this.barManager;
            this.leftDock.Size = new System.Drawing.Size(0, 547);
            // 
            // rightDock
            // 
            this.rightDock.CausesValidation = false;
            this.rightDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightDock.Location = new System.Drawing.Point(802, 0);
            this.rightDock.Manager = this.barManager;
            this.rightDock.Size = new System.Drawing.Size(0, 547);
            // 
            // copyItem
            // 
            this.copyItem.Caption = StringResources.GetString(16007);
            this.copyItem.Id = 0;
            this.copyItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(16019))));
            this.copyItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(16053))));
            this.copyItem.Name = StringResources.GetString(16108);
            this.copyItem.ItemClick += new ItemClickEventHandler(this.OnPrimaryButtonClick);
            // 
            // deleteUserBarItem
            // 
            this.deleteUserBarItem.Caption = StringResources.GetString(16123);
            this.deleteUserBarItem.Id = 1;
            this.deleteUserBarItem.Name = StringResources.GetString(16143);
            this.deleteUserBarItem.ItemClick += new ItemClickEventHandler(this.CopySelectedToClipboard);
            // 
            // exportBarItem
            // 
            this.exportBarItem.Caption = StringResources.GetString(16147);
            this.exportBarItem.Id = 2;
            this.exportBarItem.Name = StringResources.GetString(16188);
            this.exportBarItem.ItemClick += new ItemClickEventHandler(this.CopySelectedToClipboard);
            // 
            // importBarItem
            // 
            this.importBarItem.Caption = StringResources.GetString(16205);
            this.importBarItem.Id = 3;
            this.importBarItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(16196))));
            this.importBarItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(16250))));
            this.importBarItem.Name = StringResources.GetString(16277);
            this.importBarItem.ItemClick += new ItemClickEventHandler(this.ApplyStateToSelected);
            // 
            // refreshBarItem
            // 
            this.refreshBarItem.Caption = StringResources.GetString(16312);
            this.refreshBarItem.Id = 4;
            this.refreshBarItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(16304))));
            this.refreshBarItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(16343))));
            this.refreshBarItem.Name = StringResources.GetString(14339);
            this.refreshBarItem.ItemClick += new ItemClickEventHandler(this.ApplyStateToSelected);
            // 
            // copyUserItem
            // 
            this.copyUserItem.Caption = StringResources.GetString(14359);
            this.copyUserItem.Id = 5;
            this.copyUserItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(14392))));
            this.copyUserItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(14430))));
            this.copyUserItem.Name = StringResources.GetString(14473);
            this.copyUserItem.ItemClick += new ItemClickEventHandler(this.OnSecondaryButtonClick);
            // 
            // clearAllBarItem
            // 
            this.clearAllBarItem.Caption = StringResources.GetString(16123);
            this.clearAllBarItem.Id = 6;
            this.clearAllBarItem.Name = StringResources.GetString(14492);
            this.clearAllBarItem.ItemClick += new ItemClickEventHandler(this.CopySelectedToClipboard);
            // 
            // copyBarItem
            // 
            this.copyBarItem.Caption = StringResources.GetString(16147);
            this.copyBarItem.Id = 7;
            this.copyBarItem.Name = StringResources.GetString(14501);
            this.copyBarItem.ItemClick += new ItemClickEventHandler(this.CopySelectedToClipboard);
            // 
            // roleLabel
            // 
            this.roleLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.roleLabel.Location = new System.Drawing.Point(493, 385);
            this.roleLabel.Name = StringResources.GetString(14539);
            this.roleLabel.Size = new System.Drawing.Size(295, 13);
            this.roleLabel.StyleController = this.mainLayoutControl;
            this.roleLabel.TabIndex = 51;
            // 
            // expiryLabel
            // 
            this.expiryLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.expiryLabel.Location = new System.Drawing.Point(500, 355);
            this.expiryLabel.Name = StringResources.GetString(14552);
            this.expiryLabel.Size = new System.Drawing.Size(146, 13);
            this.expiryLabel.StyleController = this.mainLayoutControl;
            this.expiryLabel.TabIndex = 50;
            this.expiryLabel.Text = StringResources.GetString(9270);
            // 
            // expiryCheck
            // 
            this.expiryCheck.Location = new System.Drawing.Point(720, 355);
            this.expiryCheck.MenuManager = this.barManager;
            this.expiryCheck.Name = StringResources.GetString(9309);
            this.expiryCheck.Properties.Caption = "";
            this.expiryCheck.Properties.GlyphAlignment = HorzAlignment.Center;
            this.expiryCheck.Size = new System.Drawing.Size(61, 19);
            this.expiryCheck.StyleController = this.mainLayoutControl;
            this.expiryCheck.TabIndex = 49;
            this.expiryCheck.CheckedChanged += new EventHandler(this.OnSettingsChanged);
            // 
            // lockCheck
            // 
            this.lockCheck.Location = new System.Drawing.Point(650, 355);
            this.lockCheck.MenuManager = this.barManager;
            this.lockCheck.Name = StringResources.GetString(9324);
            this.lockCheck.Properties.Caption = "";
            this.lockCheck.Properties.GlyphAlignment = HorzAlignment.Center;
            this.lockCheck.Size = new System.Drawing.Size(66, 19);
            this.lockCheck.StyleController = this.mainLayoutControl;
            this.lockCheck.TabIndex = 48;
            this.lockCheck.CheckedChanged += new EventHandler(this.OnSettingsChanged);
            // 
            // rightsLabel
            // 
            this.rightsLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.rightsLabel.Location = new System.Drawing.Point(500, 332);
            this.rightsLabel.Name = StringResources.GetString(9339);
            this.rightsLabel.Size = new System.Drawing.Size(146, 13);
            this.rightsLabel.StyleController = this.mainLayoutControl;
            this.rightsLabel.TabIndex = 47;
            this.rightsLabel.Text = StringResources.GetString(9334);
            this.rightsLabel.ToolTip = StringResources.GetString(9369);
            // 
            // selectAllCheck
            // 
            this.selectAllCheck.Location = new System.Drawing.Point(720, 332);
            this.selectAllCheck.MenuManager = this.barManager;
            this.selectAllCheck.Name = StringResources.GetString(9362);
            this.selectAllCheck.Properties.Caption = "";
            this.selectAllCheck.Properties.GlyphAlignment = HorzAlignment.Center;
            this.selectAllCheck.Size = new System.Drawing.Size(61, 19);
            this.selectAllCheck.StyleController = this.mainLayoutControl;
            this.selectAllCheck.TabIndex = 46;
            this.selectAllCheck.CheckedChanged += new EventHandler(this.OnSettingsChanged);
            // 
            // clearAllCheck
            // 
            this.clearAllCheck.Location = new System.Drawing.Point(650, 332);
            this.clearAllCheck.MenuManager = this.barManager;
            this.clearAllCheck.Name = StringResources.GetString(9391);
            this.clearAllCheck.Properties.Caption = "";
            this.clearAllCheck.Properties.GlyphAlignment = HorzAlignment.Center;
            this.clearAllCheck.Size = new System.Drawing.Size(66, 19);
            this.clearAllCheck.StyleController = this.mainLayoutControl;
            this.clearAllCheck.TabIndex = 45;
            this.clearAllCheck.CheckedChanged += new EventHandler(this.OnSettingsChanged);
            // 
            // loginLabel
            // 
            this.loginLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.loginLabel.Location = new System.Drawing.Point(500, 309);
            this.loginLabel.Name = StringResources.GetString(9404);
            this.loginLabel.Size = new System.Drawing.Size(146, 13);
            this.loginLabel.StyleController = this.mainLayoutControl;
            this.loginLabel.TabIndex = 38;
            this.loginLabel.Text = StringResources.GetString(9416);
            this.loginLabel.ToolTip = StringResources.GetString(9426);
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.passwordLabel.Location = new System.Drawing.Point(500, 286);
            this.passwordLabel.Name = StringResources.GetString(9431);
            this.passwordLabel.Size = new System.Drawing.Size(146, 13);
            this.passwordLabel.StyleController = this.mainLayoutControl;
            this.passwordLabel.TabIndex = 35;
            this.passwordLabel.Text = StringResources.GetString(9447);
            this.passwordLabel.ToolTip = StringResources.GetString(9484);
            // 
            // confirmLabel
            // 
            this.confirmLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.confirmLabel.Location = new System.Drawing.Point(500, 263);
            this.confirmLabel.Name = StringResources.GetString(9477);
            this.confirmLabel.Size = new System.Drawing.Size(146, 13);
            this.confirmLabel.StyleController = this.mainLayoutControl;
            this.confirmLabel.TabIndex = 32;
            this.confirmLabel.Text = StringResources.GetString(9491);
            this.confirmLabel.ToolTip = StringResources.GetString(9535);
            // 
            // serverLabel
            // 
            this.serverLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.serverLabel.Location = new System.Drawing.Point(500, 240);
            this.serverLabel.Name = StringResources.GetString(9544);
            this.serverLabel.Size = new System.Drawing.Size(146, 13);
            this.serverLabel.StyleController = this.mainLayoutControl;
            this.serverLabel.TabIndex = 29;
            this.serverLabel.Text = StringResources.GetString(9539);
            this.serverLabel.ToolTip = StringResources.GetString(9582);
            // 
            // portLabel
            // 
            this.portLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.portLabel.Location = new System.Drawing.Point(500, 217);
            this.portLabel.Name = StringResources.GetString(9827);
            this.portLabel.Size = new System.Drawing.Size(146, 13);
            this.portLabel.StyleController = this.mainLayoutControl;
            this.portLabel.TabIndex = 26;
            this.portLabel.Text = StringResources.GetString(9855);
            this.portLabel.ToolTip = StringResources.GetString(9369);
            // 
            // statusLabel
            // 
            this.statusLabel.Appearance.Options.UseTextOptions = true;
            this.statusLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.statusLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.statusLabel.Location = new System.Drawing.Point(650, 198);
            this.statusLabel.Name = StringResources.GetString(9870);
            this.statusLabel.Size = new System.Drawing.Size(66, 15);
            this.statusLabel.StyleController = this.mainLayoutControl;
            this.statusLabel.TabIndex = 24;
            this.statusLabel.Text = StringResources.GetString(9884);
            // 
            // hintLabel
            // 
            this.hintLabel.Appearance.Options.UseTextOptions = true;
            this.hintLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.hintLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.hintLabel.Location = new System.Drawing.Point(720, 198);
            this.hintLabel.Name = StringResources.GetString(9877);
            this.hintLabel.Size = new System.Drawing.Size(61, 15);
            this.hintLabel.StyleController = this.mainLayoutControl;
            this.hintLabel.TabIndex = 25;
            this.hintLabel.Text = StringResources.GetString(9891);
            // 
            // activeCheck
            // 
            this.activeCheck.Location = new System.Drawing.Point(720, 263);
            this.activeCheck.MenuManager = this.barManager;
            this.activeCheck.Name = StringResources.GetString(9914);
            this.activeCheck.Properties.Caption = "";
            this.activeCheck.Properties.GlyphAlignment = HorzAlignment.Center;
            this.activeCheck.Size = new System.Drawing.Size(61, 19);
            this.activeCheck.StyleController = this.mainLayoutControl;
            this.activeCheck.TabIndex = 34;
            this.activeCheck.CheckedChanged += new EventHandler(this.OnSettingsChanged);
            // 
            // adminCheck
            // 
            this.adminCheck.Location = new System.Drawing.Point(720, 217);
            this.adminCheck.MenuManager = this.barManager;
            this.adminCheck.Name = StringResources.GetString(9911);
            this.adminCheck.Properties.Caption = "";
            this.adminCheck.Properties.GlyphAlignment = HorzAlignment.Center;
            this.adminCheck.Size = new System.Drawing.Size(61, 19);
            this.adminCheck.StyleController = this.mainLayoutControl;
            this.adminCheck.TabIndex = 28;
            this.adminCheck.CheckedChanged += new EventHandler(this.OnSettingsChanged);
            // 
            // readCheck
            // 
            this.readCheck.Location = new System.Drawing.Point(720, 286);
            this.readCheck.MenuManager = this.barManager;
            this.readCheck.Name = StringResources.GetString(9925);
            this.readCheck.Properties.Caption = "";
            this.readCheck.Properties.GlyphAlignment = HorzAlignment.Center;
            this.readCheck.Size = new System.Drawing.Size(61, 19);
            this.readCheck.StyleController = this.mainLayoutControl;
            this.readCheck.TabIndex = 37;
            this.readCheck.CheckedChanged += new EventHandler(this.OnSettingsChanged);
            // 
            // writeCheck
            // 
            this.writeCheck.Location = new System.Drawing.Point(720, 240);
            this.writeCheck.MenuManager = this.barManager;
            this.writeCheck.Name = StringResources.GetString(9943);
            this.writeCheck.Properties.Caption = "";
            this.writeCheck.Properties.GlyphAlignment = HorzAlignment.Center;
            this.writeCheck.Size = new System.Drawing.Size(61, 19);
            this.writeCheck.StyleController = this.mainLayoutControl;
            this.writeCheck.TabIndex = 31;
            this.writeCheck.CheckedChanged += new EventHandler(this.OnSettingsChanged);
            // 
            // deleteCheck
            // 
            this.deleteCheck.Location = new System.Drawing.Point(650, 240);
            this.deleteCheck.MenuManager = this.barManager;
            this.deleteCheck.Name = StringResources.GetString(9976);
            this.deleteCheck.Properties.Caption = "";
            this.deleteCheck.Properties.GlyphAlignment = HorzAlignment.Center;
            this.deleteCheck.Size = new System.Drawing.Size(66, 19);
            this.deleteCheck.StyleController = this.mainLayoutControl;
            this.deleteCheck.TabIndex = 30;
            this.deleteCheck.CheckedChanged += new EventHandler(this.OnSettingsChanged);
            // 
            // exportCheck2
            // 
            this.exportCheck2.Location = new System.Drawing.Point(720, 309);
            this.exportCheck2.MenuManager = this.barManager;
            this.exportCheck2.Name = StringResources.GetString(9993);
            this.exportCheck2.Properties.Caption = "";
            this.exportCheck2.Properties.GlyphAlignment = HorzAlignment.Center;
            this.exportCheck2.Size = new System.Drawing.Size(61, 19);
            this.exportCheck2.StyleController = this.mainLayoutControl;
            this.exportCheck2.TabIndex = 40;
            this.exportCheck2.CheckedChanged += new EventHandler(this.OnSettingsChanged);
            // 
            // importCheck
            // 
            this.importCheck.Location = new System.Drawing.Point(650, 309);
            this.importCheck.MenuManager = this.barManager;
            this.importCheck.Name = StringResources.GetString(14549);
            this.importCheck.Properties.Caption = "";
            this.importCheck.Properties.GlyphAlignment = HorzAlignment.Center;
            this.importCheck.Size = new System.Drawing.Size(66, 19);
            this.importCheck.StyleController = this.mainLayoutControl;
            this.importCheck.TabIndex = 39;
            this.importCheck.CheckedChanged += new EventHandler(this.OnSettingsChanged);
            // 
            // printCheck
            // 
            this.printCheck.Location = new System.Drawing.Point(650, 263);
            this.printCheck.MenuManager = this.barManager;
            this.printCheck.Name = StringResources.GetString(14563);
            this.printCheck.Properties.Caption = "";
            this.printCheck.Properties.GlyphAlignment = HorzAlignment.Center;
            this.printCheck.Size = new System.Drawing.Size(66, 19);
            this.printCheck.StyleController = this.mainLayoutControl;
            this.printCheck.TabIndex = 33;
            this.printCheck.CheckedChanged += new EventHandler(this.OnSettingsChanged);
            // 
            // mailCheck
            // 
            this.mailCheck.Location = new System.Drawing.Point(650, 286);
            this.mailCheck.MenuManager = this.barManager;
            this.mailCheck.Name = StringResources.GetString(14576);
            this.mailCheck.Properties.Caption = "";
            this.mailCheck.Properties.GlyphAlignment = HorzAlignment.Center;
            this.mailCheck.Size = new System.Drawing.Size(66, 19);
            this.mailCheck.StyleController = this.mainLayoutControl;
            this.mailCheck.TabIndex = 36;
            this.mailCheck.CheckedChanged += new EventHandler(this.OnSettingsChanged);
            // 
            // shareCheck
            // 
            this.shareCheck.Location = new System.Drawing.Point(650, 217);
            this.shareCheck.MenuManager = this.barManager;
            this.shareCheck.Name = StringResources.GetString(14594);
            this.shareCheck.Properties.Caption = "";
            this.shareCheck.Properties.GlyphAlignment = HorzAlignment.Center;
            this.shareCheck.Size = new System.Drawing.Size(66, 19);
            this.shareCheck.StyleController = this.mainLayoutControl;
            this.shareCheck.TabIndex = 27;
            this.shareCheck.CheckedChanged += new EventHandler(this.OnSettingsChanged);
            // 
            // applyButton2
            // 
            this.applyButton2.Enabled = false;
            this.applyButton2.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(14608))));
            this.applyButton2.Location = new System.Drawing.Point(162, 419);
            this.applyButton2.Name = StringResources.GetString(14651);
            this.applyButton2.Size = new System.Drawing.Size(26, 22);
            this.applyButton2.StyleController = this.mainLayoutControl;
            this.applyButton2.TabIndex = 2;
            this.applyButton2.Click += new EventHandler(this.ShowVersionInfo);
            // 
            // cancelButton
            // 
            this.cancelButton.Enabled = false;
            this.cancelButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(14643))));
            this.cancelButton.ImageOptions.Location = ImageLocation.MiddleCenter;
            this.cancelButton.Location = new System.Drawing.Point(192, 419);
            this.cancelButton.Name = StringResources.GetString(14672);
            this.cancelButton.Size = new System.Drawing.Size(26, 22);
            this.cancelButton.StyleController = this.mainLayoutControl;
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Click += new EventHandler(this.ShowUserMatrixDialog);
            // 
            // exportCheck
            // 
            this.exportCheck.Location = new System.Drawing.Point(232, 219);
            this.exportCheck.Name = StringResources.GetString(14698);
            this.exportCheck.Properties.Caption = StringResources.GetString(14716);
            this.exportCheck.Size = new System.Drawing.Size(257, 19);
            this.exportCheck.StyleController = this.mainLayoutControl;
            this.exportCheck.TabIndex = 15;
            this.exportCheck.CheckedChanged += new EventHandler(this.OnSettingsChanged);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(323, 490);
            this.progressBar.Name = StringResources.GetString(14727);
            this.progressBar.Properties.ShowTitle = true;
            this.progressBar.Size = new System.Drawing.Size(470, 18);
            this.progressBar.StyleController = this.mainLayoutControl;
            this.progressBar.TabIndex = 41;
            this.progressBar.Visible = false;
            // 
            // domainEdit
            // 
            this.domainEdit.Location = new System.Drawing.Point(296, 54);
            this.domainEdit.Name = StringResources.GetString(14751);
            this.domainEdit.Properties.ReadOnly = true;
            this.domainEdit.Size = new System.Drawing.Size(492, 20);
            this.domainEdit.StyleController = this.mainLayoutControl;
            this.domainEdit.TabIndex = 7;
            // 
            // applyButton
            // 
            this.applyButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(14765))));
            this.applyButton.Location = new System.Drawing.Point(227, 490);
            this.applyButton.Name = StringResources.GetString(14797);
            this.applyButton.Size = new System.Drawing.Size(92, 22);
            this.applyButton.StyleController = this.mainLayoutControl;
            this.applyButton.TabIndex = 36;
            this.applyButton.Text = StringResources.GetString(10387);
            this.applyButton.Click += new EventHandler(this.OnImportClick);
            // 
            // fileTree
            // 
            this.fileTree.Columns.AddRange(new TreeListColumn[] {
            this.nameColumn,
            this.treeSizeColumn,
            this.statusColumn,
            this.checkColumn,
            this.treeStatusColumn,
            this.sizeColumn,
            this.actionColumn});
            this.fileTree.ColumnsImageList = this.imageCollection;
            this.fileTree.DataSource = null;
            this.fileTree.ImageIndexFieldName = StringResources.GetString(10410);
            this.fileTree.Location = new System.Drawing.Point(227, 31);
            this.fileTree.Name = StringResources.GetString(10415);
            this.fileTree.OptionsBehavior.AutoChangeParent = false;
            this.fileTree.OptionsView.ShowAutoFilterRow = true;
            this.fileTree.OptionsView.ShowIndicator = false;
            this.fileTree.OptionsView.ShowRoot = false;
            this.fileTree.OptionsView.ShowVertLines = false;
            this.fileTree.RepositoryItems.AddRange(new RepositoryItem[] {
            this.treeCheckRepository,
            this.browseEditRepository});
            this.fileTree.SelectImageList = this.imageCollection;
            this.fileTree.Size = new System.Drawing.Size(566, 455);
            this.fileTree.TabIndex = 35;
            this.fileTree.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.OnGetCustomNodeCellEdit);
            this.fileTree.BeforeCollapse += new DevExpress.XtraTreeList.BeforeCollapseEventHandler(this.PreventCollapse);
            this.fileTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged2);
            this.fileTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.OnCustomDrawNodeCell);
            this.fileTree.CellValueChanging += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.OnFileTreeCellValueChanging);
            // 
            // nameColumn
            // 
            this.nameColumn.Caption = StringResources.GetString(10425);
            this.nameColumn.FieldName = StringResources.GetString(10425);
            this.nameColumn.MinWidth = 33;
            this.nameColumn.Name = StringResources.GetString(10430);
            this.nameColumn.OptionsColumn.AllowEdit = false;
            this.nameColumn.OptionsColumn.AllowSort = false;
            this.nameColumn.OptionsColumn.ReadOnly = true;
            this.nameColumn.OptionsFilter.AllowAutoFilter = false;
            this.nameColumn.OptionsFilter.AllowFilter = false;
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 0;
            this.nameColumn.Width = 168;
            // 
            // treeSizeColumn
            // 
            this.treeSizeColumn.AppearanceCell.Options.UseTextOptions = true;
            this.treeSizeColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            this.treeSizeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.treeSizeColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.treeSizeColumn.Caption = StringResources.GetString(10444);
            this.treeSizeColumn.FieldName = StringResources.GetString(10444);
            this.treeSizeColumn.Name = StringResources.GetString(10435);
            this.treeSizeColumn.OptionsColumn.AllowEdit = false;
            this.treeSizeColumn.OptionsColumn.FixedWidth = true;
            this.treeSizeColumn.OptionsColumn.ReadOnly = true;
            this.treeSizeColumn.Visible = true;
            this.treeSizeColumn.VisibleIndex = 2;
            this.treeSizeColumn.Width = 100;
            // 
            // statusColumn
            // 
            this.statusColumn.AppearanceCell.Options.UseTextOptions = true;
            this.statusColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            this.statusColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.statusColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.statusColumn.Caption = StringResources.GetString(10449);
            this.statusColumn.FieldName = StringResources.GetString(10449);
            this.statusColumn.Format.FormatString = StringResources.GetString(10474);
            this.statusColumn.Format.FormatType = FormatType.DateTime;
            this.statusColumn.Name = StringResources.GetString(10491);
            this.statusColumn.OptionsColumn.AllowEdit = false;
            this.statusColumn.OptionsColumn.AllowFocus = false;
            this.statusColumn.OptionsColumn.FixedWidth = true;
            this.statusColumn.OptionsColumn.ReadOnly = true;
            this.statusColumn.Visible = true;
            this.statusColumn.VisibleIndex = 3;
            this.statusColumn.Width = 130;
            // 
            // sizeColumn
            // 
            this.sizeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.sizeColumn.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            this.sizeColumn.Caption = StringResources.GetString(10509);
            this.sizeColumn.FieldName = StringResources.GetString(10498);
            this.sizeColumn.Name = StringResources.GetString(10523);
            this.sizeColumn.OptionsColumn.AllowFocus = false;
            this.sizeColumn.OptionsColumn.FixedWidth = true;
            this.sizeColumn.Visible = true;
            this.sizeColumn.VisibleIndex = 5;
            this.sizeColumn.Width = 80;
            // 
            // actionColumn
            // 
            this.actionColumn.AppearanceCell.Options.UseTextOptions = true;
            this.actionColumn.AppearanceCell.TextOptions.Trimming = Trimming.None;
            this.actionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.actionColumn.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            this.actionColumn.ImageOptions.Alignment = System.Drawing.StringAlignment.Center;
            this.actionColumn.ImageOptions.ImageIndex = 6;
            this.actionColumn.Name = StringResources.GetString(8635);
            this.actionColumn.OptionsColumn.FixedWidth = true;
            this.actionColumn.OptionsColumn.ReadOnly = true;
            this.actionColumn.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
            this.actionColumn.Visible = true;
            this.actionColumn.VisibleIndex = 1;
            this.actionColumn.Width = 32;
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((ImageCollectionStreamer)(resources.GetObject(StringResources.GetString(8653))));
            this.imageCollection.InsertGalleryImage(StringResources.GetString(8682), StringResources.GetString(8697), DevExpress.Images.ImageResourceCache.Default.GetImage(StringResources.GetString(8697)), 0);
            this.imageCollection.Images.SetKeyName(0, StringResources.GetString(8682));
            this.imageCollection.InsertGalleryImage(StringResources.GetString(8710), StringResources.GetString(8725), DevExpress.Images.ImageResourceCache.Default.GetImage(StringResources.GetString(8725)), 1);
            this.imageCollection.Images.SetKeyName(1, StringResources.GetString(8710));
            this.imageCollection.InsertGalleryImage(StringResources.GetString(8755), StringResources.GetString(8774), DevExpress.Images.ImageResourceCache.Default.GetImage(StringResources.GetString(8774)), 2);
            this.imageCollection.Images.SetKeyName(2, StringResources.GetString(8755));
            this.imageCollection.InsertGalleryImage(StringResources.GetString(8807), StringResources.GetString(8821), DevExpress.Images.ImageResourceCache.Default.GetImage(StringResources.GetString(8821)), 3);
            this.imageCollection.Images.SetKeyName(3, StringResources.GetString(8807));
            this.imageCollection.InsertGalleryImage(StringResources.GetString(8850), StringResources.GetString(8864), DevExpress.Images.ImageResourceCache.Default.GetImage(StringResources.GetString(8864)), 4);
            this.imageCollection.Images.SetKeyName(4, StringResources.GetString(8850));
            this.imageCollection.InsertGalleryImage(StringResources.GetString(8909), StringResources.GetString(8926), DevExpress.Images.ImageResourceCache.Default.GetImage(StringResources.GetString(8926)), 5);
            this.imageCollection.Images.SetKeyName(5, StringResources.GetString(8909));
            this.imageCollection.InsertGalleryImage(StringResources.GetString(8958), StringResources.GetString(8961), DevExpress.Images.ImageResourceCache.Default.GetImage(StringResources.GetString(8961)), 6);
            this.imageCollection.Images.SetKeyName(6, StringResources.GetString(8958));
            // 
            // browseEditRepository
            // 
            this.browseEditRepository.AutoHeight = false;
            editorButtonImageOptions1.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(8995))));
            this.browseEditRepository.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Glyph, "", -1, true, true, false, editorButtonImageOptions1, new KeyShortcut(Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, StringResources.GetString(9027), null, null, ToolTipAnchor.Default)});
            this.browseEditRepository.Name = StringResources.GetString(9041);
            // 
            // infoButton
            // 
            this.infoButton.Location = new System.Drawing.Point(222, 521);
            this.infoButton.Name = StringResources.GetString(9071);
            this.infoButton.Size = new System.Drawing.Size(146, 22);
            this.infoButton.StyleController = this.mainLayoutControl;
            this.infoButton.TabIndex = 42;
            this.infoButton.Text = StringResources.GetString(9081);
            this.infoButton.Click += new EventHandler(this.DeleteSelectedUser);
            // 
            // availableDeviceGrid
            // 
            this.availableDeviceGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.availableDeviceGrid.Location = new System.Drawing.Point(502, 31);
            this.availableDeviceGrid.MainView = this.availableView;
            this.availableDeviceGrid.Name = StringResources.GetString(9077);
            this.availableDeviceGrid.RepositoryItems.AddRange(new RepositoryItem[] {
            this.enabledCheckRepository});
            this.availableDeviceGrid.Size = new System.Drawing.Size(291, 481);
            this.availableDeviceGrid.TabIndex = 33;
            this.availableDeviceGrid.ViewCollection.AddRange(new BaseView[] {
            this.availableView});
            this.availableDeviceGrid.DoubleClick += new EventHandler(this.OnCloseButtonClick);
            this.availableDeviceGrid.MouseUp += new MouseEventHandler(this.ShowUserContextMenu);
            // 
            // availableView
            // 
            this.availableView.Columns.AddRange(new GridColumn[] {
            this.rightsNameColumn,
            this.enabledColumn,
            this.gridStatusColumn,
            this.gridNameColumn,
            this.gridSizeColumn,
            this.gridRoleColumn});
            this.availableView.GridControl = this.availableDeviceGrid;
            this.availableView.Name = StringResources.GetString(9090);
            this.availableView.OptionsSelection.MultiSelect = true;
            this.availableView.OptionsView.ShowAutoFilterRow = true;
            this.availableView.OptionsView.ShowDetailButtons = false;
            this.availableView.OptionsView.ShowFooter = true;
            this.availableView.OptionsView.ShowGroupPanel = false;
            this.availableView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.availableView.OptionsView.ShowIndicator = false;
            this.availableView.CustomDrawCell += new RowCellCustomDrawEventHandler(this.OnRowCellCustomDraw);
            this.availableView.SelectionChanged += new SelectionChangedEventHandler(this.OnGridSelectionChanged);
            // 
            // rightsNameColumn
            // 
            this.rightsNameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.rightsNameColumn.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            this.rightsNameColumn.Caption = StringResources.GetString(9117);
            this.rightsNameColumn.FieldName = StringResources.GetString(8587);
            this.rightsNameColumn.Name = StringResources.GetString(9134);
            this.rightsNameColumn.OptionsColumn.AllowEdit = false;
            this.rightsNameColumn.OptionsColumn.AllowFocus = false;
            this.rightsNameColumn.OptionsColumn.FixedWidth = true;
            this.rightsNameColumn.OptionsColumn.ReadOnly = true;
            this.rightsNameColumn.Summary.AddRange(new GridSummaryItem[] {
            new GridColumnSummaryItem(SummaryItemType.Count, StringResources.GetString(8587), StringResources.GetString(8600))});
            this.rightsNameColumn.Visible = true;
            this.rightsNameColumn.VisibleIndex = 0;
            // 
            // enabledColumn
            // 
            this.enabledColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.enabledColumn.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            this.enabledColumn.Caption = StringResources.GetString(9145);
            this.enabledColumn.ColumnEdit = this.enabledCheckRepository;
            this.enabledColumn.FieldName = StringResources.GetString(9138);
            this.enabledColumn.Name = StringResources.GetString(9160);
            this.enabledColumn.OptionsColumn.FixedWidth = true;
            this.enabledColumn.ToolTip = StringResources.GetString(9179);
            this.enabledColumn.Visible = true;
            this.enabledColumn.VisibleIndex = 1;
            this.enabledColumn.Width = 32;
            // 
            // enabledCheckRepository
            // 
            this.enabledCheckRepository.AutoHeight = false;
            this.enabledCheckRepository.Caption = StringResources.GetString(8459);
            this.enabledCheckRepository.Name = StringResources.GetString(8449);
            this.enabledCheckRepository.CheckedChanged += new EventHandler(this.EnableImportButton);
            // 
            // gridStatusColumn
            // 
            this.gridStatusColumn.AppearanceCell.ForeColor = System.Drawing.Color.Gray;
            this.gridStatusColumn.AppearanceCell.Options.UseForeColor = true;
            this.gridStatusColumn.Caption = StringResources.GetString(8467);
            this.gridStatusColumn.DisplayFormat.FormatString = StringResources.GetString(10474);
            this.gridStatusColumn.DisplayFormat.FormatType = FormatType.DateTime;
            this.gridStatusColumn.FieldName = StringResources.GetString(8495);
            this.gridStatusColumn.Name = StringResources.GetString(8484);
            this.gridStatusColumn.OptionsColumn.AllowEdit = false;
            this.gridStatusColumn.OptionsColumn.AllowFocus = false;
            this.gridStatusColumn.OptionsColumn.FixedWidth = true;
            this.gridStatusColumn.Summary.AddRange(new GridSummaryItem[] {
            new GridColumnSummaryItem(SummaryItemType.Custom)});
            this.gridStatusColumn.Visible = true;
            this.gridStatusColumn.VisibleIndex = 2;
            this.gridStatusColumn.Width = 120;
            // 
            // gridNameColumn
            // 
            this.gridNameColumn.Caption = StringResources.GetString(10425);
            this.gridNameColumn.FieldName = StringResources.GetString(10425);
            this.gridNameColumn.Name = StringResources.GetString(8500);
            this.gridNameColumn.OptionsColumn.AllowEdit = false;
            this.gridNameColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.gridNameColumn.Summary.AddRange(new GridSummaryItem[] {
            new GridColumnSummaryItem(SummaryItemType.Custom)});
            this.gridNameColumn.Visible = true;
            this.gridNameColumn.VisibleIndex = 3;
            this.gridNameColumn.Width = 85;
            // 
            // gridSizeColumn
            // 
            this.gridSizeColumn.Caption = StringResources.GetString(8516);
            this.gridSizeColumn.FieldName = StringResources.GetString(8516);
            this.gridSizeColumn.Name = StringResources.GetString(8538);
            this.gridSizeColumn.OptionsColumn.AllowEdit = false;
            this.gridSizeColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.gridSizeColumn.Visible = true;
            this.gridSizeColumn.VisibleIndex = 4;
            // 
            // assignedGrid
            // 
            this.assignedGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.assignedGrid.Location = new System.Drawing.Point(227, 31);
            this.assignedGrid.MainView = this.assignedView;
            this.assignedGrid.Name = StringResources.GetString(8555);
            this.assignedGrid.Size = new System.Drawing.Size(227, 481);
            this.assignedGrid.TabIndex = 32;
            this.assignedGrid.ViewCollection.AddRange(new BaseView[] {
            this.assignedView});
            this.assignedGrid.MouseUp += new MouseEventHandler(this.ShowGridContextMenu);
            // 
            // assignedView
            // 
            this.assignedView.Columns.AddRange(new GridColumn[] {
            this.rightsValueColumn,
            this.gridLoginColumn,
            this.gridRightsColumn,
            this.gridIdColumn});
            this.assignedView.GridControl = this.assignedGrid;
            this.assignedView.Name = StringResources.GetString(8551);
            this.assignedView.OptionsBehavior.Editable = false;
            this.assignedView.OptionsSelection.MultiSelect = true;
            this.assignedView.OptionsView.ShowAutoFilterRow = true;
            this.assignedView.OptionsView.ShowDetailButtons = false;
            this.assignedView.OptionsView.ShowFooter = true;
            this.assignedView.OptionsView.ShowGroupPanel = false;
            this.assignedView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.assignedView.OptionsView.ShowIndicator = false;
            this.assignedView.CustomDrawCell += new RowCellCustomDrawEventHandler(this.OnRowCellCustomDraw);
            this.assignedView.SelectionChanged += new SelectionChangedEventHandler(this.OnGridSelectionChanged);
            this.assignedView.DoubleClick += new EventHandler(this.OnExportButtonClick);
            // 
            // rightsValueColumn
            // 
            this.rightsValueColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.rightsValueColumn.AppearanceHeader.TextOptions.Trimming = Trimming.None;
            this.rightsValueColumn.Caption = StringResources.GetString(8561);
            this.rightsValueColumn.FieldName = StringResources.GetString(8587);
            this.rightsValueColumn.Name = StringResources.GetString(8590);
            this.rightsValueColumn.OptionsColumn.FixedWidth = true;
            this.rightsValueColumn.Summary.AddRange(new GridSummaryItem[] {
            new GridColumnSummaryItem(SummaryItemType.Count, StringResources.GetString(8587), StringResources.GetString(8600))});
            this.rightsValueColumn.Visible = true;
            this.rightsValueColumn.VisibleIndex = 0;
            // 
            // gridLoginColumn
            // 
            this.gridLoginColumn.Caption = StringResources.GetString(10425);
            this.gridLoginColumn.FieldName = StringResources.GetString(10425);
            this.gridLoginColumn.Name = StringResources.GetString(8604);
            this.gridLoginColumn.OptionsColumn.AllowEdit = false;
            this.gridLoginColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.gridLoginColumn.Summary.AddRange(new GridSummaryItem[] {
            new GridColumnSummaryItem(SummaryItemType.Custom)});
            this.gridLoginColumn.Visible = true;
            this.gridLoginColumn.VisibleIndex = 1;
            // 
            // gridRightsColumn
            // 
            this.gridRightsColumn.Caption = StringResources.GetString(8516);
            this.gridRightsColumn.FieldName = StringResources.GetString(8516);
            this.gridRightsColumn.Name = StringResources.GetString(8619);
            this.gridRightsColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.gridRightsColumn.Summary.AddRange(new GridSummaryItem[] {
            new GridColumnSummaryItem(SummaryItemType.Custom)});
            this.gridRightsColumn.Visible = true;
            this.gridRightsColumn.VisibleIndex = 2;
            // 
            // connectButton
            // 
            this.connectButton.Enabled = false;
            this.connectButton.Location = new System.Drawing.Point(4, 419);
            this.connectButton.Name = StringResources.GetString(10181);
            this.connectButton.Size = new System.Drawing.Size(141, 22);
            this.connectButton.StyleController = this.mainLayoutControl;
            this.connectButton.TabIndex = 1;
            this.connectButton.Text = StringResources.GetString(10196);
            this.connectButton.Click += new EventHandler(this.LoadSelectedUser);
            // 
            // repeatPasswordEdit
            // 
            this.repeatPasswordEdit.EditValue = "";
            this.repeatPasswordEdit.Location = new System.Drawing.Point(58, 492);
            this.repeatPasswordEdit.Name = StringResources.GetString(10221);
            this.repeatPasswordEdit.Properties.PasswordChar = '*';
            this.repeatPasswordEdit.Size = new System.Drawing.Size(155, 20);
            this.repeatPasswordEdit.StyleController = this.mainLayoutControl;
            this.repeatPasswordEdit.TabIndex = 5;
            conditionValidationRule1.ConditionOperator = ConditionOperator.IsNotBlank;
            conditionValidationRule1.ErrorText = StringResources.GetString(9660);
            this.validationProvider.SetValidationRule(this.repeatPasswordEdit, conditionValidationRule1);
            this.repeatPasswordEdit.KeyDown += new KeyEventHandler(this.HandleEnterKey);
            // 
            // passwordEdit2
            // 
            this.passwordEdit2.EditValue = "";
            this.passwordEdit2.Location = new System.Drawing.Point(58, 468);
            this.passwordEdit2.Name = StringResources.GetString(10213);
            this.passwordEdit2.Size = new System.Drawing.Size(155, 20);
            this.passwordEdit2.StyleController = this.mainLayoutControl;
            this.passwordEdit2.TabIndex = 4;
            conditionValidationRule2.ConditionOperator = ConditionOperator.IsNotBlank;
            conditionValidationRule2.ErrorText = StringResources.GetString(9660);
            this.validationProvider.SetValidationRule(this.passwordEdit2, conditionValidationRule2);
            // 
            // generateButton
            // 
            this.generateButton.Location = new System.Drawing.Point(9, 516);
            this.generateButton.Name = StringResources.GetString(10238);
            this.generateButton.Size = new System.Drawing.Size(204, 22);
            this.generateButton.StyleController = this.mainLayoutControl;
            this.generateButton.TabIndex = 6;
            this.generateButton.Text = StringResources.GetString(8204);
            this.generateButton.Click += new EventHandler(this.ValidatePasswords);
            // 
            // confirmPasswordEdit
            // 
            this.confirmPasswordEdit.Location = new System.Drawing.Point(543, 102);
            this.confirmPasswordEdit.Name = StringResources.GetString(8199);
            this.confirmPasswordEdit.Properties.PasswordChar = '*';
            this.confirmPasswordEdit.Size = new System.Drawing.Size(245, 20);
            this.confirmPasswordEdit.StyleController = this.mainLayoutControl;
            this.confirmPasswordEdit.TabIndex = 10;
            conditionValidationRule3.ConditionOperator = ConditionOperator.IsNotBlank;
            conditionValidationRule3.ErrorText = StringResources.GetString(9660);
            this.validationProvider.SetValidationRule(this.confirmPasswordEdit, conditionValidationRule3);
            this.confirmPasswordEdit.TextChanged += new EventHandler(this.OnPasswordChanged);
            // 
            // assignButton
            // 
            this.assignButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(8214))));
            this.assignButton.Location = new System.Drawing.Point(458, 207);
            this.assignButton.Name = StringResources.GetString(8264);
            this.assignButton.Size = new System.Drawing.Size(40, 38);
            this.assignButton.StyleController = this.mainLayoutControl;
            this.assignButton.TabIndex = 25;
            this.assignButton.Click += new EventHandler(this.SortAvailableDevices);
            // 
            // addButton2
            // 
            this.addButton2.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(8263))));
            this.addButton2.Location = new System.Drawing.Point(458, 165);
            this.addButton2.Name = StringResources.GetString(8293);
            this.addButton2.Size = new System.Drawing.Size(40, 38);
            this.addButton2.StyleController = this.mainLayoutControl;
            this.addButton2.TabIndex = 24;
            this.addButton2.Click += new EventHandler(this.AddSelectedDevices);
            // 
            // removeButton
            // 
            this.removeButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(8304))));
            this.removeButton.Location = new System.Drawing.Point(458, 73);
            this.removeButton.Name = StringResources.GetString(8337);
            this.removeButton.Size = new System.Drawing.Size(40, 38);
            this.removeButton.StyleController = this.mainLayoutControl;
            this.removeButton.TabIndex = 23;
            this.removeButton.Click += new EventHandler(this.RemoveSelectedDevices);
            // 
            // clearButton
            // 
            this.clearButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(8367))));
            this.clearButton.Location = new System.Drawing.Point(458, 31);
            this.clearButton.Name = StringResources.GetString(8388);
            this.clearButton.Size = new System.Drawing.Size(40, 38);
            this.clearButton.StyleController = this.mainLayoutControl;
            this.clearButton.TabIndex = 22;
            this.clearButton.Click += new EventHandler(this.SortAssignedDevices);
            // 
            // weekScheduleButton
            // 
            this.weekScheduleButton.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject(StringResources.GetString(8406))));
            this.weekScheduleButton.Location = new System.Drawing.Point(333, 315);
            this.weekScheduleButton.Name = StringResources.GetString(8434);
            this.weekScheduleButton.Size = new System.Drawing.Size(149, 22);
            this.weekScheduleButton.StyleController = this.mainLayoutControl;
            this.weekScheduleButton.TabIndex = 22;
            this.weekScheduleButton.Text = StringResources.GetString(9199);
            this.weekScheduleButton.Click += new EventHandler(this.OnWeekScheduleClick);
            // 
            // startTimeEdit
            // 
            this.startTimeEdit.EditValue = null;
            this.startTimeEdit.Enabled = false;
            this.startTimeEdit.Location = new System.Drawing.Point(418, 291);
            this.startTimeEdit.Name = StringResources.GetString(9215);
            this.startTimeEdit.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.startTimeEdit.Size = new System.Drawing.Size(64, 20);
            this.startTimeEdit.StyleController = this.mainLayoutControl;
            this.startTimeEdit.TabIndex = 21;
            // 
            // startDateEdit
            // 
            this.startDateEdit.EditValue = null;
            this.startDateEdit.Enabled = false;
            this.startDateEdit.Location = new System.Drawing.Point(333, 291);
            this.startDateEdit.Name = StringResources.GetString(15369);
            this.startDateEdit.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.startDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.startDateEdit.Size = new System.Drawing.Size(81, 20);
            this.startDateEdit.StyleController = this.mainLayoutControl;
            this.startDateEdit.TabIndex = 20;
            // 
            // activeToCheck
            // 
            this.activeToCheck.Location = new System.Drawing.Point(239, 291);
            this.activeToCheck.Name = StringResources.GetString(15363);
            this.activeToCheck.Properties.Caption = StringResources.GetString(15384);
            this.activeToCheck.Size = new System.Drawing.Size(90, 19);
            this.activeToCheck.StyleController = this.mainLayoutControl;
            this.activeToCheck.TabIndex = 19;
            this.activeToCheck.CheckedChanged += new EventHandler(this.ToggleStartDate);
            // 
            // endTimeEdit
            // 
            this.endTimeEdit.EditValue = null;
            this.endTimeEdit.Enabled = false;
            this.endTimeEdit.Location = new System.Drawing.Point(418, 267);
            this.endTimeEdit.Name = StringResources.GetString(15379);
            this.endTimeEdit.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.endTimeEdit.Size = new System.Drawing.Size(64, 20);
            this.endTimeEdit.StyleController = this.mainLayoutControl;
            this.endTimeEdit.TabIndex = 18;
            // 
            // endDateEdit
            // 
            this.endDateEdit.EditValue = null;
            this.endDateEdit.Enabled = false;
            this.endDateEdit.Location = new System.Drawing.Point(333, 267);
            this.endDateEdit.Name = StringResources.GetString(15407);
            this.endDateEdit.Properties.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.endDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] {
            new EditorButton()});
            this.endDateEdit.Size = new System.Drawing.Size(81, 20);
            this.endDateEdit.StyleController = this.mainLayoutControl;
            this.endDateEdit.TabIndex = 17;
            // 
            // activeFromCheck
            // 
            this.activeFromCheck.Location = new System.Drawing.Point(239, 267);
            this.activeFromCheck.Name = StringResources.GetString(15419);
            this.activeFromCheck.Properties.Caption = StringResources.GetString(15410);
            this.activeFromCheck.Size = new System.Drawing.Size(90, 19);
            this.activeFromCheck.StyleController = this.mainLayoutControl;
            this.activeFromCheck.TabIndex = 16;
            this.activeFromCheck.CheckedChanged += new EventHandler(this.ToggleEndDate);
            // 
            // emailEdit
            // 
            this.emailEdit.Location = new System.Drawing.Point(296, 126);
            this.emailEdit.Name = StringResources.GetString(15424);
            this.emailEdit.Size = new System.Drawing.Size(492, 20);
            this.emailEdit.StyleController = this.mainLayoutControl;
            this.emailEdit.TabIndex = 11;
            this.emailEdit.TextChanged += new EventHandler(this.OnLoginChanged);
            // 
            // customRightsCheck
            // 
            this.customRightsCheck.Location = new System.Drawing.Point(232, 150);
            this.customRightsCheck.Name = StringResources.GetString(15431);
            this.customRightsCheck.Properties.Caption = StringResources.GetString(15447);
            this.customRightsCheck.Size = new System.Drawing.Size(257, 19);
            this.customRightsCheck.StyleController = this.mainLayoutControl;
            this.customRightsCheck.TabIndex = 12;
            this.customRightsCheck.CheckedChanged += new EventHandler(this.OnSettingsChanged);
            // 
            // readRightCheck
            // 
            this.readRightCheck.Location = new System.Drawing.Point(232, 173);
            this.readRightCheck.Name = StringResources.GetString(15476);
            this.readRightCheck.Properties.Caption = StringResources.GetString(15491);
            this.readRightCheck.Size = new System.Drawing.Size(257, 19);
            this.readRightCheck.StyleController = this.mainLayoutControl;
            this.readRightCheck.TabIndex = 13;
            this.readRightCheck.CheckedChanged += new EventHandler(this.OnSettingsChanged);
            // 
            // rightCheckThree
            // 
            this.rightCheckThree.Location = new System.Drawing.Point(493, 150);
            this.rightCheckThree.Name = StringResources.GetString(15520);
            this.rightCheckThree.Properties.Caption = StringResources.GetString(15550);
            this.rightCheckThree.Size = new System.Drawing.Size(295, 19);
            this.rightCheckThree.StyleController = this.mainLayoutControl;
            this.rightCheckThree.TabIndex = 23;
            this.rightCheckThree.CheckedChanged += new EventHandler(this.OnSettingsChanged);
            // 
            // editCheck
            // 
            this.editCheck.Location = new System.Drawing.Point(232, 196);
            this.editCheck.Name = StringResources.GetString(9595);
            this.editCheck.Properties.Caption = StringResources.GetString(9613);
            this.editCheck.Size = new System.Drawing.Size(257, 19);
            this.editCheck.StyleController = this.mainLayoutControl;
            this.editCheck.TabIndex = 14;
            this.editCheck.CheckedChanged += new EventHandler(this.OnSettingsChanged);
            // 
            // deviceRightCheck
            // 
            this.deviceRightCheck.Location = new System.Drawing.Point(232, 348);
            this.deviceRightCheck.Name = StringResources.GetString(9618);
            this.deviceRightCheck.Properties.Caption = StringResources.GetString(9644);
            this.deviceRightCheck.Size = new System.Drawing.Size(257, 19);
            this.deviceRightCheck.StyleController = this.mainLayoutControl;
            this.deviceRightCheck.TabIndex = 41;
            this.deviceRightCheck.CheckedChanged += new EventHandler(this.OnSettingsChanged);
            // 
            // loginEdit
            // 
            this.loginEdit.Enabled = false;
            this.loginEdit.Location = new System.Drawing.Point(296, 78);
            this.loginEdit.Name = StringResources.GetString(9636);
            this.loginEdit.Size = new System.Drawing.Size(492, 20);
            this.loginEdit.StyleController = this.mainLayoutControl;
            this.loginEdit.TabIndex = 8;
            conditionValidationRule4.ConditionOperator = ConditionOperator.IsNotBlank;
            conditionValidationRule4.ErrorText = StringResources.GetString(9660);
            this.validationProvider.SetValidationRule(this.loginEdit, conditionValidationRule4);
            this.loginEdit.KeyPress += new KeyPressEventHandler(this.BlockAtSignInput);
            // 
            // passwordEdit
            // 
            this.passwordEdit.Location = new System.Drawing.Point(296, 102);
            this.passwordEdit.Name = StringResources.GetString(9668);
            this.passwordEdit.Properties.PasswordChar = '*';
            this.passwordEdit.Size = new System.Drawing.Size(179, 20);
            this.passwordEdit.StyleController = this.mainLayoutControl;
            this.passwordEdit.TabIndex = 9;
            conditionValidationRule5.ConditionOperator = ConditionOperator.IsNotBlank;
            conditionValidationRule5.ErrorText = StringResources.GetString(9660);
            this.validationProvider.SetValidationRule(this.passwordEdit, conditionValidationRule5);
            this.passwordEdit.EditValueChanged += new EventHandler(this.OnLoginChanged);
            this.passwordEdit.TextChanged += new EventHandler(this.OnPasswordChanged);
            // 
            // removeUserButton
            // 
            this.removeUserButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.removeUserButton.Location = new System.Drawing.Point(662, 521);
            this.removeUserButton.Name = StringResources.GetString(9691);
            this.removeUserButton.Size = new System.Drawing.Size(136, 22);
            this.removeUserButton.StyleController = this.mainLayoutControl;
            this.removeUserButton.TabIndex = 44;
            this.removeUserButton.Text = StringResources.GetString(9685);
            this.removeUserButton.Click += new EventHandler(this.OnTabSelectedChanged);
            // 
            // addButton
            // 
            this.addButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.addButton.Appearance.Font = new System.Drawing.Font(StringResources.GetString(9708), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.addButton.Appearance.Options.UseFont = true;
            this.addButton.Location = new System.Drawing.Point(522, 521);
            this.addButton.Name = StringResources.GetString(9699);
            this.addButton.Size = new System.Drawing.Size(136, 22);
            this.addButton.StyleController = this.mainLayoutControl;
            this.addButton.TabIndex = 43;
            this.addButton.Text = StringResources.GetString(9723);
            this.addButton.Click += new EventHandler(this.OnTabChanged);
            // 
            // credentialsGroup
            // 
            this.credentialsGroup.CustomizationFormText = StringResources.GetString(9712);
            this.credentialsGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.credentialsGroup.GroupBordersVisible = false;
            this.credentialsGroup.Items.AddRange(new BaseLayoutItem[] {
            this.serverGroup,
            this.connectItem,
            this.saveItem,
            this.mainTabbedGroup,
            this.infoItem,
            this.moveDownItem,
            this.exportItem,
            this.helpItem,
            this.spacerThreeItem,
            this.logItem,
            this.roleItem});
            this.credentialsGroup.Name = StringResources.GetString(9712);
            this.credentialsGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.credentialsGroup.Size = new System.Drawing.Size(802, 547);
            this.credentialsGroup.TextVisible = false;
            // 
            // serverGroup
            // 
            this.serverGroup.CustomizationFormText = StringResources.GetString(9732);
            this.serverGroup.Items.AddRange(new BaseLayoutItem[] {
            this.serverLoginItem,
            this.serverPasswordItem,
            this.cancelItem});
            this.serverGroup.Location = new System.Drawing.Point(0, 441);
            this.serverGroup.Name = StringResources.GetString(9768);
            this.serverGroup.OptionsItemText.TextAlignMode = TextAlignModeGroup.AlignLocal;
            this.serverGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.serverGroup.Size = new System.Drawing.Size(218, 102);
            this.serverGroup.Text = StringResources.GetString(9784);
            // 
            // serverLoginItem
            // 
            this.serverLoginItem.Control = this.passwordEdit2;
            this.serverLoginItem.CustomizationFormText = StringResources.GetString(10654);
            this.serverLoginItem.Location = new System.Drawing.Point(0, 0);
            this.serverLoginItem.Name = StringResources.GetString(9782);
            this.serverLoginItem.Size = new System.Drawing.Size(208, 24);
            this.serverLoginItem.Text = StringResources.GetString(10913);
            this.serverLoginItem.TextSize = new System.Drawing.Size(46, 13);
            // 
            // serverPasswordItem
            // 
            this.serverPasswordItem.Control = this.repeatPasswordEdit;
            this.serverPasswordItem.CustomizationFormText = StringResources.GetString(9793);
            this.serverPasswordItem.Location = new System.Drawing.Point(0, 24);
            this.serverPasswordItem.Name = StringResources.GetString(9813);
            this.serverPasswordItem.Size = new System.Drawing.Size(208, 24);
            this.serverPasswordItem.Text = StringResources.GetString(11062);
            this.serverPasswordItem.TextSize = new System.Drawing.Size(46, 13);
            // 
            // cancelItem
            // 
            this.cancelItem.Control = this.generateButton;
            this.cancelItem.CustomizationFormText = StringResources.GetString(10809);
            this.cancelItem.Location = new System.Drawing.Point(0, 48);
            this.cancelItem.Name = StringResources.GetString(10809);
            this.cancelItem.Size = new System.Drawing.Size(208, 26);
            this.cancelItem.TextSize = new System.Drawing.Size(0, 0);
            this.cancelItem.TextVisible = false;
            // 
            // connectItem
            // 
            this.connectItem.Control = this.connectButton;
            this.connectItem.CustomizationFormText = StringResources.GetString(10945);
            this.connectItem.Location = new System.Drawing.Point(0, 415);
            this.connectItem.Name = StringResources.GetString(10945);
            this.connectItem.Size = new System.Drawing.Size(145, 26);
            this.connectItem.TextSize = new System.Drawing.Size(0, 0);
            this.connectItem.TextVisible = false;
            // 
            // saveItem
            // 
            this.saveItem.Control = this.userTree;
            this.saveItem.CustomizationFormText = StringResources.GetString(10847);
            this.saveItem.Location = new System.Drawing.Point(0, 0);
            this.saveItem.MaxSize = new System.Drawing.Size(218, 0);
            this.saveItem.MinSize = new System.Drawing.Size(218, 40);
            this.saveItem.Name = StringResources.GetString(11006);
            this.saveItem.Size = new System.Drawing.Size(218, 415);
            this.saveItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.saveItem.Text = StringResources.GetString(11023);
            this.saveItem.TextLocation = Locations.Right;
            this.saveItem.TextSize = new System.Drawing.Size(0, 0);
            this.saveItem.TextVisible = false;
            // 
            // mainTabbedGroup
            // 
            this.mainTabbedGroup.CustomizationFormText = StringResources.GetString(11034);
            this.mainTabbedGroup.Location = new System.Drawing.Point(218, 0);
            this.mainTabbedGroup.Name = StringResources.GetString(11054);
            this.mainTabbedGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.mainTabbedGroup.SelectedTabPage = this.searchGroup;
            this.mainTabbedGroup.SelectedTabPageIndex = 1;
            this.mainTabbedGroup.Size = new System.Drawing.Size(580, 517);
            this.mainTabbedGroup.TabPages.AddRange(new BaseLayoutItem[] {
            this.commonFilesGroup,
            this.searchGroup,
            this.filesLayoutGroup});
            // 
            // commonFilesGroup
            // 
            this.commonFilesGroup.CustomizationFormText = StringResources.GetString(10872);
            this.commonFilesGroup.Items.AddRange(new BaseLayoutItem[] {
            this.groupINFO_CAPTION});
            this.commonFilesGroup.Location = new System.Drawing.Point(0, 0);
            this.commonFilesGroup.Name = StringResources.GetString(10879);
            this.commonFilesGroup.Size = new System.Drawing.Size(570, 485);
            this.commonFilesGroup.Text = StringResources.GetString(10872);
            // 
            // groupINFO_CAPTION
            // 
            this.groupINFO_CAPTION.CustomizationFormText = StringResources.GetString(11043);
            this.groupINFO_CAPTION.Items.AddRange(new BaseLayoutItem[] {
            this.userGridItem,
            this.rightsGridItem,
            this.refreshItem,
            this.fileStatusItem,
            this.fileNotesItem,
            this.searchItem,
            this.addItem,
            this.moveUpItem,
            this.overwriteItem,
            this.flagsGroup,
            this.filesGroup,
            this.removeItem,
            this.spacerFiveItem,
            this.spacerSixItem,
            this.importItem,
            this.roleLabelItem});
            this.groupINFO_CAPTION.Location = new System.Drawing.Point(0, 0);
            this.groupINFO_CAPTION.Name = StringResources.GetString(10829);
            this.groupINFO_CAPTION.OptionsItemText.TextAlignMode = TextAlignModeGroup.AlignLocal;
            this.groupINFO_CAPTION.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.groupINFO_CAPTION.Size = new System.Drawing.Size(570, 485);
            this.groupINFO_CAPTION.Text = StringResources.GetString(10896);
            // 
            // userGridItem
            // 
            this.userGridItem.Control = this.loginEdit;
            this.userGridItem.CustomizationFormText = StringResources.GetString(10913);
            this.userGridItem.Location = new System.Drawing.Point(0, 24);
            this.userGridItem.Name = StringResources.GetString(10929);
            this.userGridItem.Size = new System.Drawing.Size(560, 24);
            this.userGridItem.Text = StringResources.GetString(10913);
            this.userGridItem.TextSize = new System.Drawing.Size(61, 13);
            // 
            // rightsGridItem
            // 
            this.rightsGridItem.Control = this.customRightsCheck;
            this.rightsGridItem.CustomizationFormText = StringResources.GetString(10892);
            this.rightsGridItem.Location = new System.Drawing.Point(0, 96);
            this.rightsGridItem.Name = StringResources.GetString(10892);
            this.rightsGridItem.Size = new System.Drawing.Size(261, 23);
            this.rightsGridItem.TextSize = new System.Drawing.Size(0, 0);
            this.rightsGridItem.TextVisible = false;
            // 
            // refreshItem
            // 
            this.refreshItem.Control = this.emailEdit;
            this.refreshItem.CustomizationFormText = StringResources.GetString(10965);
            this.refreshItem.Location = new System.Drawing.Point(0, 72);
            this.refreshItem.Name = StringResources.GetString(10991);
            this.refreshItem.Size = new System.Drawing.Size(560, 24);
            this.refreshItem.Text = StringResources.GetString(10919);
            this.refreshItem.TextSize = new System.Drawing.Size(61, 13);
            // 
            // fileStatusItem
            // 
            this.fileStatusItem.Control = this.passwordEdit;
            this.fileStatusItem.CustomizationFormText = StringResources.GetString(11062);
            this.fileStatusItem.Location = new System.Drawing.Point(0, 48);
            this.fileStatusItem.Name = StringResources.GetString(11087);
            this.fileStatusItem.Size = new System.Drawing.Size(247, 24);
            this.fileStatusItem.Text = StringResources.GetString(11062);
            this.fileStatusItem.TextSize = new System.Drawing.Size(61, 13);
            // 
            // fileNotesItem
            // 
            this.fileNotesItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.fileNotesItem.AppearanceItemCaption.TextOptions.HAlignment = HorzAlignment.Far;
            this.fileNotesItem.Control = this.confirmPasswordEdit;
            this.fileNotesItem.CustomizationFormText = StringResources.GetString(10697);
            this.fileNotesItem.Location = new System.Drawing.Point(247, 48);
            this.fileNotesItem.Name = StringResources.GetString(10658);
            this.fileNotesItem.Size = new System.Drawing.Size(313, 24);
            this.fileNotesItem.Text = StringResources.GetString(10697);
            this.fileNotesItem.TextSize = new System.Drawing.Size(61, 13);
            // 
            // searchItem
            // 
            this.searchItem.Control = this.domainEdit;
            this.searchItem.CustomizationFormText = StringResources.GetString(10537);
            this.searchItem.Location = new System.Drawing.Point(0, 0);
            this.searchItem.Name = StringResources.GetString(10694);
            this.searchItem.Size = new System.Drawing.Size(560, 24);
            this.searchItem.Text = StringResources.GetString(10537);
            this.searchItem.TextSize = new System.Drawing.Size(61, 13);
            // 
            // addItem
            // 
            this.addItem.Control = this.readRightCheck;
            this.addItem.CustomizationFormText = StringResources.GetString(10598);
            this.addItem.Location = new System.Drawing.Point(0, 119);
            this.addItem.Name = StringResources.GetString(10598);
            this.addItem.Size = new System.Drawing.Size(261, 23);
            this.addItem.TextSize = new System.Drawing.Size(0, 0);
            this.addItem.TextVisible = false;
            // 
            // moveUpItem
            // 
            this.moveUpItem.Control = this.editCheck;
            this.moveUpItem.CustomizationFormText = StringResources.GetString(10753);
            this.moveUpItem.Location = new System.Drawing.Point(0, 142);
            this.moveUpItem.Name = StringResources.GetString(10753);
            this.moveUpItem.Size = new System.Drawing.Size(261, 23);
            this.moveUpItem.TextSize = new System.Drawing.Size(0, 0);
            this.moveUpItem.TextVisible = false;
            // 
            // overwriteItem
            // 
            this.overwriteItem.Control = this.exportCheck;
            this.overwriteItem.CustomizationFormText = StringResources.GetString(10654);
            this.overwriteItem.Location = new System.Drawing.Point(0, 165);
            this.overwriteItem.Name = StringResources.GetString(10654);
            this.overwriteItem.Size = new System.Drawing.Size(261, 23);
            this.overwriteItem.TextSize = new System.Drawing.Size(0, 0);
            this.overwriteItem.TextVisible = false;
            // 
            // flagsGroup
            // 
            this.flagsGroup.Items.AddRange(new BaseLayoutItem[] {
            this.activeItem,
            this.adminItem,
            this.readItem,
            this.writeItem,
            this.deleteItem,
            this.exportItemFlag,
            this.importItemFlag,
            this.printItem,
            this.mailItem,
            this.shareItem,
            this.extraItem,
            this.extraTwoItem,
            this.spacerFourItem,
            this.loginLabelItem,
            this.passwordLabelItem,
            this.confirmLabelItem,
            this.serverLabelItem,
            this.portLabelItem,
            this.selectAllItem,
            this.clearAllItem,
            this.rightsButtonsItem,
            this.expiryItem,
            this.lockItem,
            this.optionsItem});
            this.flagsGroup.Location = new System.Drawing.Point(261, 119);
            this.flagsGroup.Name = StringResources.GetString(10533);
            this.flagsGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.flagsGroup.Size = new System.Drawing.Size(299, 212);
            this.flagsGroup.Text = StringResources.GetString(10750);
            // 
            // activeItem
            // 
            this.activeItem.Control = this.shareCheck;
            this.activeItem.Location = new System.Drawing.Point(150, 19);
            this.activeItem.MaxSize = new System.Drawing.Size(70, 23);
            this.activeItem.MinSize = new System.Drawing.Size(70, 23);
            this.activeItem.Name = StringResources.GetString(10773);
            this.activeItem.Size = new System.Drawing.Size(70, 23);
            this.activeItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.activeItem.TextSize = new System.Drawing.Size(0, 0);
            this.activeItem.TextVisible = false;
            // 
            // adminItem
            // 
            this.adminItem.Control = this.adminCheck;
            this.adminItem.Location = new System.Drawing.Point(220, 19);
            this.adminItem.Name = StringResources.GetString(10634);
            this.adminItem.Size = new System.Drawing.Size(65, 23);
            this.adminItem.TextSize = new System.Drawing.Size(0, 0);
            this.adminItem.TextVisible = false;
            // 
            // readItem
            // 
            this.readItem.Control = this.writeCheck;
            this.readItem.Location = new System.Drawing.Point(220, 42);
            this.readItem.Name = StringResources.GetString(10730);
            this.readItem.Size = new System.Drawing.Size(65, 23);
            this.readItem.TextSize = new System.Drawing.Size(0, 0);
            this.readItem.TextVisible = false;
            // 
            // writeItem
            // 
            this.writeItem.Control = this.deleteCheck;
            this.writeItem.Location = new System.Drawing.Point(150, 42);
            this.writeItem.MaxSize = new System.Drawing.Size(70, 23);
            this.writeItem.MinSize = new System.Drawing.Size(70, 23);
            this.writeItem.Name = StringResources.GetString(10574);
            this.writeItem.Size = new System.Drawing.Size(70, 23);
            this.writeItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.writeItem.TextSize = new System.Drawing.Size(0, 0);
            this.writeItem.TextVisible = false;
            // 
            // deleteItem
            // 
            this.deleteItem.Control = this.activeCheck;
            this.deleteItem.Location = new System.Drawing.Point(220, 65);
            this.deleteItem.Name = StringResources.GetString(10578);
            this.deleteItem.Size = new System.Drawing.Size(65, 23);
            this.deleteItem.TextSize = new System.Drawing.Size(0, 0);
            this.deleteItem.TextVisible = false;
            // 
            // exportItemFlag
            // 
            this.exportItemFlag.Control = this.readCheck;
            this.exportItemFlag.Location = new System.Drawing.Point(220, 88);
            this.exportItemFlag.Name = StringResources.GetString(15807);
            this.exportItemFlag.Size = new System.Drawing.Size(65, 23);
            this.exportItemFlag.TextSize = new System.Drawing.Size(0, 0);
            this.exportItemFlag.TextVisible = false;
            // 
            // importItemFlag
            // 
            this.importItemFlag.Control = this.printCheck;
            this.importItemFlag.Location = new System.Drawing.Point(150, 65);
            this.importItemFlag.MaxSize = new System.Drawing.Size(70, 23);
            this.importItemFlag.MinSize = new System.Drawing.Size(70, 23);
            this.importItemFlag.Name = StringResources.GetString(15811);
            this.importItemFlag.Size = new System.Drawing.Size(70, 23);
            this.importItemFlag.SizeConstraintsType = SizeConstraintsType.Custom;
            this.importItemFlag.TextSize = new System.Drawing.Size(0, 0);
            this.importItemFlag.TextVisible = false;
            // 
            // printItem
            // 
            this.printItem.Control = this.mailCheck;
            this.printItem.Location = new System.Drawing.Point(150, 88);
            this.printItem.MaxSize = new System.Drawing.Size(70, 23);
            this.printItem.MinSize = new System.Drawing.Size(70, 23);
            this.printItem.Name = StringResources.GetString(15831);
            this.printItem.Size = new System.Drawing.Size(70, 23);
            this.printItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.printItem.TextSize = new System.Drawing.Size(0, 0);
            this.printItem.TextVisible = false;
            // 
            // mailItem
            // 
            this.mailItem.Control = this.exportCheck2;
            this.mailItem.Location = new System.Drawing.Point(220, 111);
            this.mailItem.Name = StringResources.GetString(15867);
            this.mailItem.Size = new System.Drawing.Size(65, 23);
            this.mailItem.TextSize = new System.Drawing.Size(0, 0);
            this.mailItem.TextVisible = false;
            // 
            // shareItem
            // 
            this.shareItem.Control = this.importCheck;
            this.shareItem.Location = new System.Drawing.Point(150, 111);
            this.shareItem.MinSize = new System.Drawing.Size(23, 23);
            this.shareItem.Name = StringResources.GetString(15887);
            this.shareItem.Size = new System.Drawing.Size(70, 23);
            this.shareItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.shareItem.TextSize = new System.Drawing.Size(0, 0);
            this.shareItem.TextVisible = false;
            // 
            // extraItem
            // 
            this.extraItem.Control = this.hintLabel;
            this.extraItem.Location = new System.Drawing.Point(220, 0);
            this.extraItem.MaxSize = new System.Drawing.Size(65, 0);
            this.extraItem.MinSize = new System.Drawing.Size(65, 17);
            this.extraItem.Name = StringResources.GetString(15891);
            this.extraItem.Size = new System.Drawing.Size(65, 19);
            this.extraItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.extraItem.TextSize = new System.Drawing.Size(0, 0);
            this.extraItem.TextVisible = false;
            // 
            // extraTwoItem
            // 
            this.extraTwoItem.Control = this.statusLabel;
            this.extraTwoItem.Location = new System.Drawing.Point(150, 0);
            this.extraTwoItem.MaxSize = new System.Drawing.Size(70, 19);
            this.extraTwoItem.MinSize = new System.Drawing.Size(70, 19);
            this.extraTwoItem.Name = StringResources.GetString(15911);
            this.extraTwoItem.Size = new System.Drawing.Size(70, 19);
            this.extraTwoItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.extraTwoItem.TextSize = new System.Drawing.Size(0, 0);
            this.extraTwoItem.TextVisible = false;
            // 
            // spacerFourItem
            // 
            this.spacerFourItem.AllowHotTrack = false;
            this.spacerFourItem.Location = new System.Drawing.Point(0, 0);
            this.spacerFourItem.Name = StringResources.GetString(15947);
            this.spacerFourItem.Size = new System.Drawing.Size(150, 19);
            this.spacerFourItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // loginLabelItem
            // 
            this.loginLabelItem.Control = this.portLabel;
            this.loginLabelItem.Location = new System.Drawing.Point(0, 19);
            this.loginLabelItem.Name = StringResources.GetString(15963);
            this.loginLabelItem.Size = new System.Drawing.Size(150, 23);
            this.loginLabelItem.TextSize = new System.Drawing.Size(0, 0);
            this.loginLabelItem.TextVisible = false;
            // 
            // passwordLabelItem
            // 
            this.passwordLabelItem.Control = this.serverLabel;
            this.passwordLabelItem.Location = new System.Drawing.Point(0, 42);
            this.passwordLabelItem.Name = StringResources.GetString(15983);
            this.passwordLabelItem.Size = new System.Drawing.Size(150, 23);
            this.passwordLabelItem.TextSize = new System.Drawing.Size(0, 0);
            this.passwordLabelItem.TextVisible = false;
            // 
            // confirmLabelItem
            // 
            this.confirmLabelItem.Control = this.confirmLabel;
            this.confirmLabelItem.Location = new System.Drawing.Point(0, 65);
            this.confirmLabelItem.Name = StringResources.GetString(15987);
            this.confirmLabelItem.Size = new System.Drawing.Size(150, 23);
            this.confirmLabelItem.TextSize = new System.Drawing.Size(0, 0);
            this.confirmLabelItem.TextVisible = false;
            // 
            // serverLabelItem
            // 
            this.serverLabelItem.Control = this.passwordLabel;
            this.serverLabelItem.Location = new System.Drawing.Point(0, 88);
            this.serverLabelItem.Name = StringResources.GetString(14810);
            this.serverLabelItem.Size = new System.Drawing.Size(150, 23);
            this.serverLabelItem.TextSize = new System.Drawing.Size(0, 0);
            this.serverLabelItem.TextVisible = false;
            // 
            // portLabelItem
            // 
            this.portLabelItem.Control = this.loginLabel;
            this.portLabelItem.Location = new System.Drawing.Point(0, 111);
            this.portLabelItem.Name = StringResources.GetString(14830);
            this.portLabelItem.Size = new System.Drawing.Size(150, 23);
            this.portLabelItem.TextSize = new System.Drawing.Size(0, 0);
            this.portLabelItem.TextVisible = false;
            // 
            // selectAllItem
            // 
            this.selectAllItem.Control = this.clearAllCheck;
            this.selectAllItem.Location = new System.Drawing.Point(150, 134);
            this.selectAllItem.Name = StringResources.GetString(14834);
            this.selectAllItem.Size = new System.Drawing.Size(70, 23);
            this.selectAllItem.TextSize = new System.Drawing.Size(0, 0);
            this.selectAllItem.TextVisible = false;
            // 
            // clearAllItem
            // 
            this.clearAllItem.Control = this.selectAllCheck;
            this.clearAllItem.Location = new System.Drawing.Point(220, 134);
            this.clearAllItem.Name = StringResources.GetString(14854);
            this.clearAllItem.Size = new System.Drawing.Size(65, 23);
            this.clearAllItem.TextSize = new System.Drawing.Size(0, 0);
            this.clearAllItem.TextVisible = false;
            // 
            // rightsButtonsItem
            // 
            this.rightsButtonsItem.Control = this.rightsLabel;
            this.rightsButtonsItem.Location = new System.Drawing.Point(0, 134);
            this.rightsButtonsItem.Name = StringResources.GetString(14890);
            this.rightsButtonsItem.Size = new System.Drawing.Size(150, 23);
            this.rightsButtonsItem.TextSize = new System.Drawing.Size(0, 0);
            this.rightsButtonsItem.TextVisible = false;
            // 
            // expiryItem
            // 
            this.expiryItem.Control = this.lockCheck;
            this.expiryItem.Location = new System.Drawing.Point(150, 157);
            this.expiryItem.Name = StringResources.GetString(14910);
            this.expiryItem.Size = new System.Drawing.Size(70, 23);
            this.expiryItem.TextSize = new System.Drawing.Size(0, 0);
            this.expiryItem.TextVisible = false;
            // 
            // lockItem
            // 
            this.lockItem.Control = this.expiryCheck;
            this.lockItem.Location = new System.Drawing.Point(220, 157);
            this.lockItem.Name = StringResources.GetString(14914);
            this.lockItem.Size = new System.Drawing.Size(65, 23);
            this.lockItem.TextSize = new System.Drawing.Size(0, 0);
            this.lockItem.TextVisible = false;
            // 
            // optionsItem
            // 
            this.optionsItem.Control = this.expiryLabel;
            this.optionsItem.Location = new System.Drawing.Point(0, 157);
            this.optionsItem.Name = StringResources.GetString(14934);
            this.optionsItem.Size = new System.Drawing.Size(150, 23);
            this.optionsItem.TextSize = new System.Drawing.Size(0, 0);
            this.optionsItem.TextVisible = false;
            // 
            // filesGroup
            // 
            this.filesGroup.CustomizationFormText = StringResources.GetString(14970);
            this.filesGroup.Items.AddRange(new BaseLayoutItem[] {
            this.fileListItem,
            this.fileNameItem,
            this.fileSizeItem,
            this.fileDateItem,
            this.fileTypeItem,
            this.fileOwnerItem,
            this.fileRightsItem});
            this.filesGroup.Location = new System.Drawing.Point(0, 188);
            this.filesGroup.Name = StringResources.GetString(14987);
            this.filesGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.filesGroup.Size = new System.Drawing.Size(261, 106);
            this.filesGroup.Text = StringResources.GetString(14970);
            // 
            // fileListItem
            // 
            this.fileListItem.Control = this.activeFromCheck;
            this.fileListItem.CustomizationFormText = StringResources.GetString(15007);
            this.fileListItem.Location = new System.Drawing.Point(0, 0);
            this.fileListItem.MinSize = new System.Drawing.Size(94, 23);
            this.fileListItem.Name = StringResources.GetString(15007);
            this.fileListItem.Size = new System.Drawing.Size(94, 24);
            this.fileListItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.fileListItem.TextSize = new System.Drawing.Size(0, 0);
            this.fileListItem.TextVisible = false;
            // 
            // fileNameItem
            // 
            this.fileNameItem.Control = this.endDateEdit;
            this.fileNameItem.CustomizationFormText = StringResources.GetString(15010);
            this.fileNameItem.Location = new System.Drawing.Point(94, 0);
            this.fileNameItem.MaxSize = new System.Drawing.Size(85, 24);
            this.fileNameItem.MinSize = new System.Drawing.Size(85, 24);
            this.fileNameItem.Name = StringResources.GetString(15010);
            this.fileNameItem.Size = new System.Drawing.Size(85, 24);
            this.fileNameItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.fileNameItem.TextSize = new System.Drawing.Size(0, 0);
            this.fileNameItem.TextVisible = false;
            // 
            // fileSizeItem
            // 
            this.fileSizeItem.Control = this.endTimeEdit;
            this.fileSizeItem.CustomizationFormText = StringResources.GetString(11102);
            this.fileSizeItem.Location = new System.Drawing.Point(179, 0);
            this.fileSizeItem.MaxSize = new System.Drawing.Size(68, 24);
            this.fileSizeItem.MinSize = new System.Drawing.Size(68, 24);
            this.fileSizeItem.Name = StringResources.GetString(11102);
            this.fileSizeItem.Size = new System.Drawing.Size(68, 24);
            this.fileSizeItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.fileSizeItem.TextSize = new System.Drawing.Size(0, 0);
            this.fileSizeItem.TextVisible = false;
            // 
            // fileDateItem
            // 
            this.fileDateItem.Control = this.startTimeEdit;
            this.fileDateItem.CustomizationFormText = StringResources.GetString(11105);
            this.fileDateItem.Location = new System.Drawing.Point(179, 24);
            this.fileDateItem.Name = StringResources.GetString(11105);
            this.fileDateItem.Size = new System.Drawing.Size(68, 24);
            this.fileDateItem.TextSize = new System.Drawing.Size(0, 0);
            this.fileDateItem.TextVisible = false;
            // 
            // fileTypeItem
            // 
            this.fileTypeItem.Control = this.startDateEdit;
            this.fileTypeItem.CustomizationFormText = StringResources.GetString(11125);
            this.fileTypeItem.Location = new System.Drawing.Point(94, 24);
            this.fileTypeItem.Name = StringResources.GetString(11125);
            this.fileTypeItem.Size = new System.Drawing.Size(85, 24);
            this.fileTypeItem.TextSize = new System.Drawing.Size(0, 0);
            this.fileTypeItem.TextVisible = false;
            // 
            // fileOwnerItem
            // 
            this.fileOwnerItem.Control = this.activeToCheck;
            this.fileOwnerItem.CustomizationFormText = StringResources.GetString(11161);
            this.fileOwnerItem.Location = new System.Drawing.Point(0, 24);
            this.fileOwnerItem.Name = StringResources.GetString(11161);
            this.fileOwnerItem.Size = new System.Drawing.Size(94, 50);
            this.fileOwnerItem.TextSize = new System.Drawing.Size(0, 0);
            this.fileOwnerItem.TextVisible = false;
            // 
            // fileRightsItem
            // 
            this.fileRightsItem.Control = this.weekScheduleButton;
            this.fileRightsItem.CustomizationFormText = StringResources.GetString(11180);
            this.fileRightsItem.Location = new System.Drawing.Point(94, 48);
            this.fileRightsItem.MaxSize = new System.Drawing.Size(153, 26);
            this.fileRightsItem.MinSize = new System.Drawing.Size(153, 26);
            this.fileRightsItem.Name = StringResources.GetString(11180);
            this.fileRightsItem.Size = new System.Drawing.Size(153, 26);
            this.fileRightsItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.fileRightsItem.TextSize = new System.Drawing.Size(0, 0);
            this.fileRightsItem.TextVisible = false;
            // 
            // removeItem
            // 
            this.removeItem.Control = this.rightCheckThree;
            this.removeItem.CustomizationFormText = StringResources.GetString(11184);
            this.removeItem.Location = new System.Drawing.Point(261, 96);
            this.removeItem.Name = StringResources.GetString(11184);
            this.removeItem.Size = new System.Drawing.Size(299, 23);
            this.removeItem.TextSize = new System.Drawing.Size(0, 0);
            this.removeItem.TextVisible = false;
            // 
            // spacerFiveItem
            // 
            this.spacerFiveItem.AllowHotTrack = false;
            this.spacerFiveItem.Location = new System.Drawing.Point(0, 317);
            this.spacerFiveItem.Name = StringResources.GetString(11204);
            this.spacerFiveItem.Size = new System.Drawing.Size(261, 31);
            this.spacerFiveItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // spacerSixItem
            // 
            this.spacerSixItem.AllowHotTrack = false;
            this.spacerSixItem.Location = new System.Drawing.Point(0, 348);
            this.spacerSixItem.Name = StringResources.GetString(11220);
            this.spacerSixItem.Size = new System.Drawing.Size(560, 109);
            this.spacerSixItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // importItem
            // 
            this.importItem.Control = this.deviceRightCheck;
            this.importItem.CustomizationFormText = StringResources.GetString(11236);
            this.importItem.Location = new System.Drawing.Point(0, 294);
            this.importItem.Name = StringResources.GetString(11236);
            this.importItem.Size = new System.Drawing.Size(261, 23);
            this.importItem.TextSize = new System.Drawing.Size(0, 0);
            this.importItem.TextVisible = false;
            // 
            // roleLabelItem
            // 
            this.roleLabelItem.Control = this.roleLabel;
            this.roleLabelItem.Location = new System.Drawing.Point(261, 331);
            this.roleLabelItem.Name = StringResources.GetString(9224);
            this.roleLabelItem.Size = new System.Drawing.Size(299, 17);
            this.roleLabelItem.TextSize = new System.Drawing.Size(0, 0);
            this.roleLabelItem.TextVisible = false;
            // 
            // searchGroup
            // 
            this.searchGroup.CustomizationFormText = StringResources.GetString(9244);
            this.searchGroup.Items.AddRange(new BaseLayoutItem[] {
            this.saveButtonItem,
            this.closeButtonItem,
            this.spacerItem,
            this.searchButtonItem,
            this.clearSearchItem,
            this.exportButtonItem,
            this.importButtonItem,
            this.spacerTwoItem});
            this.searchGroup.Location = new System.Drawing.Point(0, 0);
            this.searchGroup.Name = StringResources.GetString(9236);
            this.searchGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.searchGroup.Size = new System.Drawing.Size(570, 485);
            this.searchGroup.Text = StringResources.GetString(9244);
            // 
            // saveButtonItem
            // 
            this.saveButtonItem.Control = this.assignedGrid;
            this.saveButtonItem.CustomizationFormText = StringResources.GetString(9263);
            this.saveButtonItem.Location = new System.Drawing.Point(0, 0);
            this.saveButtonItem.Name = StringResources.GetString(9263);
            this.saveButtonItem.Size = new System.Drawing.Size(231, 485);
            this.saveButtonItem.TextLocation = Locations.Right;
            this.saveButtonItem.TextSize = new System.Drawing.Size(0, 0);
            this.saveButtonItem.TextVisible = false;
            // 
            // closeButtonItem
            // 
            this.closeButtonItem.Control = this.availableDeviceGrid;
            this.closeButtonItem.CustomizationFormText = StringResources.GetString(12231);
            this.closeButtonItem.Location = new System.Drawing.Point(275, 0);
            this.closeButtonItem.Name = StringResources.GetString(12231);
            this.closeButtonItem.Size = new System.Drawing.Size(295, 485);
            this.closeButtonItem.TextSize = new System.Drawing.Size(0, 0);
            this.closeButtonItem.TextVisible = false;
            // 
            // spacerItem
            // 
            this.spacerItem.AllowHotTrack = false;
            this.spacerItem.CustomizationFormText = StringResources.GetString(12266);
            this.spacerItem.Location = new System.Drawing.Point(231, 218);
            this.spacerItem.MaxSize = new System.Drawing.Size(33, 0);
            this.spacerItem.MinSize = new System.Drawing.Size(33, 10);
            this.spacerItem.Name = StringResources.GetString(12266);
            this.spacerItem.Size = new System.Drawing.Size(44, 267);
            this.spacerItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.spacerItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // searchButtonItem
            // 
            this.searchButtonItem.Control = this.clearButton;
            this.searchButtonItem.CustomizationFormText = StringResources.GetString(12282);
            this.searchButtonItem.Location = new System.Drawing.Point(231, 0);
            this.searchButtonItem.Name = StringResources.GetString(12282);
            this.searchButtonItem.Size = new System.Drawing.Size(44, 42);
            this.searchButtonItem.TextSize = new System.Drawing.Size(0, 0);
            this.searchButtonItem.TextVisible = false;
            // 
            // clearSearchItem
            // 
            this.clearSearchItem.Control = this.removeButton;
            this.clearSearchItem.CustomizationFormText = StringResources.GetString(10254);
            this.clearSearchItem.Location = new System.Drawing.Point(231, 42);
            this.clearSearchItem.Name = StringResources.GetString(10254);
            this.clearSearchItem.Size = new System.Drawing.Size(44, 42);
            this.clearSearchItem.TextSize = new System.Drawing.Size(0, 0);
            this.clearSearchItem.TextVisible = false;
            // 
            // exportButtonItem
            // 
            this.exportButtonItem.Control = this.addButton2;
            this.exportButtonItem.CustomizationFormText = StringResources.GetString(10258);
            this.exportButtonItem.Location = new System.Drawing.Point(231, 134);
            this.exportButtonItem.Name = StringResources.GetString(10258);
            this.exportButtonItem.Size = new System.Drawing.Size(44, 42);
            this.exportButtonItem.TextSize = new System.Drawing.Size(0, 0);
            this.exportButtonItem.TextVisible = false;
            // 
            // importButtonItem
            // 
            this.importButtonItem.Control = this.assignButton;
            this.importButtonItem.CustomizationFormText = StringResources.GetString(10278);
            this.importButtonItem.Location = new System.Drawing.Point(231, 176);
            this.importButtonItem.Name = StringResources.GetString(10278);
            this.importButtonItem.Size = new System.Drawing.Size(44, 42);
            this.importButtonItem.TextSize = new System.Drawing.Size(0, 0);
            this.importButtonItem.TextVisible = false;
            // 
            // spacerTwoItem
            // 
            this.spacerTwoItem.AllowHotTrack = false;
            this.spacerTwoItem.Location = new System.Drawing.Point(231, 84);
            this.spacerTwoItem.Name = StringResources.GetString(10314);
            this.spacerTwoItem.Size = new System.Drawing.Size(44, 50);
            this.spacerTwoItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // filesLayoutGroup
            // 
            this.filesLayoutGroup.CustomizationFormText = StringResources.GetString(10330);
            this.filesLayoutGroup.Items.AddRange(new BaseLayoutItem[] {
            this.treeListItem,
            this.openFileItem,
            this.progressItem});
            this.filesLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.filesLayoutGroup.Name = StringResources.GetString(10320);
            this.filesLayoutGroup.Size = new System.Drawing.Size(570, 485);
            this.filesLayoutGroup.Text = StringResources.GetString(10330);
            // 
            // treeListItem
            // 
            this.treeListItem.Control = this.fileTree;
            this.treeListItem.CustomizationFormText = StringResources.GetString(10350);
            this.treeListItem.Location = new System.Drawing.Point(0, 0);
            this.treeListItem.Name = StringResources.GetString(10336);
            this.treeListItem.Size = new System.Drawing.Size(570, 459);
            this.treeListItem.Text = StringResources.GetString(10350);
            this.treeListItem.TextSize = new System.Drawing.Size(0, 0);
            this.treeListItem.TextVisible = false;
            // 
            // openFileItem
            // 
            this.openFileItem.Control = this.applyButton;
            this.openFileItem.CustomizationFormText = StringResources.GetString(10355);
            this.openFileItem.Location = new System.Drawing.Point(0, 459);
            this.openFileItem.MaxSize = new System.Drawing.Size(96, 0);
            this.openFileItem.MinSize = new System.Drawing.Size(96, 26);
            this.openFileItem.Name = StringResources.GetString(10355);
            this.openFileItem.Size = new System.Drawing.Size(96, 26);
            this.openFileItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.openFileItem.TextSize = new System.Drawing.Size(0, 0);
            this.openFileItem.TextVisible = false;
            // 
            // progressItem
            // 
            this.progressItem.Control = this.progressBar;
            this.progressItem.CustomizationFormText = StringResources.GetString(10375);
            this.progressItem.Location = new System.Drawing.Point(96, 459);
            this.progressItem.Name = StringResources.GetString(10375);
            this.progressItem.Size = new System.Drawing.Size(474, 26);
            this.progressItem.TextSize = new System.Drawing.Size(0, 0);
            this.progressItem.TextVisible = false;
            // 
            // infoItem
            // 
            this.infoItem.Control = this.infoButton;
            this.infoItem.CustomizationFormText = StringResources.GetString(9991);
            this.infoItem.Location = new System.Drawing.Point(218, 517);
            this.infoItem.MaxSize = new System.Drawing.Size(150, 0);
            this.infoItem.MinSize = new System.Drawing.Size(150, 26);
            this.infoItem.Name = StringResources.GetString(9991);
            this.infoItem.Size = new System.Drawing.Size(150, 26);
            this.infoItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.infoItem.TextSize = new System.Drawing.Size(0, 0);
            this.infoItem.TextVisible = false;
            // 
            // moveDownItem
            // 
            this.moveDownItem.Control = this.removeUserButton;
            this.moveDownItem.CustomizationFormText = StringResources.GetString(10026);
            this.moveDownItem.Location = new System.Drawing.Point(658, 517);
            this.moveDownItem.MaxSize = new System.Drawing.Size(140, 0);
            this.moveDownItem.MinSize = new System.Drawing.Size(140, 26);
            this.moveDownItem.Name = StringResources.GetString(10026);
            this.moveDownItem.Size = new System.Drawing.Size(140, 26);
            this.moveDownItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.moveDownItem.TextSize = new System.Drawing.Size(0, 0);
            this.moveDownItem.TextVisible = false;
            // 
            // exportItem
            // 
            this.exportItem.Control = this.addButton;
            this.exportItem.CustomizationFormText = StringResources.GetString(10045);
            this.exportItem.Location = new System.Drawing.Point(518, 517);
            this.exportItem.MaxSize = new System.Drawing.Size(140, 0);
            this.exportItem.MinSize = new System.Drawing.Size(140, 26);
            this.exportItem.Name = StringResources.GetString(10045);
            this.exportItem.Size = new System.Drawing.Size(140, 26);
            this.exportItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.exportItem.TextSize = new System.Drawing.Size(0, 0);
            this.exportItem.TextVisible = false;
            // 
            // helpItem
            // 
            this.helpItem.Control = this.cancelButton;
            this.helpItem.ImageOptions.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.helpItem.Location = new System.Drawing.Point(188, 415);
            this.helpItem.MaxSize = new System.Drawing.Size(30, 26);
            this.helpItem.MinSize = new System.Drawing.Size(30, 26);
            this.helpItem.Name = StringResources.GetString(10048);
            this.helpItem.Size = new System.Drawing.Size(30, 26);
            this.helpItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.helpItem.TextSize = new System.Drawing.Size(0, 0);
            this.helpItem.TextVisible = false;
            // 
            // spacerThreeItem
            // 
            this.spacerThreeItem.AllowHotTrack = false;
            this.spacerThreeItem.Location = new System.Drawing.Point(145, 415);
            this.spacerThreeItem.Name = StringResources.GetString(10068);
            this.spacerThreeItem.Size = new System.Drawing.Size(13, 26);
            this.spacerThreeItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // logItem
            // 
            this.logItem.Control = this.applyButton2;
            this.logItem.Location = new System.Drawing.Point(158, 415);
            this.logItem.MaxSize = new System.Drawing.Size(30, 26);
            this.logItem.MinSize = new System.Drawing.Size(30, 26);
            this.logItem.Name = StringResources.GetString(9793);
            this.logItem.Size = new System.Drawing.Size(30, 26);
            this.logItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.logItem.TextSize = new System.Drawing.Size(0, 0);
            this.logItem.TextVisible = false;
            // 
            // roleItem
            // 
            this.roleItem.Control = this.fileSourceLookUp;
            this.roleItem.Location = new System.Drawing.Point(368, 517);
            this.roleItem.Name = StringResources.GetString(10084);
            this.roleItem.Size = new System.Drawing.Size(150, 26);
            this.roleItem.Text = StringResources.GetString(10120);
            this.roleItem.TextSize = new System.Drawing.Size(33, 13);
            // 
            // validationProvider
            // 
            this.validationProvider.ValidateHiddenControls = false;
            this.validationProvider.ValidationMode = ValidationMode.Auto;
            // 
            // importDialog
            // 
            this.importDialog.Filter = StringResources.GetString(10127);
            this.importDialog.Multiselect = true;
            // 
            // saveDialog
            // 
            this.saveDialog.Filter = StringResources.GetString(10127);
            this.saveDialog.RestoreDirectory = true;
            // 
            // gridPopupMenu
            // 
            this.gridPopupMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.copyItem),
            new LinkPersistInfo(this.deleteUserBarItem, true),
            new LinkPersistInfo(this.exportBarItem)});
            this.gridPopupMenu.Manager = this.barManager;
            this.gridPopupMenu.Name = StringResources.GetString(10131);
            // 
            // rightsContextMenu
            // 
            this.rightsContextMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
            new LinkPersistInfo(this.importBarItem),
            new LinkPersistInfo(this.refreshBarItem),
            new LinkPersistInfo(this.copyUserItem, true),
            new LinkPersistInfo(this.clearAllBarItem, true),
            new LinkPersistInfo(this.copyBarItem)});
            this.rightsContextMenu.Manager = this.barManager;
            this.rightsContextMenu.Name = StringResources.GetString(10153);
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
            // 
            // gridIdColumn
            // 
            this.gridIdColumn.Caption = StringResources.GetString(10144);
            this.gridIdColumn.FieldName = StringResources.GetString(10151);
            this.gridIdColumn.Name = StringResources.GetString(10161);
            this.gridIdColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.gridIdColumn.Visible = true;
            this.gridIdColumn.VisibleIndex = 3;
            // 
            // gridRoleColumn
            // 
            this.gridRoleColumn.Caption = StringResources.GetString(10144);
            this.gridRoleColumn.FieldName = StringResources.GetString(10151);
            this.gridRoleColumn.Name = StringResources.GetString(15556);
            this.gridRoleColumn.OptionsColumn.AllowEdit = false;
            this.gridRoleColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.gridRoleColumn.Visible = true;
            this.gridRoleColumn.VisibleIndex = 5;
            // 
            // UserManagerServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Controls.Add(this.leftDock);
            this.Controls.Add(this.rightDock);
            this.Controls.Add(this.bottomDock);
            this.Controls.Add(this.topDock);
            this.Name = StringResources.GetString(15593);
            this.Size = new System.Drawing.Size(802, 547);
            this.Load += new EventHandler(this.OnControlLoad);
            ((ISupportInitialize)(this.treeCheckRepository)).EndInit();
            ((ISupportInitialize)(this.userTree)).EndInit();
            ((ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((ISupportInitialize)(this.fileSourceLookUp.Properties)).EndInit();
            ((ISupportInitialize)(this.barManager)).EndInit();
            ((ISupportInitialize)(this.expiryCheck.Properties)).EndInit();
            ((ISupportInitialize)(this.lockCheck.Properties)).EndInit();
            ((ISupportInitialize)(this.selectAllCheck.Properties)).EndInit();
            ((ISupportInitialize)(this.clearAllCheck.Properties)).EndInit();
            ((ISupportInitialize)(this.activeCheck.Properties)).EndInit();
            ((ISupportInitialize)(this.adminCheck.Properties)).EndInit();
            ((ISupportInitialize)(this.readCheck.Properties)).EndInit();
            ((ISupportInitialize)(this.writeCheck.Properties)).EndInit();
            ((ISupportInitialize)(this.deleteCheck.Properties)).EndInit();
            ((ISupportInitialize)(this.exportCheck2.Properties)).EndInit();
            ((ISupportInitialize)(this.importCheck.Properties)).EndInit();
            ((ISupportInitialize)(this.printCheck.Properties)).EndInit();
            ((ISupportInitialize)(this.mailCheck.Properties)).EndInit();
            ((ISupportInitialize)(this.shareCheck.Properties)).EndInit();
            ((ISupportInitialize)(this.exportCheck.Properties)).EndInit();
            ((ISupportInitialize)(this.progressBar.Properties)).EndInit();
            ((ISupportInitialize)(this.domainEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.fileTree)).EndInit();
            ((ISupportInitialize)(this.imageCollection)).EndInit();
            ((ISupportInitialize)(this.browseEditRepository)).EndInit();
            ((ISupportInitialize)(this.availableDeviceGrid)).EndInit();
            ((ISupportInitialize)(this.availableView)).EndInit();
            ((ISupportInitialize)(this.enabledCheckRepository)).EndInit();
            ((ISupportInitialize)(this.assignedGrid)).EndInit();
            ((ISupportInitialize)(this.assignedView)).EndInit();
            ((ISupportInitialize)(this.repeatPasswordEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.passwordEdit2.Properties)).EndInit();
            ((ISupportInitialize)(this.confirmPasswordEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.startTimeEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.startDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize)(this.startDateEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.activeToCheck.Properties)).EndInit();
            ((ISupportInitialize)(this.endTimeEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.endDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((ISupportInitialize)(this.endDateEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.activeFromCheck.Properties)).EndInit();
            ((ISupportInitialize)(this.emailEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.customRightsCheck.Properties)).EndInit();
            ((ISupportInitialize)(this.readRightCheck.Properties)).EndInit();
            ((ISupportInitialize)(this.rightCheckThree.Properties)).EndInit();
            ((ISupportInitialize)(this.editCheck.Properties)).EndInit();
            ((ISupportInitialize)(this.deviceRightCheck.Properties)).EndInit();
            ((ISupportInitialize)(this.loginEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.passwordEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.credentialsGroup)).EndInit();
            ((ISupportInitialize)(this.serverGroup)).EndInit();
            ((ISupportInitialize)(this.serverLoginItem)).EndInit();
            ((ISupportInitialize)(this.serverPasswordItem)).EndInit();
            ((ISupportInitialize)(this.cancelItem)).EndInit();
            ((ISupportInitialize)(this.connectItem)).EndInit();
            ((ISupportInitialize)(this.saveItem)).EndInit();
            ((ISupportInitialize)(this.mainTabbedGroup)).EndInit();
            ((ISupportInitialize)(this.commonFilesGroup)).EndInit();
            ((ISupportInitialize)(this.groupINFO_CAPTION)).EndInit();
            ((ISupportInitialize)(this.userGridItem)).EndInit();
            ((ISupportInitialize)(this.rightsGridItem)).EndInit();
            ((ISupportInitialize)(this.refreshItem)).EndInit();
            ((ISupportInitialize)(this.fileStatusItem)).EndInit();
            ((ISupportInitialize)(this.fileNotesItem)).EndInit();
            ((ISupportInitialize)(this.searchItem)).EndInit();
            ((ISupportInitialize)(this.addItem)).EndInit();
            ((ISupportInitialize)(this.moveUpItem)).EndInit();
            ((ISupportInitialize)(this.overwriteItem)).EndInit();
            ((ISupportInitialize)(this.flagsGroup)).EndInit();
            ((ISupportInitialize)(this.activeItem)).EndInit();
            ((ISupportInitialize)(this.adminItem)).EndInit();
            ((ISupportInitialize)(this.readItem)).EndInit();
            ((ISupportInitialize)(this.writeItem)).EndInit();
            ((ISupportInitialize)(this.deleteItem)).EndInit();
            ((ISupportInitialize)(this.exportItemFlag)).EndInit();
            ((ISupportInitialize)(this.importItemFlag)).EndInit();
            ((ISupportInitialize)(this.printItem)).EndInit();
            ((ISupportInitialize)(this.mailItem)).EndInit();
            ((ISupportInitialize)(this.shareItem)).EndInit();
            ((ISupportInitialize)(this.extraItem)).EndInit();
            ((ISupportInitialize)(this.extraTwoItem)).EndInit();
            ((ISupportInitialize)(this.spacerFourItem)).EndInit();
            ((ISupportInitialize)(this.loginLabelItem)).EndInit();
            ((ISupportInitialize)(this.passwordLabelItem)).EndInit();
            ((ISupportInitialize)(this.confirmLabelItem)).EndInit();
            ((ISupportInitialize)(this.serverLabelItem)).EndInit();
            ((ISupportInitialize)(this.portLabelItem)).EndInit();
            ((ISupportInitialize)(this.selectAllItem)).EndInit();
            ((ISupportInitialize)(this.clearAllItem)).EndInit();
            ((ISupportInitialize)(this.rightsButtonsItem)).EndInit();
            ((ISupportInitialize)(this.expiryItem)).EndInit();
            ((ISupportInitialize)(this.lockItem)).EndInit();
            ((ISupportInitialize)(this.optionsItem)).EndInit();
            ((ISupportInitialize)(this.filesGroup)).EndInit();
            ((ISupportInitialize)(this.fileListItem)).EndInit();
            ((ISupportInitialize)(this.fileNameItem)).EndInit();
            ((ISupportInitialize)(this.fileSizeItem)).EndInit();
            ((ISupportInitialize)(this.fileDateItem)).EndInit();
            ((ISupportInitialize)(this.fileTypeItem)).EndInit();
            ((ISupportInitialize)(this.fileOwnerItem)).EndInit();
            ((ISupportInitialize)(this.fileRightsItem)).EndInit();
            ((ISupportInitialize)(this.removeItem)).EndInit();
            ((ISupportInitialize)(this.spacerFiveItem)).EndInit();
            ((ISupportInitialize)(this.spacerSixItem)).EndInit();
            ((ISupportInitialize)(this.importItem)).EndInit();
            ((ISupportInitialize)(this.roleLabelItem)).EndInit();
            ((ISupportInitialize)(this.searchGroup)).EndInit();
            ((ISupportInitialize)(this.saveButtonItem)).EndInit();
            ((ISupportInitialize)(this.closeButtonItem)).EndInit();
            ((ISupportInitialize)(this.spacerItem)).EndInit();
            ((ISupportInitialize)(this.searchButtonItem)).EndInit();
            ((ISupportInitialize)(this.clearSearchItem)).EndInit();
            ((ISupportInitialize)(this.exportButtonItem)).EndInit();
            ((ISupportInitialize)(this.importButtonItem)).EndInit();
            ((ISupportInitialize)(this.spacerTwoItem)).EndInit();
            ((ISupportInitialize)(this.filesLayoutGroup)).EndInit();
            ((ISupportInitialize)(this.treeListItem)).EndInit();
            ((ISupportInitialize)(this.openFileItem)).EndInit();
            ((ISupportInitialize)(this.progressItem)).EndInit();
            ((ISupportInitialize)(this.infoItem)).EndInit();
            ((ISupportInitialize)(this.moveDownItem)).EndInit();
            ((ISupportInitialize)(this.exportItem)).EndInit();
            ((ISupportInitialize)(this.helpItem)).EndInit();
            ((ISupportInitialize)(this.spacerThreeItem)).EndInit();
            ((ISupportInitialize)(this.logItem)).EndInit();
            ((ISupportInitialize)(this.roleItem)).EndInit();
            ((ISupportInitialize)(this.validationProvider)).EndInit();
            ((ISupportInitialize)(this.gridPopupMenu)).EndInit();
            ((ISupportInitialize)(this.rightsContextMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
