using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	public partial class DeviceDataHandlerGrpIndOptOnlineTrackSheet
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.colorEditOneColor = new DevExpress.XtraEditors.ColorEdit();
            this.labelControlOnlineTrackColoring = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditParameterForColoring = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lookUpEditColorDefinedBy = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControlColorDefinedBy = new DevExpress.XtraEditors.LabelControl();
            this.gridControlFewColors = new DevExpress.XtraGrid.GridControl();
            this.bindingSourceFewColors = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewFewColors = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnColor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemColorEditOneColor = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.gridColumnRepositoryItemComboBoxParameterList = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemComboBoxParameterList = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.gridColumnRepositoryItemLookUpEditOperatorList = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditOperatorList = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumnRepositoryItemSpinEditValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEditValue = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.panelControlSetDescriptionOneParameter = new DevExpress.XtraEditors.PanelControl();
            this.gridControlOneColors = new DevExpress.XtraGrid.GridControl();
            this.bindingSourceOneColors = new System.Windows.Forms.BindingSource(this.components);
            this.gridViewOneColor = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnColor2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemColorEditColor2 = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            this.gridColumnValue2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEditValue2 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanelSettings = new System.Windows.Forms.TableLayoutPanel();
            this.checkEditSameColor = new DevExpress.XtraEditors.CheckEdit();
            this.textEditConstant = new DevExpress.XtraEditors.SpinEdit();
            this.lookUpEditOperator = new DevExpress.XtraEditors.LookUpEdit();
            this.comboBoxEditOnlineTrackParameter = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlValues = new DevExpress.XtraEditors.LabelControl();
            this.groupControlOnlineTracksColoringSettings = new DevExpress.XtraEditors.GroupControl();
            this.panelControlChangeParameters = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditOneColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditParameterForColoring.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditColorDefinedBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFewColors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFewColors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFewColors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEditOneColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxParameterList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditOperatorList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlSetDescriptionOneParameter)).BeginInit();
            this.panelControlSetDescriptionOneParameter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlOneColors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceOneColors)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewOneColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEditColor2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditValue2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
            this.tableLayoutPanelSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSameColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditConstant.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditOperator.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOnlineTrackParameter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlOnlineTracksColoringSettings)).BeginInit();
            this.groupControlOnlineTracksColoringSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlChangeParameters)).BeginInit();
            this.panelControlChangeParameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // colorEditOneColor
            // 
            this.colorEditOneColor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.colorEditOneColor.EditValue = System.Drawing.Color.Empty;
            this.colorEditOneColor.Location = new System.Drawing.Point(96, 24);
            this.colorEditOneColor.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.colorEditOneColor.Name = "colorEditOneColor";
            this.colorEditOneColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEditOneColor.Properties.StoreColorAsInteger = true;
            this.colorEditOneColor.Size = new System.Drawing.Size(140, 20);
            this.colorEditOneColor.TabIndex = 4;
            this.colorEditOneColor.EditValueChanged += new System.EventHandler(this.ColorEditOneColor_EditValueChanged);
            this.colorEditOneColor.Properties.ShowSystemColors = false;
            // 
            // labelControlOnlineTrackColoring
            // 
            this.labelControlOnlineTrackColoring.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlOnlineTrackColoring.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlOnlineTrackColoring.Location = new System.Drawing.Point(0, 24);
            this.labelControlOnlineTrackColoring.Margin = new System.Windows.Forms.Padding(0, 0, 0, 9);
            this.labelControlOnlineTrackColoring.Name = "labelControlOnlineTrackColoring";
            this.labelControlOnlineTrackColoring.Size = new System.Drawing.Size(96, 20);
            this.labelControlOnlineTrackColoring.TabIndex = 3;
            this.labelControlOnlineTrackColoring.Text = "Раскраска по";
            // 
            // comboBoxEditParameterForColoring
            // 
            this.comboBoxEditParameterForColoring.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEditParameterForColoring.Location = new System.Drawing.Point(240, 0);
            this.comboBoxEditParameterForColoring.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.comboBoxEditParameterForColoring.Name = "comboBoxEditParameterForColoring";
            this.comboBoxEditParameterForColoring.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditParameterForColoring.Properties.DropDownRows = 16;
            this.comboBoxEditParameterForColoring.Size = new System.Drawing.Size(100, 20);
            this.comboBoxEditParameterForColoring.TabIndex = 2;
            this.comboBoxEditParameterForColoring.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.LookUpEditColorDefinedBy_QueryPopUp);
            // 
            // lookUpEditColorDefinedBy
            // 
            this.lookUpEditColorDefinedBy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lookUpEditColorDefinedBy.Location = new System.Drawing.Point(96, 0);
            this.lookUpEditColorDefinedBy.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.lookUpEditColorDefinedBy.Name = "lookUpEditColorDefinedBy";
            this.lookUpEditColorDefinedBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditColorDefinedBy.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("codeBaseName", "codeBaseName1")});
            this.lookUpEditColorDefinedBy.Properties.DisplayMember = "codeBaseName";
            this.lookUpEditColorDefinedBy.Properties.NullText = "";
            this.lookUpEditColorDefinedBy.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.lookUpEditColorDefinedBy.Properties.ShowFooter = false;
            this.lookUpEditColorDefinedBy.Properties.ShowHeader = false;
            this.lookUpEditColorDefinedBy.Properties.ValueMember = "id";
            this.lookUpEditColorDefinedBy.Size = new System.Drawing.Size(140, 20);
            this.lookUpEditColorDefinedBy.TabIndex = 1;
            this.lookUpEditColorDefinedBy.EditValueChanged += new System.EventHandler(this.LookUpEditColorDefinedBy_EditValueChanged);
            // 
            // labelControlColorDefinedBy
            // 
            this.labelControlColorDefinedBy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlColorDefinedBy.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlColorDefinedBy.Location = new System.Drawing.Point(0, 0);
            this.labelControlColorDefinedBy.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelControlColorDefinedBy.Name = "labelControlColorDefinedBy";
            this.labelControlColorDefinedBy.Size = new System.Drawing.Size(96, 20);
            this.labelControlColorDefinedBy.TabIndex = 0;
            this.labelControlColorDefinedBy.Text = "Длина текста";
            // 
            // gridControlFewColors
            // 
            this.gridControlFewColors.DataSource = this.bindingSourceFewColors;
            this.gridControlFewColors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlFewColors.Location = new System.Drawing.Point(10, 81);
            this.gridControlFewColors.MainView = this.gridViewFewColors;
            this.gridControlFewColors.Margin = new System.Windows.Forms.Padding(0);
            this.gridControlFewColors.Name = "gridControlFewColors";
            this.gridControlFewColors.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorEditOneColor,
            this.repositoryItemComboBoxParameterList,
            this.repositoryItemLookUpEditOperatorList,
            this.repositoryItemSpinEditValue});
            this.gridControlFewColors.Size = new System.Drawing.Size(340, 150);
            this.gridControlFewColors.TabIndex = 2;
            this.gridControlFewColors.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewFewColors});
            // 
            // gridViewFewColors
            // 
            this.gridViewFewColors.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnColor,
            this.gridColumnRepositoryItemComboBoxParameterList,
            this.gridColumnRepositoryItemLookUpEditOperatorList,
            this.gridColumnRepositoryItemSpinEditValue});
            this.gridViewFewColors.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewFewColors.GridControl = this.gridControlFewColors;
            this.gridViewFewColors.Name = "gridViewFewColors";
            this.gridViewFewColors.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewFewColors.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewFewColors.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridViewFewColors.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridViewFewColors.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewFewColors.OptionsCustomization.AllowFilter = false;
            this.gridViewFewColors.OptionsCustomization.AllowGroup = false;
            this.gridViewFewColors.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewFewColors.OptionsCustomization.AllowSort = false;
            this.gridViewFewColors.OptionsMenu.EnableColumnMenu = false;
            this.gridViewFewColors.OptionsMenu.EnableFooterMenu = false;
            this.gridViewFewColors.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewFewColors.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridViewFewColors.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridViewFewColors.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewFewColors.OptionsNavigation.UseTabKey = false;
            this.gridViewFewColors.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewFewColors.OptionsSelection.MultiSelect = true;
            this.gridViewFewColors.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridViewFewColors.OptionsView.ShowGroupPanel = false;
            this.gridViewFewColors.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewFewColors.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewFewColors.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.GridViewFewColors_InitNewRow);
            this.gridViewFewColors.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GridViewFewColors_KeyDown);
            // 
            // gridColumnColor
            // 
            this.gridColumnColor.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnColor.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnColor.Caption = "Цвет";
            this.gridColumnColor.ColumnEdit = this.repositoryItemColorEditOneColor;
            this.gridColumnColor.FieldName = "color";
            this.gridColumnColor.Name = "gridColumnColor";
            this.gridColumnColor.OptionsColumn.AllowSize = false;
            this.gridColumnColor.OptionsColumn.FixedWidth = true;
            this.gridColumnColor.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.gridColumnColor.Visible = true;
            this.gridColumnColor.VisibleIndex = 0;
            this.gridColumnColor.Width = 120;
            // 
            // repositoryItemColorEditOneColor
            // 
            this.repositoryItemColorEditOneColor.AutoHeight = false;
            this.repositoryItemColorEditOneColor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemColorEditOneColor.Name = "repositoryItemColorEditOneColor";
            this.repositoryItemColorEditOneColor.StoreColorAsInteger = true;
            this.repositoryItemColorEditOneColor.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RepositoryItemButtonEditRemove_ButtonPressed);
            this.repositoryItemColorEditOneColor.ShowSystemColors = false;
            // 
            // gridColumnRepositoryItemComboBoxParameterList
            // 
            this.gridColumnRepositoryItemComboBoxParameterList.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnRepositoryItemComboBoxParameterList.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnRepositoryItemComboBoxParameterList.Caption = "Параметр/Тег";
            this.gridColumnRepositoryItemComboBoxParameterList.ColumnEdit = this.repositoryItemComboBoxParameterList;
            this.gridColumnRepositoryItemComboBoxParameterList.FieldName = "parameter";
            this.gridColumnRepositoryItemComboBoxParameterList.Name = "gridColumnRepositoryItemComboBoxParameterList";
            this.gridColumnRepositoryItemComboBoxParameterList.Visible = true;
            this.gridColumnRepositoryItemComboBoxParameterList.VisibleIndex = 1;
            this.gridColumnRepositoryItemComboBoxParameterList.Width = 107;
            // 
            // repositoryItemComboBoxParameterList
            // 
            this.repositoryItemComboBoxParameterList.AutoHeight = false;
            this.repositoryItemComboBoxParameterList.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBoxParameterList.DropDownRows = 16;
            this.repositoryItemComboBoxParameterList.Name = "repositoryItemComboBoxParameterList";
            // 
            // gridColumnRepositoryItemLookUpEditOperatorList
            // 
            this.gridColumnRepositoryItemLookUpEditOperatorList.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnRepositoryItemLookUpEditOperatorList.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnRepositoryItemLookUpEditOperatorList.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnRepositoryItemLookUpEditOperatorList.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnRepositoryItemLookUpEditOperatorList.Caption = "Условие";
            this.gridColumnRepositoryItemLookUpEditOperatorList.ColumnEdit = this.repositoryItemLookUpEditOperatorList;
            this.gridColumnRepositoryItemLookUpEditOperatorList.FieldName = "oper";
            this.gridColumnRepositoryItemLookUpEditOperatorList.Name = "gridColumnRepositoryItemLookUpEditOperatorList";
            this.gridColumnRepositoryItemLookUpEditOperatorList.OptionsColumn.AllowSize = false;
            this.gridColumnRepositoryItemLookUpEditOperatorList.OptionsColumn.FixedWidth = true;
            this.gridColumnRepositoryItemLookUpEditOperatorList.ToolTip = "(Без условия)";
            this.gridColumnRepositoryItemLookUpEditOperatorList.Visible = true;
            this.gridColumnRepositoryItemLookUpEditOperatorList.VisibleIndex = 2;
            this.gridColumnRepositoryItemLookUpEditOperatorList.Width = 44;
            // 
            // repositoryItemLookUpEditOperatorList
            // 
            this.repositoryItemLookUpEditOperatorList.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemLookUpEditOperatorList.AutoHeight = false;
            this.repositoryItemLookUpEditOperatorList.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEditOperatorList.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("codeBaseName", "(Без условия)")});
            this.repositoryItemLookUpEditOperatorList.DisplayMember = "codeBaseName";
            this.repositoryItemLookUpEditOperatorList.Name = "repositoryItemLookUpEditOperatorList";
            this.repositoryItemLookUpEditOperatorList.NullText = "";
            this.repositoryItemLookUpEditOperatorList.ValueMember = "id";
            // 
            // gridColumnRepositoryItemSpinEditValue
            // 
            this.gridColumnRepositoryItemSpinEditValue.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnRepositoryItemSpinEditValue.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnRepositoryItemSpinEditValue.Caption = "id";
            this.gridColumnRepositoryItemSpinEditValue.ColumnEdit = this.repositoryItemSpinEditValue;
            this.gridColumnRepositoryItemSpinEditValue.FieldName = "value";
            this.gridColumnRepositoryItemSpinEditValue.Name = "gridColumnRepositoryItemSpinEditValue";
            this.gridColumnRepositoryItemSpinEditValue.OptionsColumn.AllowSize = false;
            this.gridColumnRepositoryItemSpinEditValue.OptionsColumn.FixedWidth = true;
            this.gridColumnRepositoryItemSpinEditValue.ToolTip = "Значение";
            this.gridColumnRepositoryItemSpinEditValue.Visible = true;
            this.gridColumnRepositoryItemSpinEditValue.VisibleIndex = 3;
            // 
            // repositoryItemSpinEditValue
            // 
            this.repositoryItemSpinEditValue.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemSpinEditValue.AutoHeight = false;
            this.repositoryItemSpinEditValue.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEditValue.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEditValue.Name = "repositoryItemSpinEditValue";
            // 
            // panelControlSetDescriptionOneParameter
            // 
            this.panelControlSetDescriptionOneParameter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlSetDescriptionOneParameter.Controls.Add(this.gridControlOneColors);
            this.panelControlSetDescriptionOneParameter.Controls.Add(this.pictureBoxPreview);
            this.panelControlSetDescriptionOneParameter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControlSetDescriptionOneParameter.Location = new System.Drawing.Point(10, 81);
            this.panelControlSetDescriptionOneParameter.Margin = new System.Windows.Forms.Padding(0);
            this.panelControlSetDescriptionOneParameter.Name = "panelControlSetDescriptionOneParameter";
            this.panelControlSetDescriptionOneParameter.Size = new System.Drawing.Size(340, 150);
            this.panelControlSetDescriptionOneParameter.TabIndex = 1;
            // 
            // gridControlOneColors
            // 
            this.gridControlOneColors.DataSource = this.bindingSourceOneColors;
            this.gridControlOneColors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlOneColors.Location = new System.Drawing.Point(0, 0);
            this.gridControlOneColors.MainView = this.gridViewOneColor;
            this.gridControlOneColors.Margin = new System.Windows.Forms.Padding(0);
            this.gridControlOneColors.Name = "gridControlOneColors";
            this.gridControlOneColors.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemColorEditColor2,
            this.repositoryItemSpinEditValue2});
            this.gridControlOneColors.Size = new System.Drawing.Size(340, 138);
            this.gridControlOneColors.TabIndex = 0;
            this.gridControlOneColors.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewOneColor});
            // 
            // gridViewOneColor
            // 
            this.gridViewOneColor.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnColor2,
            this.gridColumnValue2});
            this.gridViewOneColor.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridViewOneColor.GridControl = this.gridControlOneColors;
            this.gridViewOneColor.Name = "gridViewOneColor";
            this.gridViewOneColor.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewOneColor.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewOneColor.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridViewOneColor.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridViewOneColor.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewOneColor.OptionsCustomization.AllowFilter = false;
            this.gridViewOneColor.OptionsCustomization.AllowGroup = false;
            this.gridViewOneColor.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewOneColor.OptionsCustomization.AllowSort = false;
            this.gridViewOneColor.OptionsMenu.EnableColumnMenu = false;
            this.gridViewOneColor.OptionsMenu.EnableFooterMenu = false;
            this.gridViewOneColor.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewOneColor.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridViewOneColor.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridViewOneColor.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewOneColor.OptionsNavigation.UseTabKey = false;
            this.gridViewOneColor.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewOneColor.OptionsSelection.MultiSelect = true;
            this.gridViewOneColor.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridViewOneColor.OptionsView.ShowGroupPanel = false;
            this.gridViewOneColor.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewOneColor.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewOneColor.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.GridViewOneColors_InitNewRow);
            this.gridViewOneColor.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.GridViewColors_CellValueChanged);
            this.gridViewOneColor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GridViewOneColor_KeyDown);
            // 
            // gridColumnColor2
            // 
            this.gridColumnColor2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnColor2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnColor2.Caption = "Цвет";
            this.gridColumnColor2.ColumnEdit = this.repositoryItemColorEditColor2;
            this.gridColumnColor2.FieldName = "color";
            this.gridColumnColor2.Name = "gridColumnColor2";
            this.gridColumnColor2.OptionsColumn.AllowSize = false;
            this.gridColumnColor2.OptionsColumn.FixedWidth = true;
            this.gridColumnColor2.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.gridColumnColor2.Visible = true;
            this.gridColumnColor2.VisibleIndex = 0;
            this.gridColumnColor2.Width = 120;
            // 
            // repositoryItemColorEditColor2
            // 
            this.repositoryItemColorEditColor2.AutoHeight = false;
            this.repositoryItemColorEditColor2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemColorEditColor2.Name = "repositoryItemColorEditColor2";
            this.repositoryItemColorEditColor2.StoreColorAsInteger = true;
            this.repositoryItemColorEditColor2.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RepositoryItemButtonEditRemove_ButtonPressed);
            this.repositoryItemColorEditColor2.ShowSystemColors = false;
            // 
            // gridColumnValue2
            // 
            this.gridColumnValue2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnValue2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnValue2.Caption = "id";
            this.gridColumnValue2.ColumnEdit = this.repositoryItemSpinEditValue2;
            this.gridColumnValue2.FieldName = "value";
            this.gridColumnValue2.Name = "gridColumnValue2";
            this.gridColumnValue2.ToolTip = "Значение";
            this.gridColumnValue2.Visible = true;
            this.gridColumnValue2.VisibleIndex = 1;
            // 
            // repositoryItemSpinEditValue2
            // 
            this.repositoryItemSpinEditValue2.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemSpinEditValue2.AutoHeight = false;
            this.repositoryItemSpinEditValue2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEditValue2.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEditValue2.Name = "repositoryItemSpinEditValue2";
            // 
            // pictureBoxPreview
            // 
            this.pictureBoxPreview.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pictureBoxPreview.Location = new System.Drawing.Point(0, 138);
            this.pictureBoxPreview.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.pictureBoxPreview.Name = "pictureBoxPreview";
            this.pictureBoxPreview.Size = new System.Drawing.Size(340, 12);
            this.pictureBoxPreview.TabIndex = 3;
            this.pictureBoxPreview.TabStop = false;
            this.pictureBoxPreview.SizeChanged += new System.EventHandler(this.PictureBoxPreview_SizeChanged);
            // 
            // tableLayoutPanelSettings
            // 
            this.tableLayoutPanelSettings.ColumnCount = 4;
            this.tableLayoutPanelSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanelSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
            this.tableLayoutPanelSettings.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanelSettings.Controls.Add(this.checkEditSameColor, 0, 1);
            this.tableLayoutPanelSettings.Controls.Add(this.textEditConstant, 3, 0);
            this.tableLayoutPanelSettings.Controls.Add(this.lookUpEditOperator, 2, 0);
            this.tableLayoutPanelSettings.Controls.Add(this.comboBoxEditOnlineTrackParameter, 1, 0);
            this.tableLayoutPanelSettings.Controls.Add(this.labelControlValues, 0, 0);
            this.tableLayoutPanelSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanelSettings.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelSettings.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelSettings.Name = "tableLayoutPanelSettings";
            this.tableLayoutPanelSettings.RowCount = 2;
            this.tableLayoutPanelSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanelSettings.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelSettings.Size = new System.Drawing.Size(360, 53);
            this.tableLayoutPanelSettings.TabIndex = 0;
            // 
            // checkEditSameColor
            // 
            this.tableLayoutPanelSettings.SetColumnSpan(this.checkEditSameColor, 4);
            this.checkEditSameColor.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "onlineTrackColoring.hasFixedOneColor", true));
            this.checkEditSameColor.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkEditSameColor.Location = new System.Drawing.Point(0, 24);
            this.checkEditSameColor.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.checkEditSameColor.Name = "checkEditSameColor";
            this.checkEditSameColor.Properties.Caption = "Один цвет для всех поездов";
            this.checkEditSameColor.Size = new System.Drawing.Size(360, 19);
            this.checkEditSameColor.TabIndex = 4;
            this.checkEditSameColor.CheckedChanged += new System.EventHandler(this.LabelCheckBoxItemSameColor_CheckedChanged);
            // 
            // textEditConstant
            // 
            this.textEditConstant.Dock = System.Windows.Forms.DockStyle.Top;
            this.textEditConstant.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.textEditConstant.Location = new System.Drawing.Point(285, 0);
            this.textEditConstant.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.textEditConstant.Name = "textEditConstant";
            this.textEditConstant.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.textEditConstant.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.textEditConstant.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.textEditConstant.Size = new System.Drawing.Size(75, 20);
            this.textEditConstant.TabIndex = 3;
            // 
            // lookUpEditOperator
            // 
            this.lookUpEditOperator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lookUpEditOperator.Location = new System.Drawing.Point(237, 0);
            this.lookUpEditOperator.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.lookUpEditOperator.Name = "lookUpEditOperator";
            this.lookUpEditOperator.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditOperator.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("codeBaseName", "(Без условия)")});
            this.lookUpEditOperator.Properties.DisplayMember = "codeBaseName";
            this.lookUpEditOperator.Properties.NullText = "";
            this.lookUpEditOperator.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.lookUpEditOperator.Properties.ShowFooter = false;
            this.lookUpEditOperator.Properties.ShowHeader = false;
            this.lookUpEditOperator.Properties.ValueMember = "id";
            this.lookUpEditOperator.Size = new System.Drawing.Size(44, 20);
            this.lookUpEditOperator.TabIndex = 2;
            // 
            // comboBoxEditOnlineTrackParameter
            // 
            this.comboBoxEditOnlineTrackParameter.Dock = System.Windows.Forms.DockStyle.Top;
            this.comboBoxEditOnlineTrackParameter.Location = new System.Drawing.Point(120, 0);
            this.comboBoxEditOnlineTrackParameter.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
            this.comboBoxEditOnlineTrackParameter.Name = "comboBoxEditOnlineTrackParameter";
            this.comboBoxEditOnlineTrackParameter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditOnlineTrackParameter.Properties.DropDownRows = 16;
            this.comboBoxEditOnlineTrackParameter.Size = new System.Drawing.Size(113, 20);
            this.comboBoxEditOnlineTrackParameter.TabIndex = 1;
            // 
            // labelControlValues
            // 
            this.labelControlValues.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControlValues.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControlValues.Location = new System.Drawing.Point(0, 0);
            this.labelControlValues.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelControlValues.Name = "labelControlValues";
            this.labelControlValues.Size = new System.Drawing.Size(120, 20);
            this.labelControlValues.TabIndex = 0;
            this.labelControlValues.Text = "Параметр";
            // 
            // groupControlOnlineTracksColoringSettings
            // 
            this.groupControlOnlineTracksColoringSettings.Controls.Add(this.gridControlFewColors);
            this.groupControlOnlineTracksColoringSettings.Controls.Add(this.panelControlSetDescriptionOneParameter);
            this.groupControlOnlineTracksColoringSettings.Controls.Add(this.panelControlChangeParameters);
            this.groupControlOnlineTracksColoringSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControlOnlineTracksColoringSettings.Location = new System.Drawing.Point(0, 53);
            this.groupControlOnlineTracksColoringSettings.Name = "groupControlOnlineTracksColoringSettings";
            this.groupControlOnlineTracksColoringSettings.Padding = new System.Windows.Forms.Padding(8);
            this.groupControlOnlineTracksColoringSettings.Size = new System.Drawing.Size(360, 241);
            this.groupControlOnlineTracksColoringSettings.TabIndex = 1;
            this.groupControlOnlineTracksColoringSettings.Text = "Цвета поездов";
            // 
            // panelControlChangeParameters
            // 
            this.panelControlChangeParameters.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControlChangeParameters.Controls.Add(this.labelControlColorDefinedBy);
            this.panelControlChangeParameters.Controls.Add(this.lookUpEditColorDefinedBy);
            this.panelControlChangeParameters.Controls.Add(this.comboBoxEditParameterForColoring);
            this.panelControlChangeParameters.Controls.Add(this.labelControlOnlineTrackColoring);
            this.panelControlChangeParameters.Controls.Add(this.colorEditOneColor);
            this.panelControlChangeParameters.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControlChangeParameters.Location = new System.Drawing.Point(10, 28);
            this.panelControlChangeParameters.Name = "panelControlChangeParameters";
            this.panelControlChangeParameters.Size = new System.Drawing.Size(340, 53);
            this.panelControlChangeParameters.TabIndex = 0;
            // 
            // DeviceDataHandlerGrpIndOptOnlineTrackSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.groupControlOnlineTracksColoringSettings);
            this.Controls.Add(this.tableLayoutPanelSettings);
            this.Name = "DeviceDataHandlerGrpIndOptOnlineTrackSheet";
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(360, 294);
            this.Text = "Онлайн трек";
            this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ModuleControl_SetControlSettings);
            this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ModuleControl_GetControlSettings);
            this.Load += new System.EventHandler(this.DeviceDataHandlerGrpIndOptOnlineTrackSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEditOneColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditParameterForColoring.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditColorDefinedBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFewColors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFewColors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFewColors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEditOneColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBoxParameterList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditOperatorList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlSetDescriptionOneParameter)).EndInit();
            this.panelControlSetDescriptionOneParameter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlOneColors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceOneColors)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewOneColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEditColor2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditValue2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
            this.tableLayoutPanelSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSameColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditConstant.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditOperator.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditOnlineTrackParameter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlOnlineTracksColoringSettings)).EndInit();
            this.groupControlOnlineTracksColoringSettings.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlChangeParameters)).EndInit();
            this.panelControlChangeParameters.ResumeLayout(false);
            this.ResumeLayout(false);
        }

		private DevExpress.XtraEditors.LabelControl labelControlOnlineTrackColoring;
		private GridControl gridControlFewColors;
		private BindingSource bindingSourceFewColors;
		private GridView gridViewFewColors;
		private GridColumn gridColumnColor;
		private RepositoryItemColorEdit repositoryItemColorEditOneColor;
		private GridColumn gridColumnRepositoryItemComboBoxParameterList;
		private RepositoryItemComboBox repositoryItemComboBoxParameterList;
		private GridColumn gridColumnRepositoryItemLookUpEditOperatorList;
		private RepositoryItemLookUpEdit repositoryItemLookUpEditOperatorList;
		private GridColumn gridColumnRepositoryItemSpinEditValue;
		private RepositoryItemSpinEdit repositoryItemSpinEditValue;
		private DevExpress.XtraEditors.PanelControl panelControlSetDescriptionOneParameter;
		private GridControl gridControlOneColors;
		private GridView gridViewOneColor;
		private GridColumn gridColumnColor2;
		private RepositoryItemColorEdit repositoryItemColorEditColor2;
		private GridColumn gridColumnValue2;
		private RepositoryItemSpinEdit repositoryItemSpinEditValue2;
		private DevExpress.XtraEditors.LabelControl labelControlColorDefinedBy;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditParameterForColoring;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditColorDefinedBy;
		private DevExpress.XtraEditors.LabelControl labelControlValues;
		private PictureBox pictureBoxPreview;
		private BindingSource bindingSourceOneColors;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSettings;
		private DevExpress.XtraEditors.ColorEdit colorEditOneColor;
		private DevExpress.XtraEditors.CheckEdit checkEditSameColor;
		private DevExpress.XtraEditors.SpinEdit textEditConstant;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditOperator;

	    private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditOnlineTrackParameter;
        private DevExpress.XtraEditors.GroupControl groupControlOnlineTracksColoringSettings;
        private DevExpress.XtraEditors.PanelControl panelControlChangeParameters;
	}
}
