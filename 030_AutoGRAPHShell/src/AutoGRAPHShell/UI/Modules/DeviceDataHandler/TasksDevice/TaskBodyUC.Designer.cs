namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler.TasksDevice
{
	partial class TaskBodyUC
	{
		private global::System.ComponentModel.IContainer components = null;
		private global::System.Windows.Forms.BindingSource gisFencesConstantBindingSource;
		private global::DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private global::DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
		private global::DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
		private global::DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
		private DevExpress.XtraEditors.CheckEdit checkGIS;
		private global::DevExpress.XtraGrid.Columns.GridColumn gridColumnTimeFrom;
		private global::DevExpress.XtraGrid.Columns.GridColumn gridColumnTimeTo;
		private global::DevExpress.XtraGrid.GridControl gridControlGeozones;
		private DevExpress.XtraEditors.PanelControl panelControlGis;
		private DevExpress.XtraEditors.LabelControl labelControlGisInfo;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.LabelControl labelControlSortType;
		private DevExpress.XtraEditors.Repository.RepositoryItemTimeSpanEdit repositoryItemTimeSpanEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private global::DevExpress.XtraGrid.Columns.GridColumn gridButtonActionMenu;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit geozonesShowButtonEdit;

		/// <summary>
		/// Признак строгого порядка выполнения задачи.
		/// </summary>
		internal bool IsStrictOrder
		{
			get
			{
				return this.checkGIS.Checked;
			}
			set
			{
				this.checkGIS.Checked = value;
			}
		}

		#region Component Designer generated code

		/// <summary>
		///  Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new global::System.ComponentModel.Container();
			this.panelControlGis = new DevExpress.XtraEditors.PanelControl();
			this.labelControlGisInfo = new DevExpress.XtraEditors.LabelControl();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.labelControlSortType = new DevExpress.XtraEditors.LabelControl();
			this.gridColumnTimeTo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemTimeSpanEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTimeSpanEdit();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumnTimeFrom = new DevExpress.XtraGrid.Columns.GridColumn();
			this.checkGIS = new DevExpress.XtraEditors.CheckEdit();
			this.gridControlGeozones = new DevExpress.XtraGrid.GridControl();
			this.gisFencesConstantBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridButtonActionMenu = new DevExpress.XtraGrid.Columns.GridColumn();
			this.geozonesShowButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
			((global::System.ComponentModel.ISupportInitialize)(this.panelControlGis)).BeginInit();
			this.panelControlGis.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeSpanEdit1)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.checkGIS.Properties)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.gridControlGeozones)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.gisFencesConstantBindingSource)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((global::System.ComponentModel.ISupportInitialize)(this.geozonesShowButtonEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// panelControlGis
			// 
			this.panelControlGis.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControlGis.Controls.Add(this.labelControlGisInfo);
			this.panelControlGis.Dock = global::System.Windows.Forms.DockStyle.Bottom;
			this.panelControlGis.Location = new global::System.Drawing.Point(0, 299);
			this.panelControlGis.Name = "panelControlGis";
			this.panelControlGis.Size = new global::System.Drawing.Size(537, 22);
			this.panelControlGis.TabIndex = 2;
			// 
			// labelControlGisInfo
			// 
			this.labelControlGisInfo.Location = new global::System.Drawing.Point(5, 4);
			this.labelControlGisInfo.Name = "labelControlGisInfo";
			this.labelControlGisInfo.Size = new global::System.Drawing.Size(299, 13);
			this.labelControlGisInfo.TabIndex = 0;
			this.labelControlGisInfo.Text = "Список ГИС-фильтров задачи";
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.labelControlSortType);
			this.panelControl1.Controls.Add(this.checkGIS);
			this.panelControl1.Dock = global::System.Windows.Forms.DockStyle.Top;
			this.panelControl1.Location = new global::System.Drawing.Point(0, 0);
			this.panelControl1.Name = "panelControlGisType";
			this.panelControl1.Size = new global::System.Drawing.Size(537, 24);
			this.panelControl1.TabIndex = 3;
			// 
			// labelControlSortType
			// 
			this.labelControlSortType.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControlSortType.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.labelControlSortType.Location = new global::System.Drawing.Point(180, 0);
			this.labelControlSortType.Name = "labelControlSortType";
			this.labelControlSortType.Size = new global::System.Drawing.Size(357, 24);
			this.labelControlSortType.TabIndex = 2;
			// 
			// gridColumnTimeTo
			// 
			this.gridColumnTimeTo.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumnTimeTo.AppearanceCell.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Far;
			this.gridColumnTimeTo.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumnTimeTo.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
			this.gridColumnTimeTo.Caption = "Время простоя (чч:мм:сс), до";
			this.gridColumnTimeTo.ColumnEdit = this.repositoryItemTimeSpanEdit1;
			this.gridColumnTimeTo.FieldName = "TimeTo";
			this.gridColumnTimeTo.Name = "gridColumnTimeTo";
			this.gridColumnTimeTo.OptionsColumn.AllowSize = false;
			this.gridColumnTimeTo.OptionsColumn.FixedWidth = true;
			this.gridColumnTimeTo.Visible = true;
			this.gridColumnTimeTo.VisibleIndex = 5;
			this.gridColumnTimeTo.Width = 96;
			// 
			// repositoryItemTimeSpanEdit1
			// 
			this.repositoryItemTimeSpanEdit1.AutoHeight = false;
			this.repositoryItemTimeSpanEdit1.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
					new global::DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemTimeSpanEdit1.Mask.EditMask = "hh:mm:ss";
			this.repositoryItemTimeSpanEdit1.Name = "repositoryItemTimeSpanEdit1";
			this.repositoryItemTimeSpanEdit1.TouchUIMaxValue = new global::System.DateTime(9999, 12, 31, 23, 59, 59, 999);
			this.repositoryItemTimeSpanEdit1.TouchUIMinValue = new global::System.DateTime(((long)(0)));
			// 
			// gridColumnTimeFrom
			// 
			this.gridColumnTimeFrom.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumnTimeFrom.AppearanceCell.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Far;
			this.gridColumnTimeFrom.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumnTimeFrom.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
			this.gridColumnTimeFrom.Caption = "Время простоя (чч:мм:сс), от";
			this.gridColumnTimeFrom.ColumnEdit = this.repositoryItemTimeSpanEdit1;
			this.gridColumnTimeFrom.FieldName = "TimeFrom";
			this.gridColumnTimeFrom.Name = "gridColumnTimeFrom";
			this.gridColumnTimeFrom.OptionsColumn.AllowSize = false;
			this.gridColumnTimeFrom.OptionsColumn.FixedWidth = true;
			this.gridColumnTimeFrom.Visible = true;
			this.gridColumnTimeFrom.VisibleIndex = 4;
			this.gridColumnTimeFrom.Width = 96;
			// 
			// checkGIS
			// 
			this.checkGIS.Dock = global::System.Windows.Forms.DockStyle.Left;
			this.checkGIS.Location = new global::System.Drawing.Point(0, 0);
			this.checkGIS.Name = "checkGIS";
			this.checkGIS.Properties.Caption = "Логическое И между ГИС-фильтрами:";
			this.checkGIS.Size = new global::System.Drawing.Size(180, 24);
			this.checkGIS.TabIndex = 1;
			this.checkGIS.CheckedChanged += new global::System.EventHandler(this.gisFences_logicalAnd_CheckedChanged);
			// 
			// gridControlGeozones
			// 
			this.gridControlGeozones.DataSource = this.gisFencesConstantBindingSource;
			this.gridControlGeozones.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.gridControlGeozones.Location = new global::System.Drawing.Point(0, 24);
			this.gridControlGeozones.MainView = this.gridView1;
			this.gridControlGeozones.Name = "gridControlGeozones";
			this.gridControlGeozones.RepositoryItems.AddRange(new global::DevExpress.XtraEditors.Repository.RepositoryItem[] {
					this.repositoryItemTimeSpanEdit1,
					this.repositoryItemCheckEdit1,
					this.geozonesShowButtonEdit});
			this.gridControlGeozones.Size = new global::System.Drawing.Size(537, 275);
			this.gridControlGeozones.TabIndex = 0;
			this.gridControlGeozones.ViewCollection.AddRange(new global::DevExpress.XtraGrid.Views.Base.BaseView[] {
					this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new global::DevExpress.XtraGrid.Columns.GridColumn[] {
					this.gridButtonActionMenu,
					this.gridColumn2,
					this.gridColumn3,
					this.gridColumn4,
					this.gridColumnTimeFrom,
					this.gridColumnTimeTo});
			this.gridView1.FocusRectStyle = global::DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.gridView1.GridControl = this.gridControlGeozones;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.AllowAddRows = global::DevExpress.Utils.DefaultBoolean.True;
			this.gridView1.OptionsBehavior.AllowDeleteRows = global::DevExpress.Utils.DefaultBoolean.True;
			this.gridView1.OptionsBehavior.EditorShowMode = global::DevExpress.Utils.EditorShowMode.MouseDown;
			this.gridView1.OptionsBehavior.FocusLeaveOnTab = true;
			this.gridView1.OptionsCustomization.AllowColumnMoving = false;
			this.gridView1.OptionsCustomization.AllowColumnResizing = false;
			this.gridView1.OptionsCustomization.AllowFilter = false;
			this.gridView1.OptionsCustomization.AllowGroup = false;
			this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
			this.gridView1.OptionsCustomization.AllowSort = false;
			this.gridView1.OptionsMenu.EnableColumnMenu = false;
			this.gridView1.OptionsMenu.EnableFooterMenu = false;
			this.gridView1.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridView1.OptionsMenu.ShowAutoFilterRowItem = false;
			this.gridView1.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.gridView1.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView1.OptionsView.NewItemRowPosition = global::DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.OptionsView.ShowHorizontalLines = global::DevExpress.Utils.DefaultBoolean.False;
			this.gridView1.OptionsView.ShowVerticalLines = global::DevExpress.Utils.DefaultBoolean.False;
			this.gridView1.CustomDrawCell += new global::DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
			// 
			// gridColumn2
			// 
			this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn2.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn2.Caption = "Название ГИС-фильтра";
			this.gridColumn2.FieldName = "Title";
			this.gridColumn2.Name = "gridColumn2";
			this.gridColumn2.Visible = true;
			this.gridColumn2.VisibleIndex = 1;
			this.gridColumn2.Width = 56;
			// 
			// gridColumn4
			// 
			this.gridColumn4.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn4.AppearanceCell.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Far;
			this.gridColumn4.AppearanceHeader.Options.UseTextOptions = true;
			this.gridColumn4.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn4.Caption = "Invert";
			this.gridColumn4.ColumnEdit = this.repositoryItemCheckEdit1;
			this.gridColumn4.FieldName = "Invert";
			this.gridColumn4.Name = "gridColumn4";
			this.gridColumn4.OptionsColumn.AllowSize = false;
			this.gridColumn4.OptionsColumn.FixedWidth = true;
			this.gridColumn4.Visible = true;
			this.gridColumn4.VisibleIndex = 3;
			this.gridColumn4.Width = 96;
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceCell.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Far;
            this.gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn3.Caption = "Финиш";
            this.gridColumn3.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumn3.FieldName = "IsFinish";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowSize = false;
            this.gridColumn3.OptionsColumn.FixedWidth = true;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            this.gridColumn3.Width = 96;
            // 
            // gridButtonActionMenu
            // 
            this.gridButtonActionMenu.AppearanceCell.Options.UseTextOptions = true;
            this.gridButtonActionMenu.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridButtonActionMenu.AppearanceHeader.Options.UseTextOptions = true;
			this.gridButtonActionMenu.AppearanceHeader.TextOptions.HAlignment = global::DevExpress.Utils.HorzAlignment.Center;
			this.gridButtonActionMenu.Caption = " ";
			this.gridButtonActionMenu.ColumnEdit = this.geozonesShowButtonEdit;
			this.gridButtonActionMenu.Name = "gridButtonActionMenu";
			this.gridButtonActionMenu.OptionsColumn.AllowMove = false;
			this.gridButtonActionMenu.OptionsColumn.AllowSize = false;
			this.gridButtonActionMenu.OptionsColumn.FixedWidth = true;
			this.gridButtonActionMenu.ShowButtonMode = global::DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
			this.gridButtonActionMenu.Visible = true;
			this.gridButtonActionMenu.VisibleIndex = 0;
			// 
			// geozonesShowButtonEdit
			// 
			this.geozonesShowButtonEdit.AutoHeight = false;
			this.geozonesShowButtonEdit.Buttons.AddRange(new global::DevExpress.XtraEditors.Controls.EditorButton[] {
					new DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.SpinUp),
					new DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.SpinDown),
					new DevExpress.XtraEditors.Controls.EditorButton(global::DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
			this.geozonesShowButtonEdit.Name = "geozonesShowButtonEdit";
			this.geozonesShowButtonEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.geozonesShowButtonEdit.ButtonPressed += new global::DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.geozonesShowButtonEdit_ButtonPressed);
            // 
            // TaskBodyUC
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gridControlGeozones);
			this.Controls.Add(this.panelControlGis);
			this.Controls.Add(this.panelControl1);
			this.Name = "TaskBodyUC";
			this.Size = new global::System.Drawing.Size(537, 321);
			this.Load += new global::System.EventHandler(this.TaskBodyUC_Load);
			((global::System.ComponentModel.ISupportInitialize)(this.panelControlGis)).EndInit();
			this.panelControlGis.ResumeLayout(false);
			this.panelControlGis.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((global::System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeSpanEdit1)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.checkGIS.Properties)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.gridControlGeozones)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.gisFencesConstantBindingSource)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((global::System.ComponentModel.ISupportInitialize)(this.geozonesShowButtonEdit)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
