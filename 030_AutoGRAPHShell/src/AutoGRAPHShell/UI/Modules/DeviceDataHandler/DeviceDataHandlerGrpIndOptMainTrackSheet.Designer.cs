namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
    partial class DeviceDataHandlerGrpIndOptMainTrackSheet
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.defaultColorLabel = new DevExpress.XtraEditors.LabelControl();
            this.conditionsGrid = new DevExpress.XtraGrid.GridControl();
            this.conditionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.conditionsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.conditionColorColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.conditionColorEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.conditionParameterColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.conditionParameterComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.conditionOperatorColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.conditionOperatorLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.conditionValueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.conditionValueSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.defaultColorEdit = new DevExpress.XtraEditors.ColorEdit();
            this.parameterComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.definedByLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.definedByLabel = new DevExpress.XtraEditors.LabelControl();
            this.valueColorsPanel = new DevExpress.XtraEditors.PanelControl();
            this.valueColorsGrid = new DevExpress.XtraGrid.GridControl();
            this.valueColorsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.valueColorsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.valueColorColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.valueColorEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.valueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.valueSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.samplePictureBox = new System.Windows.Forms.PictureBox();
            this.rowHeightTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.rowHeightSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.rowHeightLabel = new DevExpress.XtraEditors.LabelControl();
            this.coloringGroupControl = new DevExpress.XtraEditors.GroupControl();
            this.definedByPanel = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionColorEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionParameterComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionOperatorLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionValueSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultColorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.definedByLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueColorsPanel)).BeginInit();
            this.valueColorsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.valueColorsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueColorsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueColorsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueColorEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.samplePictureBox)).BeginInit();
            this.rowHeightTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rowHeightSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coloringGroupControl)).BeginInit();
            this.coloringGroupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.definedByPanel)).BeginInit();
            this.definedByPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // defaultColorEdit
            // 
            this.defaultColorEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.defaultColorEdit.EditValue = System.Drawing.Color.Empty;
            this.defaultColorEdit.Location = new System.Drawing.Point(96, 24);
            this.defaultColorEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.defaultColorEdit.Name = "defaultColorEdit";
            this.defaultColorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.defaultColorEdit.Properties.StoreColorAsInteger = true;
            this.defaultColorEdit.Size = new System.Drawing.Size(140, 20);
            this.defaultColorEdit.TabIndex = 4;
            this.defaultColorEdit.EditValueChanged += new System.EventHandler(this.defaultColorEdit_EditValueChanged);
            this.defaultColorEdit.Properties.ShowSystemColors = false;
            // 
            // defaultColorLabel
            // 
            this.defaultColorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.defaultColorLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.defaultColorLabel.Location = new System.Drawing.Point(0, 24);
            this.defaultColorLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.defaultColorLabel.Name = "defaultColorLabel";
            this.defaultColorLabel.Size = new System.Drawing.Size(96, 20);
            this.defaultColorLabel.TabIndex = 3;
            this.defaultColorLabel.Text = "Безусловный цвет";
            // 
            // conditionsGrid
            // 
            this.conditionsGrid.DataSource = this.conditionsBindingSource;
            this.conditionsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.conditionsGrid.Location = new System.Drawing.Point(10, 81);
            this.conditionsGrid.MainView = this.conditionsGridView;
            this.conditionsGrid.Name = "conditionsGrid";
            this.conditionsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.conditionColorEdit,
            this.conditionParameterComboBox,
            this.conditionOperatorLookUpEdit,
            this.conditionValueSpinEdit});
            this.conditionsGrid.Size = new System.Drawing.Size(340, 174);
            this.conditionsGrid.TabIndex = 2;
            this.conditionsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.conditionsGridView});
            // 
            // conditionsGridView
            // 
            this.conditionsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.conditionColorColumn,
            this.conditionParameterColumn,
            this.conditionOperatorColumn,
            this.conditionValueColumn});
            this.conditionsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.conditionsGridView.GridControl = this.conditionsGrid;
            this.conditionsGridView.Name = "conditionsGridView";
            this.conditionsGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.conditionsGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.conditionsGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.conditionsGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.conditionsGridView.OptionsCustomization.AllowColumnMoving = false;
            this.conditionsGridView.OptionsCustomization.AllowFilter = false;
            this.conditionsGridView.OptionsCustomization.AllowGroup = false;
            this.conditionsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.conditionsGridView.OptionsCustomization.AllowSort = false;
            this.conditionsGridView.OptionsMenu.EnableColumnMenu = false;
            this.conditionsGridView.OptionsMenu.EnableFooterMenu = false;
            this.conditionsGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.conditionsGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.conditionsGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.conditionsGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.conditionsGridView.OptionsNavigation.UseTabKey = false;
            this.conditionsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.conditionsGridView.OptionsSelection.MultiSelect = true;
            this.conditionsGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.conditionsGridView.OptionsView.ShowGroupPanel = false;
            this.conditionsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.conditionsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.conditionsGridView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.conditionsGridView_InitNewRow);
            this.conditionsGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.conditionsGridView_KeyDown);
            // 
            // conditionColorColumn
            // 
            this.conditionColorColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.conditionColorColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.conditionColorColumn.Caption = "Цвет";
            this.conditionColorColumn.ColumnEdit = this.conditionColorEdit;
            this.conditionColorColumn.FieldName = "Color";
            this.conditionColorColumn.Name = "conditionColorColumn";
            this.conditionColorColumn.OptionsColumn.AllowSize = false;
            this.conditionColorColumn.OptionsColumn.FixedWidth = true;
            this.conditionColorColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.conditionColorColumn.Visible = true;
            this.conditionColorColumn.VisibleIndex = 0;
            this.conditionColorColumn.Width = 120;
            // 
            // conditionColorEdit
            // 
            this.conditionColorEdit.AutoHeight = false;
            this.conditionColorEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.conditionColorEdit.Name = "conditionColorEdit";
            this.conditionColorEdit.StoreColorAsInteger = true;
            this.conditionColorEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.colorEdit_ButtonPressed);
            this.conditionColorEdit.ShowSystemColors = false;
            // 
            // conditionParameterColumn
            // 
            this.conditionParameterColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.conditionParameterColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.conditionParameterColumn.Caption = "Параметр";
            this.conditionParameterColumn.ColumnEdit = this.conditionParameterComboBox;
            this.conditionParameterColumn.FieldName = "ParameterName";
            this.conditionParameterColumn.Name = "conditionParameterColumn";
            this.conditionParameterColumn.Visible = true;
            this.conditionParameterColumn.VisibleIndex = 1;
            this.conditionParameterColumn.Width = 107;
            // 
            // conditionParameterComboBox
            // 
            this.conditionParameterComboBox.AutoHeight = false;
            this.conditionParameterComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.conditionParameterComboBox.DropDownRows = 16;
            this.conditionParameterComboBox.Name = "conditionParameterComboBox";
            // 
            // conditionOperatorColumn
            // 
            this.conditionOperatorColumn.AppearanceCell.Options.UseTextOptions = true;
            this.conditionOperatorColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.conditionOperatorColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.conditionOperatorColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.conditionOperatorColumn.Caption = "Опер.";
            this.conditionOperatorColumn.ColumnEdit = this.conditionOperatorLookUpEdit;
            this.conditionOperatorColumn.FieldName = "Operator";
            this.conditionOperatorColumn.Name = "conditionOperatorColumn";
            this.conditionOperatorColumn.OptionsColumn.AllowSize = false;
            this.conditionOperatorColumn.OptionsColumn.FixedWidth = true;
            this.conditionOperatorColumn.ToolTip = "Операция";
            this.conditionOperatorColumn.Visible = true;
            this.conditionOperatorColumn.VisibleIndex = 2;
            this.conditionOperatorColumn.Width = 44;
            // 
            // conditionOperatorLookUpEdit
            // 
            this.conditionOperatorLookUpEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.conditionOperatorLookUpEdit.AutoHeight = false;
            this.conditionOperatorLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.conditionOperatorLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Операция")});
            this.conditionOperatorLookUpEdit.DisplayMember = "Name";
            this.conditionOperatorLookUpEdit.Name = "conditionOperatorLookUpEdit";
            this.conditionOperatorLookUpEdit.NullText = "";
            this.conditionOperatorLookUpEdit.ValueMember = "Key";
            // 
            // conditionValueColumn
            // 
            this.conditionValueColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.conditionValueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.conditionValueColumn.Caption = "Значение";
            this.conditionValueColumn.ColumnEdit = this.conditionValueSpinEdit;
            this.conditionValueColumn.FieldName = "Value";
            this.conditionValueColumn.Name = "conditionValueColumn";
            this.conditionValueColumn.OptionsColumn.AllowSize = false;
            this.conditionValueColumn.OptionsColumn.FixedWidth = true;
            this.conditionValueColumn.ToolTip = "Комментарий";
            this.conditionValueColumn.Visible = true;
            this.conditionValueColumn.VisibleIndex = 3;
            // 
            // conditionValueSpinEdit
            // 
            this.conditionValueSpinEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.conditionValueSpinEdit.AutoHeight = false;
            this.conditionValueSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.conditionValueSpinEdit.Mask.UseMaskAsDisplayFormat = true;
            this.conditionValueSpinEdit.Name = "conditionValueSpinEdit";
            // 
            // parameterComboBoxEdit
            // 
            this.parameterComboBoxEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.parameterComboBoxEdit.Location = new System.Drawing.Point(240, 0);
            this.parameterComboBoxEdit.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.parameterComboBoxEdit.Name = "parameterComboBoxEdit";
            this.parameterComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.parameterComboBoxEdit.Properties.DropDownRows = 16;
            this.parameterComboBoxEdit.Size = new System.Drawing.Size(100, 20);
            this.parameterComboBoxEdit.TabIndex = 2;
            this.parameterComboBoxEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.parameterComboBoxEdit_QueryPopUp);
            // 
            // definedByLookUpEdit
            // 
            this.definedByLookUpEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.definedByLookUpEdit.Location = new System.Drawing.Point(96, 0);
            this.definedByLookUpEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.definedByLookUpEdit.Name = "definedByLookUpEdit";
            this.definedByLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.definedByLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Определяется по:")});
            this.definedByLookUpEdit.Properties.DisplayMember = "Name";
            this.definedByLookUpEdit.Properties.NullText = "";
            this.definedByLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.definedByLookUpEdit.Properties.ShowFooter = false;
            this.definedByLookUpEdit.Properties.ShowHeader = false;
            this.definedByLookUpEdit.Properties.ValueMember = "Key";
            this.definedByLookUpEdit.Size = new System.Drawing.Size(140, 20);
            this.definedByLookUpEdit.TabIndex = 1;
            this.definedByLookUpEdit.EditValueChanged += new System.EventHandler(this.definedByLookUpEdit_EditValueChanged);
            // 
            // definedByLabel
            // 
            this.definedByLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.definedByLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.definedByLabel.Location = new System.Drawing.Point(0, 0);
            this.definedByLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.definedByLabel.Name = "definedByLabel";
            this.definedByLabel.Size = new System.Drawing.Size(96, 20);
            this.definedByLabel.TabIndex = 0;
            this.definedByLabel.Text = "Определяется по";
            // 
            // valueColorsPanel
            // 
            this.valueColorsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.valueColorsPanel.Controls.Add(this.valueColorsGrid);
            this.valueColorsPanel.Controls.Add(this.samplePictureBox);
            this.valueColorsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.valueColorsPanel.Location = new System.Drawing.Point(10, 81);
            this.valueColorsPanel.Name = "valueColorsPanel";
            this.valueColorsPanel.Size = new System.Drawing.Size(340, 174);
            this.valueColorsPanel.TabIndex = 1;
            // 
            // valueColorsGrid
            // 
            this.valueColorsGrid.DataSource = this.valueColorsBindingSource;
            this.valueColorsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.valueColorsGrid.Location = new System.Drawing.Point(0, 0);
            this.valueColorsGrid.MainView = this.valueColorsGridView;
            this.valueColorsGrid.Margin = new System.Windows.Forms.Padding(0);
            this.valueColorsGrid.Name = "valueColorsGrid";
            this.valueColorsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.valueColorEdit,
            this.valueSpinEdit});
            this.valueColorsGrid.Size = new System.Drawing.Size(340, 162);
            this.valueColorsGrid.TabIndex = 0;
            this.valueColorsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.valueColorsGridView});
            // 
            // valueColorsGridView
            // 
            this.valueColorsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.valueColorColumn,
            this.valueColumn});
            this.valueColorsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.valueColorsGridView.GridControl = this.valueColorsGrid;
            this.valueColorsGridView.Name = "valueColorsGridView";
            this.valueColorsGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.valueColorsGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.valueColorsGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.valueColorsGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.valueColorsGridView.OptionsCustomization.AllowColumnMoving = false;
            this.valueColorsGridView.OptionsCustomization.AllowFilter = false;
            this.valueColorsGridView.OptionsCustomization.AllowGroup = false;
            this.valueColorsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.valueColorsGridView.OptionsCustomization.AllowSort = false;
            this.valueColorsGridView.OptionsMenu.EnableColumnMenu = false;
            this.valueColorsGridView.OptionsMenu.EnableFooterMenu = false;
            this.valueColorsGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.valueColorsGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.valueColorsGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.valueColorsGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.valueColorsGridView.OptionsNavigation.UseTabKey = false;
            this.valueColorsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.valueColorsGridView.OptionsSelection.MultiSelect = true;
            this.valueColorsGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.valueColorsGridView.OptionsView.ShowGroupPanel = false;
            this.valueColorsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.valueColorsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.valueColorsGridView.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.valueColorsGridView_InitNewRow);
            this.valueColorsGridView.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.valueColorsGridView_CellValueChanged);
            this.valueColorsGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.valueColorsGridView_KeyDown);
            // 
            // valueColorColumn
            // 
            this.valueColorColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.valueColorColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.valueColorColumn.Caption = "Цвет";
            this.valueColorColumn.ColumnEdit = this.valueColorEdit;
            this.valueColorColumn.FieldName = "Color";
            this.valueColorColumn.Name = "valueColorColumn";
            this.valueColorColumn.OptionsColumn.AllowSize = false;
            this.valueColorColumn.OptionsColumn.FixedWidth = true;
            this.valueColorColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.valueColorColumn.Visible = true;
            this.valueColorColumn.VisibleIndex = 0;
            this.valueColorColumn.Width = 120;
            // 
            // valueColorEdit
            // 
            this.valueColorEdit.AutoHeight = false;
            this.valueColorEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.valueColorEdit.Name = "valueColorEdit";
            this.valueColorEdit.StoreColorAsInteger = true;
            this.valueColorEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.colorEdit_ButtonPressed);
            this.valueColorEdit.ShowSystemColors = false;
            // 
            // valueColumn
            // 
            this.valueColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.valueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.valueColumn.Caption = "Значение";
            this.valueColumn.ColumnEdit = this.valueSpinEdit;
            this.valueColumn.FieldName = "Value";
            this.valueColumn.Name = "valueColumn";
            this.valueColumn.ToolTip = "Комментарий";
            this.valueColumn.Visible = true;
            this.valueColumn.VisibleIndex = 1;
            // 
            // valueSpinEdit
            // 
            this.valueSpinEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.valueSpinEdit.AutoHeight = false;
            this.valueSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.valueSpinEdit.Mask.UseMaskAsDisplayFormat = true;
            this.valueSpinEdit.Name = "valueSpinEdit";
            // 
            // samplePictureBox
            // 
            this.samplePictureBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.samplePictureBox.Location = new System.Drawing.Point(0, 162);
            this.samplePictureBox.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.samplePictureBox.Name = "samplePictureBox";
            this.samplePictureBox.Size = new System.Drawing.Size(340, 12);
            this.samplePictureBox.TabIndex = 3;
            this.samplePictureBox.TabStop = false;
            this.samplePictureBox.SizeChanged += new System.EventHandler(this.samplePictureBox_SizeChanged);
            // 
            // rowHeightTableLayoutPanel
            // 
            this.rowHeightTableLayoutPanel.ColumnCount = 2;
            this.rowHeightTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.rowHeightTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.rowHeightTableLayoutPanel.Controls.Add(this.rowHeightSpinEdit, 0, 0);
            this.rowHeightTableLayoutPanel.Controls.Add(this.rowHeightLabel, 0, 0);
            this.rowHeightTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.rowHeightTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.rowHeightTableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.rowHeightTableLayoutPanel.Name = "rowHeightTableLayoutPanel";
            this.rowHeightTableLayoutPanel.RowCount = 1;
            this.rowHeightTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.rowHeightTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.rowHeightTableLayoutPanel.Size = new System.Drawing.Size(360, 29);
            this.rowHeightTableLayoutPanel.TabIndex = 0;
            // 
            // rowHeightSpinEdit
            // 
            this.rowHeightSpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.bs, "MainTrackWindow.RowHeight", true));
            this.rowHeightSpinEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.rowHeightSpinEdit.EditValue = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.rowHeightSpinEdit.Location = new System.Drawing.Point(288, 0);
            this.rowHeightSpinEdit.Margin = new System.Windows.Forms.Padding(4, 0, 0, 9);
            this.rowHeightSpinEdit.Name = "rowHeightSpinEdit";
            this.rowHeightSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.rowHeightSpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.rowHeightSpinEdit.Properties.Mask.EditMask = "N0";
            this.rowHeightSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.rowHeightSpinEdit.Properties.MaxValue = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.rowHeightSpinEdit.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.rowHeightSpinEdit.Size = new System.Drawing.Size(72, 20);
            this.rowHeightSpinEdit.TabIndex = 1;
            // 
            // rowHeightLabel
            // 
            this.rowHeightLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.rowHeightLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.rowHeightLabel.Location = new System.Drawing.Point(0, 0);
            this.rowHeightLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.rowHeightLabel.Name = "rowHeightLabel";
            this.rowHeightLabel.Size = new System.Drawing.Size(284, 20);
            this.rowHeightLabel.TabIndex = 0;
            this.rowHeightLabel.Text = "Высота полосы отображения данных:";
            // 
            // coloringGroupControl
            // 
            this.coloringGroupControl.Controls.Add(this.valueColorsPanel);
            this.coloringGroupControl.Controls.Add(this.conditionsGrid);
            this.coloringGroupControl.Controls.Add(this.definedByPanel);
            this.coloringGroupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.coloringGroupControl.Location = new System.Drawing.Point(0, 29);
            this.coloringGroupControl.Name = "coloringGroupControl";
            this.coloringGroupControl.Padding = new System.Windows.Forms.Padding(8);
            this.coloringGroupControl.Size = new System.Drawing.Size(360, 265);
            this.coloringGroupControl.TabIndex = 1;
            this.coloringGroupControl.Text = "Окрашивание";
            // 
            // definedByPanel
            // 
            this.definedByPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.definedByPanel.Controls.Add(this.definedByLabel);
            this.definedByPanel.Controls.Add(this.definedByLookUpEdit);
            this.definedByPanel.Controls.Add(this.parameterComboBoxEdit);
            this.definedByPanel.Controls.Add(this.defaultColorLabel);
            this.definedByPanel.Controls.Add(this.defaultColorEdit);
            this.definedByPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.definedByPanel.Location = new System.Drawing.Point(10, 28);
            this.definedByPanel.Name = "definedByPanel";
            this.definedByPanel.Size = new System.Drawing.Size(340, 53);
            this.definedByPanel.TabIndex = 0;
            // 
            // DeviceDataHandlerGrpIndOptMainTrackSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.coloringGroupControl);
            this.Controls.Add(this.rowHeightTableLayoutPanel);
            this.Name = "DeviceDataHandlerGrpIndOptMainTrackSheet";
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(360, 294);
            this.Text = "Трек на главной вкладке";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.DeviceDataHandlerGrpIndOptMainTrackSheet_SetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.DeviceDataHandlerGrpIndOptMainTrackSheet_GetControlSettings);
            this.Load += new System.EventHandler(this.DeviceDataHandlerGrpIndOptMainTrackSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionColorEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionParameterComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionOperatorLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.conditionValueSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultColorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.parameterComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.definedByLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueColorsPanel)).EndInit();
            this.valueColorsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.valueColorsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueColorsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueColorsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueColorEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.samplePictureBox)).EndInit();
            this.rowHeightTableLayoutPanel.ResumeLayout(false);
            this.rowHeightTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rowHeightSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coloringGroupControl)).EndInit();
            this.coloringGroupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.definedByPanel)).EndInit();
            this.definedByPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl defaultColorLabel;
        private DevExpress.XtraGrid.GridControl conditionsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView conditionsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn conditionColorColumn;
        private DevExpress.XtraGrid.Columns.GridColumn conditionParameterColumn;
        private System.Windows.Forms.BindingSource conditionsBindingSource;
        private DevExpress.XtraEditors.ColorEdit defaultColorEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit conditionColorEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox conditionParameterComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn conditionOperatorColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit conditionOperatorLookUpEdit;
        private DevExpress.XtraGrid.Columns.GridColumn conditionValueColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit conditionValueSpinEdit;
        private DevExpress.XtraEditors.PanelControl valueColorsPanel;
        private DevExpress.XtraEditors.LabelControl definedByLabel;
        private DevExpress.XtraEditors.LookUpEdit definedByLookUpEdit;
        private DevExpress.XtraEditors.ComboBoxEdit parameterComboBoxEdit;
        private DevExpress.XtraGrid.GridControl valueColorsGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView valueColorsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn valueColorColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemColorEdit valueColorEdit;
        private DevExpress.XtraGrid.Columns.GridColumn valueColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit valueSpinEdit;
        private System.Windows.Forms.PictureBox samplePictureBox;
        private System.Windows.Forms.BindingSource valueColorsBindingSource;
        private System.Windows.Forms.TableLayoutPanel rowHeightTableLayoutPanel;
        private DevExpress.XtraEditors.LabelControl rowHeightLabel;
        private DevExpress.XtraEditors.SpinEdit rowHeightSpinEdit;
        private DevExpress.XtraEditors.GroupControl coloringGroupControl;
        private DevExpress.XtraEditors.PanelControl definedByPanel;
    }
}
