namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider {
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;


    partial class OnlineDeviceProviderGrpIndOptSheet {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.bindingSource = new System.Windows.Forms.BindingSource();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnServer = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.portColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnConTimeOut = new DevExpress.XtraGrid.Columns.GridColumn();
            this.editPopupAuthMethod = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumnAuthorize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.inManCDRs = new DevExpress.XtraEditors.CheckEdit();
            this.userDataFolder = new DevExpress.XtraEditors.ButtonEdit();
            this.online1btn = new DevExpress.XtraEditors.CheckEdit();
            this.in1btn = new DevExpress.XtraEditors.CheckEdit();
            this.in2btn = new DevExpress.XtraEditors.CheckEdit();
            this.folder = new System.Windows.Forms.FolderBrowserDialog();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.editPopupAuthMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.inManCDRs.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDataFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.online1btn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.in1btn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.in2btn.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl1
            // 
            this.gridControl1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.gridControl1.DataSource = this.bindingSource;
            this.gridControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControl1.Location = new System.Drawing.Point(2, 43);
            this.gridControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.gridControl1.MainView = this.gridView;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit,
            this.editPopupAuthMethod,
            this.repositoryItemCheckEdit});
            this.gridControl1.Size = new System.Drawing.Size(638, 379);
            this.gridControl1.TabIndex = 2;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            this.gridControl1.EditorKeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridView_KeyPress);
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnServer,
            this.portColumn,
            this.gridColumnConTimeOut,
            this.gridColumnAuthorize});
            this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView.GridControl = this.gridControl1;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsCustomization.AllowSort = false;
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
            this.gridView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridView_InitNewRow);
            this.gridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView_KeyDown);
            this.gridView.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridView_KeyPress);
            this.gridView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridView_ValidatingEditor);
            // 
            // gridColumnServer
            // 
            this.gridColumnServer.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnServer.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnServer.Caption = "Host";
            this.gridColumnServer.ColumnEdit = this.repositoryItemButtonEdit;
            this.gridColumnServer.FieldName = "hostName";
            this.gridColumnServer.Name = "gridColumnServer";
            this.gridColumnServer.OptionsColumn.AllowSize = false;
            this.gridColumnServer.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.gridColumnServer.Visible = true;
            this.gridColumnServer.VisibleIndex = 0;
            this.gridColumnServer.Width = 311;
            // 
            // repositoryItemButtonEdit
            // 
            this.repositoryItemButtonEdit.AutoHeight = false;
            this.repositoryItemButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemButtonEdit.Name = "repositoryItemButtonEdit";
            this.repositoryItemButtonEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit_ButtonPressed);
            // 
            // portColumn
            // 
            this.portColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.portColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.portColumn.Caption = "Port";
            this.portColumn.FieldName = "port";
            this.portColumn.Name = "portColumn";
            this.portColumn.OptionsColumn.AllowSize = false;
            this.portColumn.OptionsColumn.FixedWidth = true;
            this.portColumn.Visible = true;
            this.portColumn.VisibleIndex = 1;
            this.portColumn.Width = 72;
            // 
            // gridColumnConTimeOut
            // 
            this.gridColumnConTimeOut.Caption = "Security";
            this.gridColumnConTimeOut.ColumnEdit = this.editPopupAuthMethod;
            this.gridColumnConTimeOut.FieldName = "gridColumnConTimeOut";
            this.gridColumnConTimeOut.Name = "gridColumnConTimeOut";
            this.gridColumnConTimeOut.OptionsColumn.FixedWidth = true;
            this.gridColumnConTimeOut.Visible = true;
            this.gridColumnConTimeOut.VisibleIndex = 2;
            this.gridColumnConTimeOut.Width = 162;
            // 
            // editPopupAuthMethod
            // 
            this.editPopupAuthMethod.AutoHeight = false;
            this.editPopupAuthMethod.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.editPopupAuthMethod.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Text", "Method")});
            this.editPopupAuthMethod.DisplayMember = "Text";
            this.editPopupAuthMethod.Name = "editPopupAuthMethod";
            this.editPopupAuthMethod.NullText = "";
            this.editPopupAuthMethod.PopupSizeable = false;
            this.editPopupAuthMethod.PopupWidth = 65;
            this.editPopupAuthMethod.ShowFooter = false;
            this.editPopupAuthMethod.ShowHeader = false;
            this.editPopupAuthMethod.ShowLines = false;
            this.editPopupAuthMethod.ValueMember = "Value";
            // 
            // gridColumnAuthorize
            // 
            this.gridColumnAuthorize.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnAuthorize.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnAuthorize.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.gridColumnAuthorize.Caption = "Authorize";
            this.gridColumnAuthorize.ColumnEdit = this.repositoryItemCheckEdit;
            this.gridColumnAuthorize.FieldName = "authorize";
            this.gridColumnAuthorize.Name = "gridColumnAuthorize";
            this.gridColumnAuthorize.OptionsColumn.FixedWidth = true;
            this.gridColumnAuthorize.Visible = true;
            this.gridColumnAuthorize.VisibleIndex = 3;
            // 
            // repositoryItemCheckEdit
            // 
            this.repositoryItemCheckEdit.AutoHeight = false;
            this.repositoryItemCheckEdit.Name = "repositoryItemCheckEdit";
            this.repositoryItemCheckEdit.Caption = "";
            // 
            // inManCDRs
            // 
            this.inManCDRs.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
            this.inManCDRs.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bs, "manCDRs", true));
            this.inManCDRs.Enabled = false;
            this.inManCDRs.Location = new System.Drawing.Point(0, 477);
            this.inManCDRs.Margin = new System.Windows.Forms.Padding(0);
            this.inManCDRs.Name = "inManCDRs";
            this.inManCDRs.Properties.Caption = "inManual CDRs";
            this.inManCDRs.Size = new System.Drawing.Size(640, 19);
            this.inManCDRs.TabIndex = 5;
            // 
            // userDataFolder
            // 
            this.userDataFolder.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
            this.userDataFolder.Location = new System.Drawing.Point(2, 451);
            this.userDataFolder.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.userDataFolder.Name = "userDataFolder";
            this.userDataFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.userDataFolder.Size = new System.Drawing.Size(638, 20);
            this.userDataFolder.TabIndex = 4;
            this.userDataFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.userDataFolder_ButtonClick);
            // 
            // online1btn
            // 
            this.online1btn.Location = new System.Drawing.Point(0, 0);
            this.online1btn.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.online1btn.Name = "online1btn";
            this.online1btn.Properties.Caption = "Online";
            this.online1btn.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.online1btn.Properties.RadioGroupIndex = 0;
            this.online1btn.Size = new System.Drawing.Size(640, 19);
            this.online1btn.TabIndex = 0;
            this.online1btn.TabStop = false;
            this.online1btn.CheckedChanged += new System.EventHandler(this.in1btn_CheckedChanged);
            // 
            // in1btn
            // 
            this.in1btn.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.in1btn.Location = new System.Drawing.Point(0, 22);
            this.in1btn.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.in1btn.Name = "in1btn";
            this.in1btn.Properties.Caption = "inLn2 (ASCII + Dp binary)";
            this.in1btn.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.in1btn.Properties.RadioGroupIndex = 0;
            this.in1btn.Size = new System.Drawing.Size(640, 19);
            this.in1btn.TabIndex = 1;
            this.in1btn.TabStop = false;
            this.in1btn.CheckedChanged += new System.EventHandler(this.in1btn_CheckedChanged);
            // 
            // in2btn
            // 
            this.in2btn.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
            this.in2btn.Location = new System.Drawing.Point(0, 430);
            this.in2btn.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.in2btn.Name = "in2btn";
            this.in2btn.Properties.Caption = "inDp (binary, fast)";
            this.in2btn.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.in2btn.Properties.RadioGroupIndex = 0;
            this.in2btn.Size = new System.Drawing.Size(640, 19);
            this.in2btn.TabIndex = 3;
            this.in2btn.TabStop = false;
            this.in2btn.CheckedChanged += new System.EventHandler(this.in1btn_CheckedChanged);
            // 
            // OnlineDeviceProviderGrpIndOptSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.in1btn);
            this.Controls.Add(this.in2btn);
            this.Controls.Add(this.userDataFolder);
            this.Controls.Add(this.inManCDRs);
            this.Controls.Add(this.online1btn);
            this.Controls.Add(this.gridControl1);
            this.Name = "OnlineDeviceProviderGrpIndOptSheet";
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(642, 498);
            this.Text = "3Dif format:";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.OnlineDeviceProviderModuleSettingsPage_SetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.OnlineDeviceProviderModuleSettingsPage_GetControlSettings);
            this.Load += new System.EventHandler(this.OnlineDeviceProviderModuleSettingsPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.editPopupAuthMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.inManCDRs.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userDataFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.online1btn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.in1btn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.in2btn.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private GridColumn gridColumnServer;
        private GridColumn portColumn;
        private CheckEdit in1btn;
        private CheckEdit inManCDRs;
        private CheckEdit in2btn;
        private ButtonEdit userDataFolder;
        private BindingSource bindingSource;
        private CheckEdit online1btn;
        private FolderBrowserDialog folder;
        private RepositoryItemButtonEdit repositoryItemButtonEdit;
        private GridColumn gridColumnConTimeOut;
        private RepositoryItemLookUpEdit editPopupAuthMethod;
        private GridColumn gridColumnAuthorize;
        private RepositoryItemCheckEdit repositoryItemCheckEdit;
    }
}
