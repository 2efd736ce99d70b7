namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler {
	using System.ComponentModel;
	using DevExpress.Utils;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Grid;
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using AGInterfaces;
	using AGInterfaces.UI;
	using AutoGRAPHShell.Modules.DeviceDataHandler;
	using AutoGRAPHShell.UI.Modules.OnlineDeviceProvider;

	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "<Ожидание>")]
	public partial class DeviceDataHandlerGrpComOptCorrByPrmsSheet {
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraGrid.GridControl gridControlConditionItems;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewConditionItems;
		private DevExpress.XtraGrid.Columns.GridColumn gridColRow;
		private DevExpress.XtraGrid.Columns.GridColumn gridColParameter;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBoxParameter;
		private DevExpress.XtraGrid.Columns.GridColumn gridColOperator;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditOperator;
		private DevExpress.XtraGrid.Columns.GridColumn gridColValue;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditValue;
		private DevExpress.XtraEditors.SpinEdit spinEditMinNumberToStart;
		private DevExpress.XtraEditors.CheckEdit checkEditIsActivated;

		public LookUpEditItem[] operatorLookUpEditItems = new LookUpEditItem[]
		{
			new LookUpEditItem(Operator.Greater, global::StringDecoder.DecodeString("", 61990)),
			new LookUpEditItem(Operator.Less, global::StringDecoder.DecodeString("", 59691)),
			new LookUpEditItem(Operator.GreaterOrEqual, global::StringDecoder.DecodeString("", 60904)),
			new LookUpEditItem(Operator.LessOrEqual, global::StringDecoder.DecodeString("", 61408)),
			new LookUpEditItem(Operator.Equal, global::StringDecoder.DecodeString("", 59940)),
			new LookUpEditItem(Operator.NotEqual, global::StringDecoder.DecodeString("", 58041)),
		};

		[TranslatableAttribute]
		public ConditionItem[] conditionItems = new ConditionItem[]
		{
			new ConditionItem(global::StringDecoder.DecodeString("", 61882), global::StringDecoder.DecodeString("", 61702)),
			new ConditionItem(global::StringDecoder.DecodeString("", 60389), global::StringDecoder.DecodeString("", 61286)),
		};

		private void InitializeComponent() {
			this.gridControlConditionItems = new DevExpress.XtraGrid.GridControl();
			this.gridViewConditionItems = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColRow = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColParameter = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemComboBoxParameter = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.gridColOperator = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemLookUpEditOperator = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.gridColValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemSpinEditValue = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.spinEditMinNumberToStart = new DevExpress.XtraEditors.SpinEdit();
			this.checkEditIsActivated = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)bs).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.gridControlConditionItems).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.gridViewConditionItems).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.repositoryItemComboBoxParameter).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.repositoryItemLookUpEditOperator).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.repositoryItemSpinEditValue).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.spinEditMinNumberToStart.Properties).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.checkEditIsActivated.Properties).BeginInit();
			this.SuspendLayout();
			// 
			// gridControlConditionItems
			// 
			this.gridControlConditionItems.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.gridControlConditionItems.Cursor = System.Windows.Forms.Cursors.Default;
			this.gridControlConditionItems.Location = new System.Drawing.Point(0, 0);
			this.gridControlConditionItems.MainView = this.gridViewConditionItems;
			this.gridControlConditionItems.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.gridControlConditionItems.Name = global::StringDecoder.DecodeString("", 58431);
			this.gridControlConditionItems.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemLookUpEditOperator,
			this.repositoryItemSpinEditValue,
			this.repositoryItemComboBoxParameter});
			this.gridControlConditionItems.Size = new System.Drawing.Size(360, 67);
			this.gridControlConditionItems.TabIndex = 0;
			this.gridControlConditionItems.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridViewConditionItems});
			// 
			// gridViewConditionItems
			// 
			this.gridViewConditionItems.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColRow,
			this.gridColParameter,
			this.gridColOperator,
			this.gridColValue});
			this.gridViewConditionItems.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.gridViewConditionItems.GridControl = this.gridControlConditionItems;
			this.gridViewConditionItems.Name = global::StringDecoder.DecodeString("", 60028);
			this.gridViewConditionItems.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			this.gridViewConditionItems.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
			this.gridViewConditionItems.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
			this.gridViewConditionItems.OptionsBehavior.FocusLeaveOnTab = true;
			this.gridViewConditionItems.OptionsCustomization.AllowColumnMoving = false;
			this.gridViewConditionItems.OptionsCustomization.AllowFilter = false;
			this.gridViewConditionItems.OptionsCustomization.AllowGroup = false;
			this.gridViewConditionItems.OptionsCustomization.AllowQuickHideColumns = false;
			this.gridViewConditionItems.OptionsCustomization.AllowSort = false;
			this.gridViewConditionItems.OptionsMenu.EnableColumnMenu = false;
			this.gridViewConditionItems.OptionsMenu.EnableFooterMenu = false;
			this.gridViewConditionItems.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridViewConditionItems.OptionsMenu.ShowAutoFilterRowItem = false;
			this.gridViewConditionItems.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.gridViewConditionItems.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.gridViewConditionItems.OptionsNavigation.UseTabKey = false;
			this.gridViewConditionItems.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridViewConditionItems.OptionsSelection.MultiSelect = true;
			this.gridViewConditionItems.OptionsView.ShowGroupPanel = false;
			this.gridViewConditionItems.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewConditionItems.OptionsView.ShowIndicator = false;
			this.gridViewConditionItems.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			// 
			// gridColRow
			// 
			this.gridColRow.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColRow.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColRow.Caption = global::StringDecoder.DecodeString("", 63460);
			this.gridColRow.FieldName = global::StringDecoder.DecodeString("", 63460);
			this.gridColRow.Name = global::StringDecoder.DecodeString("", 60549);
			this.gridColRow.OptionsColumn.AllowEdit = false;
			this.gridColRow.Visible = true;
			this.gridColRow.VisibleIndex = 0;
			// 
			// gridColParameter
			// 
			this.gridColParameter.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColParameter.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColParameter.Caption = global::StringDecoder.DecodeString("", 60374);
			this.gridColParameter.ColumnEdit = this.repositoryItemComboBoxParameter;
			this.gridColParameter.FieldName = global::StringDecoder.DecodeString("", 58920);
			this.gridColParameter.Name = global::StringDecoder.DecodeString("", 63003);
			this.gridColParameter.Visible = true;
			this.gridColParameter.VisibleIndex = 1;
			// 
			// repositoryItemComboBoxParameter
			// 
			this.repositoryItemComboBoxParameter.AutoHeight = false;
			this.repositoryItemComboBoxParameter.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBoxParameter.DropDownRows = 16;
			this.repositoryItemComboBoxParameter.Name = global::StringDecoder.DecodeString("", 62364);
			// 
			// gridColOperator
			// 
			this.gridColOperator.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColOperator.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColOperator.Caption = global::StringDecoder.DecodeString("", 61329);
			this.gridColOperator.ColumnEdit = this.repositoryItemLookUpEditOperator;
			this.gridColOperator.FieldName = global::StringDecoder.DecodeString("", 63467);
			this.gridColOperator.Name = global::StringDecoder.DecodeString("", 58655);
			this.gridColOperator.OptionsColumn.AllowSize = false;
			this.gridColOperator.OptionsColumn.FixedWidth = true;
			this.gridColOperator.ToolTip = global::StringDecoder.DecodeString("", 57608);
			this.gridColOperator.Visible = true;
			this.gridColOperator.VisibleIndex = 2;
			this.gridColOperator.AppearanceCell.Options.UseTextOptions = true;
			this.gridColOperator.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColOperator.Width = 44;
			// 
			// repositoryItemLookUpEditOperator
			// 
			this.repositoryItemLookUpEditOperator.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.repositoryItemLookUpEditOperator.AutoHeight = false;
			this.repositoryItemLookUpEditOperator.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemLookUpEditOperator.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo(global::StringDecoder.DecodeString("", 63703), global::StringDecoder.DecodeString("", 57608))});
			this.repositoryItemLookUpEditOperator.DisplayMember = global::StringDecoder.DecodeString("", 63703);
			this.repositoryItemLookUpEditOperator.Name = global::StringDecoder.DecodeString("", 62407);
			this.repositoryItemLookUpEditOperator.NullText = "";
			this.repositoryItemLookUpEditOperator.PopupFormMinSize = new System.Drawing.Size(20, 0);
			this.repositoryItemLookUpEditOperator.ShowFooter = false;
			this.repositoryItemLookUpEditOperator.ShowHeader = false;
			this.repositoryItemLookUpEditOperator.ValueMember = global::StringDecoder.DecodeString("", 59346);
			// 
			// gridColValue
			// 
			this.gridColValue.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColValue.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColValue.Caption = global::StringDecoder.DecodeString("", 59346);
			this.gridColValue.ColumnEdit = this.repositoryItemSpinEditValue;
			this.gridColValue.FieldName = global::StringDecoder.DecodeString("", 57888);
			this.gridColValue.Name = global::StringDecoder.DecodeString("", 57784);
			this.gridColValue.OptionsColumn.AllowSize = false;
			this.gridColValue.OptionsColumn.FixedWidth = true;
			this.gridColValue.ToolTip = global::StringDecoder.DecodeString("", 58792);
			this.gridColValue.Visible = true;
			this.gridColValue.VisibleIndex = 3;
			// 
			// repositoryItemSpinEditValue
			// 
			this.repositoryItemSpinEditValue.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.repositoryItemSpinEditValue.AutoHeight = false;
			this.repositoryItemSpinEditValue.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.repositoryItemSpinEditValue.Mask.UseMaskAsDisplayFormat = true;
			this.repositoryItemSpinEditValue.Name = global::StringDecoder.DecodeString("", 57701);
			// 
			// spinEditMinNumberToStart
			// 
			this.spinEditMinNumberToStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.spinEditMinNumberToStart.DataBindings.Add(new System.Windows.Forms.Binding(global::StringDecoder.DecodeString("", 61596), bs, global::StringDecoder.DecodeString("", 57353), true));
			this.spinEditMinNumberToStart.EditValue = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.spinEditMinNumberToStart.Enabled = false;
			this.spinEditMinNumberToStart.Location = new System.Drawing.Point(288, 75);
			this.spinEditMinNumberToStart.Margin = new System.Windows.Forms.Padding(0);
			this.spinEditMinNumberToStart.Name = global::StringDecoder.DecodeString("", 63454);
			this.spinEditMinNumberToStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEditMinNumberToStart.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spinEditMinNumberToStart.Properties.Mask.EditMask = global::StringDecoder.DecodeString("", 59266);
			this.spinEditMinNumberToStart.Properties.MaxValue = new decimal(new int[] {
			1000,
			0,
			0,
			0});
			this.spinEditMinNumberToStart.Properties.MinValue = new decimal(new int[] {
			5,
			0,
			0,
			0});
			this.spinEditMinNumberToStart.Size = new System.Drawing.Size(72, 20);
			this.spinEditMinNumberToStart.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spinEditMinNumberToStart.TabIndex = 2;
			// 
			// checkEditIsActivated
			// 
			this.checkEditIsActivated.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.checkEditIsActivated.DataBindings.Add(new System.Windows.Forms.Binding(global::StringDecoder.DecodeString("", 61596), bs, global::StringDecoder.DecodeString("", 57376), true));
			this.checkEditIsActivated.Location = new System.Drawing.Point(0, 75);
			this.checkEditIsActivated.Name = global::StringDecoder.DecodeString("", 57609);
			this.checkEditIsActivated.Properties.Caption = global::StringDecoder.DecodeString("", 58286);
			this.checkEditIsActivated.Size = new System.Drawing.Size(288, 19);
			this.checkEditIsActivated.TabIndex = 1;
			this.checkEditIsActivated.CheckedChanged += new System.EventHandler(this.CheckEditIsActivated_CheckedChanged);
			// 
			// DeviceDataHandlerGrpComOptCorrByPrmsSheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.spinEditMinNumberToStart);
			this.Controls.Add(this.checkEditIsActivated);
			this.Controls.Add(this.gridControlConditionItems);
			this.Name = global::StringDecoder.DecodeString("", 59780);
			this.SettingsGroupIndex = 3;
			this.Size = new System.Drawing.Size(360, 107);
			this.Text = global::StringDecoder.DecodeString("", 60939);
			this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.DeviceDataHandlerGroupCorrectOperationByParametersSheet_SetControlSettings);
			this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.DeviceDataHandlerGroupCorrectOperationByParametersSheet_GetControlSettings);
			this.Load += new System.EventHandler(this.DeviceDataHandlerGroupCorrectOperationByParametersSheet_Load);
			((System.ComponentModel.ISupportInitialize)bs).EndInit();
			((System.ComponentModel.ISupportInitialize)this.gridControlConditionItems).EndInit();
			((System.ComponentModel.ISupportInitialize)this.gridViewConditionItems).EndInit();
			((System.ComponentModel.ISupportInitialize)this.repositoryItemComboBoxParameter).EndInit();
			((System.ComponentModel.ISupportInitialize)this.repositoryItemLookUpEditOperator).EndInit();
			((System.ComponentModel.ISupportInitialize)this.repositoryItemSpinEditValue).EndInit();
			((System.ComponentModel.ISupportInitialize)this.spinEditMinNumberToStart.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)this.checkEditIsActivated.Properties).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if(disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
