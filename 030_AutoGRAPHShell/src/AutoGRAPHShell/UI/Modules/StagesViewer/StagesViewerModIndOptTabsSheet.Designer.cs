namespace AutoGRAPHShell.UI.Modules.StagesViewer
{
    partial class StagesViewerModIndOptTabsSheet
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

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridControlStages = new DevExpress.XtraGrid.GridControl();
            this.gridViewStages = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnParam = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEditParam = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.gridColumnParamTabStages = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBoxTabStages = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridColumnParameter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditParameter = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemComboBoxParam = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.bindingSourceParamTabStages = new System.Windows.Forms.BindingSource(this.components);
            this.gridColumnFilter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlStages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceParamTabStages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditParam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxTabStages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditParameter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxParam)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControlStages
            // 
            this.gridControlStages.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridControlStages.DataSource = this.bindingSourceParamTabStages;
            this.gridControlStages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlStages.Location = new System.Drawing.Point(0, 0);
            this.gridControlStages.MainView = this.gridViewStages;
            this.gridControlStages.Name = "gridControlStages";
            this.gridControlStages.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBoxParam,
            this.repositoryItemLookUpEditParameter,
            this.repositoryItemButtonEditParam,
            this.repositoryItemImageComboBoxTabStages});
            this.gridControlStages.Size = new System.Drawing.Size(396, 251);
            this.gridControlStages.TabIndex = 0;
            this.gridControlStages.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewStages});
            // 
            // gridViewStages
            // 
            this.gridViewStages.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnParam,
            this.gridColumnParamTabStages,
            this.gridColumnParameter,
            this.gridColumnFilter});
            this.gridViewStages.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewStages.GridControl = this.gridControlStages;
            this.gridViewStages.Name = "gridViewStages";
            this.gridViewStages.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewStages.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewStages.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridViewStages.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridViewStages.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewStages.OptionsCustomization.AllowFilter = false;
            this.gridViewStages.OptionsCustomization.AllowGroup = false;
            this.gridViewStages.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewStages.OptionsCustomization.AllowSort = false;
            this.gridViewStages.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewStages.OptionsSelection.MultiSelect = true;
            this.gridViewStages.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridViewStages.OptionsView.ShowGroupPanel = false;
            this.gridViewStages.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewStages.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewStages.OptionsMenu.EnableColumnMenu = false;
            this.gridViewStages.OptionsMenu.EnableFooterMenu = false;
            this.gridViewStages.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewStages.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridViewStages.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridViewStages.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewStages.OptionsNavigation.UseTabKey = false;
            this.gridViewStages.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gridViewStages_InitNewRow);
            this.gridViewStages.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewStages_FocusedRowChanged);
            this.gridViewStages.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridViewStages_CustomRowCellEdit);
            this.gridViewStages.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewStages_CellValueChanging);
            this.gridViewStages.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridViewStages_ShowingEditor);
            // 
            // gridColumnParam
            // 
            this.gridColumnParam.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnParam.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnParam.Caption = "Name";
            this.gridColumnParam.ColumnEdit = this.repositoryItemButtonEditParam;
            this.gridColumnParam.FieldName = "stagesName";
            this.gridColumnParam.Name = "gridColumnParam";
            this.gridColumnParam.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.gridColumnParam.Visible = true;
            this.gridColumnParam.VisibleIndex = 0;
            this.gridColumnParam.Width = 200;
            // 
            // repositoryItemButtonEditParam
            // 
            this.repositoryItemButtonEditParam.AutoHeight = false;
            this.repositoryItemButtonEditParam.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.SpinUp),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.SpinDown),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemButtonEditParam.Name = "repositoryItemButtonEditParam";
            this.repositoryItemButtonEditParam.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditParam_ButtonClick);
            this.repositoryItemButtonEditParam.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditParam_ButtonPressed);
            // 
            // gridColumnParamTabStages
            // 
            this.gridColumnParamTabStages.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnParamTabStages.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnParamTabStages.Caption = "Source";
            this.gridColumnParamTabStages.ColumnEdit = this.repositoryItemImageComboBoxTabStages;
            this.gridColumnParamTabStages.FieldName = "currentLanguage";
            this.gridColumnParamTabStages.Name = "gridColumnParamTabStages";
            this.gridColumnParamTabStages.OptionsColumn.AllowSize = false;
            this.gridColumnParamTabStages.OptionsColumn.FixedWidth = true;
            this.gridColumnParamTabStages.Visible = true;
            this.gridColumnParamTabStages.VisibleIndex = 1;
            this.gridColumnParamTabStages.Width = 60;
            // 
            // repositoryItemImageComboBoxTabStages
            // 
            this.repositoryItemImageComboBoxTabStages.AutoHeight = false;
            this.repositoryItemImageComboBoxTabStages.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBoxTabStages.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemImageComboBoxTabStages.Name = "repositoryItemImageComboBoxTabStages";
            this.repositoryItemImageComboBoxTabStages.DropDownRows = 15;
            // 
            // gridColumnParameter
            // 
            this.gridColumnParameter.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnParameter.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnParameter.Caption = "Filter";
            this.gridColumnParameter.ColumnEdit = this.repositoryItemLookUpEditParameter;
            this.gridColumnParameter.FieldName = "filter";
            this.gridColumnParameter.Name = "gridColumnParameter";
            this.gridColumnParameter.OptionsColumn.AllowSize = false;
            this.gridColumnParameter.OptionsColumn.FixedWidth = true;
            this.gridColumnParameter.Visible = true;
            this.gridColumnParameter.VisibleIndex = 2;
            this.gridColumnParameter.Width = 100;
            // 
            // repositoryItemLookUpEditParameter
            // 
            this.repositoryItemLookUpEditParameter.AutoHeight = false;
            this.repositoryItemLookUpEditParameter.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditParameter.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name", "Filter")});
            this.repositoryItemLookUpEditParameter.DisplayMember = "name";
            this.repositoryItemLookUpEditParameter.DropDownRows = 3;
            this.repositoryItemLookUpEditParameter.Name = "repositoryItemLookUpEditParameter";
            this.repositoryItemLookUpEditParameter.NullText = "";
            this.repositoryItemLookUpEditParameter.PopupFormMinSize = new System.Drawing.Size(20, 20);
            this.repositoryItemLookUpEditParameter.ShowFooter = false;
            this.repositoryItemLookUpEditParameter.ShowHeader = false;
            this.repositoryItemLookUpEditParameter.ValueMember = "filter";
            this.repositoryItemLookUpEditParameter.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.repositoryItemLookUpEditParameter_QueryPopUp);
            // 
            // gridColumnFilter
            // 
            this.gridColumnFilter.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnFilter.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnFilter.Caption = "Value";
            this.gridColumnFilter.ColumnEdit = this.repositoryItemComboBoxParam;
            this.gridColumnFilter.FieldName = "filterName";
            this.gridColumnFilter.Name = "gridColumnFilter";
            this.gridColumnFilter.Visible = true;
            this.gridColumnFilter.VisibleIndex = 3;
            this.gridColumnFilter.Width = 200;
            // 
            // repositoryItemComboBoxParam
            // 
            this.repositoryItemComboBoxParam.AutoHeight = false;
            this.repositoryItemComboBoxParam.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxParam.Name = "repositoryItemComboBoxParam";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 6;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(396, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 251);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(396, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 251);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(396, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 251);
            // 
            // StagesViewerModIndOptTabsSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.gridControlStages);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "StagesViewerModIndOptTabsSheet";
            this.Size = new System.Drawing.Size(396, 251);
            this.Text = "Stages";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ModIndOptTabsSheet_SetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ModIndOptTabsSheet_GetControlSettings);
            this.Load += new System.EventHandler(this.ModIndOptTabsSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlStages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceParamTabStages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewStages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditParam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBoxTabStages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditParameter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxParam)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControlStages;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewStages;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnParam;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnParamTabStages;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnParameter;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxParam;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditParameter;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnFilter;
        private System.Windows.Forms.BindingSource bindingSourceParamTabStages;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditParam;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBoxTabStages;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
    }
}
