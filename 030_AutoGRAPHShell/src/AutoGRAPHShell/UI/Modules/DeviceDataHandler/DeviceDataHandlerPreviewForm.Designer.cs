namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{
	partial class DeviceDataHandlerPreviewForm
	{
		/// <summary>
		/// Обязательная переменная конструктора.
		/// </summary>
		private System.ComponentModel.IContainer components;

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

		#region Код, автоматически созданный конструктором форм

		/// <summary>
		/// Требуемый метод для поддержки конструктора — не изменяйте 
		/// содержимое этого метода с помощью редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.parameterGridView = new DevExpress.XtraGrid.GridControl();
			this.parameterBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.parametersGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.parameterNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.lookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.parameterColorColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.parameterViewNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			this.parameterDescriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.parameterErrorsColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.backgroundWorker1 = new AGInterfaces.UI.BackgroundWorkerWithToken();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar3 = new DevExpress.XtraBars.Bar();
			this.statusErrors = new DevExpress.XtraBars.BarStaticItem();
			this.showRowsWithErrorsOnlyItem = new DevExpress.XtraBars.BarEditItem();
			this.toggle = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.timer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.parameterGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.parametersGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.toggle)).BeginInit();
			this.SuspendLayout();
			// 
			// parameterGridView
			// 
			this.parameterGridView.Cursor = System.Windows.Forms.Cursors.Default;
			this.parameterGridView.DataSource = this.parameterBindingSource;
			this.parameterGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.parameterGridView.Location = new System.Drawing.Point(0, 0);
			this.parameterGridView.MainView = this.parametersGridView;
			this.parameterGridView.Name = "parameterGridView";
			this.parameterGridView.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit1,
            this.lookUpEdit});
			this.parameterGridView.Size = new System.Drawing.Size(547, 407);
			this.parameterGridView.TabIndex = 0;
			this.parameterGridView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.parametersGridView});
			// 
			// parametersGridView
			// 
			this.parametersGridView.GroupCount = 1;
			this.parametersGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.parameterNameColumn,
            this.parameterColorColumn,
            this.parameterViewNameColumn,
            this.parameterDescriptionColumn,
            this.parameterErrorsColumn});
			this.parametersGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.parametersGridView.GridControl = this.parameterGridView;
			this.parametersGridView.GroupFormat = "[#image]{1} {2}";
			this.parametersGridView.Name = "parametersGridView";
			this.parametersGridView.OptionsBehavior.Editable = false;
			this.parametersGridView.OptionsBehavior.FocusLeaveOnTab = true;
			this.parametersGridView.OptionsCustomization.AllowColumnMoving = false;
			this.parametersGridView.OptionsCustomization.AllowFilter = false;
			this.parametersGridView.OptionsCustomization.AllowGroup = false;
			this.parametersGridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.parametersGridView.OptionsCustomization.AllowSort = false;
			this.parametersGridView.OptionsMenu.EnableColumnMenu = false;
			this.parametersGridView.OptionsMenu.EnableFooterMenu = false;
			this.parametersGridView.OptionsMenu.EnableGroupPanelMenu = false;
			this.parametersGridView.OptionsMenu.ShowAutoFilterRowItem = false;
			this.parametersGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.parametersGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.parametersGridView.OptionsNavigation.UseTabKey = false;
			this.parametersGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.parametersGridView.OptionsSelection.MultiSelect = true;
			this.parametersGridView.OptionsView.RowAutoHeight = true;
			this.parametersGridView.OptionsView.ShowGroupPanel = false;
			this.parametersGridView.OptionsView.ShowIndicator = false;
			this.parametersGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.parametersGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.parameterNameColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.parametersGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.parametersGridView_CustomDrawCell);
			this.parametersGridView.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.parametersGridView_CustomRowFilter);
			// 
			// parameterNameColumn
			// 
			this.parameterNameColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.parameterNameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.parameterNameColumn.Caption = "Обозначение";
			this.parameterNameColumn.ColumnEdit = this.lookUpEdit;
			this.parameterNameColumn.FieldName = "name";
			this.parameterNameColumn.Name = "parameterNameColumn";
			this.parameterNameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
			// 
			// lookUpEdit
			// 
			this.lookUpEdit.AutoHeight = false;
			this.lookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookUpEdit.DisplayMember = "Name";
			this.lookUpEdit.Name = "lookUpEdit";
			this.lookUpEdit.ValueMember = "Value";
			// 
			// parameterColorColumn
			// 
			this.parameterColorColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.parameterColorColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.parameterColorColumn.Caption = "";
			this.parameterColorColumn.FieldName = "";
			this.parameterColorColumn.Name = "parameterColorColumn";
			this.parameterColorColumn.Visible = true;
			this.parameterColorColumn.VisibleIndex = 0;
			this.parameterColorColumn.Width = 100;
			// 
			// parameterViewNameColumn
			// 
			this.parameterViewNameColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.parameterViewNameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.parameterViewNameColumn.Caption = "Имя";
			this.parameterViewNameColumn.ColumnEdit = this.repositoryItemMemoEdit1;
			this.parameterViewNameColumn.FieldName = "view_name";
			this.parameterViewNameColumn.Name = "parameterViewNameColumn";
			this.parameterViewNameColumn.Visible = true;
			this.parameterViewNameColumn.VisibleIndex = 1;
			this.parameterViewNameColumn.Width = 184;
			// 
			// repositoryItemMemoEdit1
			// 
			this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
			this.repositoryItemMemoEdit1.ScrollBars = System.Windows.Forms.ScrollBars.None;
			this.repositoryItemMemoEdit1.WordWrap = false;
			// 
			// parameterDescriptionColumn
			// 
			this.parameterDescriptionColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.parameterDescriptionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.parameterDescriptionColumn.Caption = "Описание";
			this.parameterDescriptionColumn.FieldName = "description";
			this.parameterDescriptionColumn.Name = "parameterDescriptionColumn";
			this.parameterDescriptionColumn.Visible = true;
			this.parameterDescriptionColumn.VisibleIndex = 2;
			this.parameterDescriptionColumn.Width = 100;
			// 
			// parameterErrorsColumn
			// 
			this.parameterErrorsColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.parameterErrorsColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.parameterErrorsColumn.Caption = "Сообщения";
			this.parameterErrorsColumn.ColumnEdit = this.repositoryItemMemoEdit1;
			this.parameterErrorsColumn.FieldName = "exceptions";
			this.parameterErrorsColumn.Name = "parameterErrorsColumn";
			this.parameterErrorsColumn.Visible = true;
			this.parameterErrorsColumn.VisibleIndex = 3;
			this.parameterErrorsColumn.Width = 221;
			// 
			// backgroundWorker1
			// 
			this.backgroundWorker1.WorkerSupportsCancellation = true;
			this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWork);
			this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker_RunWorkerCompleted);
			// 
			// barManager1
			// 
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar3});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.statusErrors,
            this.showRowsWithErrorsOnlyItem});
			this.barManager1.MaxItemId = 2;
			this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.toggle});
			this.barManager1.StatusBar = this.bar3;
			// 
			// bar3
			// 
			this.bar3.BarName = "Настройка выгрузки";
			this.bar3.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.bar3.DockCol = 0;
			this.bar3.DockRow = 0;
			this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.bar3.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.statusErrors),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.showRowsWithErrorsOnlyItem, "", false, true, true, 27)});
			this.bar3.OptionsBar.AllowQuickCustomization = false;
			this.bar3.OptionsBar.DrawDragBorder = false;
			this.bar3.OptionsBar.UseWholeRow = true;
			this.bar3.Text = "Настройка выгрузки";
			// 
			// statusErrors
			// 
			this.statusErrors.Caption = "Ошибки: ";
			this.statusErrors.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.statusErrors.Id = 0;
			this.statusErrors.Name = "statusErrors";
			// 
			// showRowsWithErrorsOnlyItem
			// 
			this.showRowsWithErrorsOnlyItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.showRowsWithErrorsOnlyItem.Caption = "Показать только строки с ошибками";
			this.showRowsWithErrorsOnlyItem.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.showRowsWithErrorsOnlyItem.Edit = this.toggle;
			this.showRowsWithErrorsOnlyItem.EditValue = false;
			this.showRowsWithErrorsOnlyItem.Enabled = false;
			this.showRowsWithErrorsOnlyItem.Id = 1;
			this.showRowsWithErrorsOnlyItem.Name = "showRowsWithErrorsOnlyItem";
			this.showRowsWithErrorsOnlyItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
			this.showRowsWithErrorsOnlyItem.EditValueChanged += new System.EventHandler(this.showRowsWithErrorsOnlyItem_EditValueChanged);
			// 
			// toggle
			// 
			this.toggle.Name = "toggle";
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Manager = this.barManager1;
			this.barDockControlTop.Size = new System.Drawing.Size(547, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 407);
			this.barDockControlBottom.Manager = this.barManager1;
			this.barDockControlBottom.Size = new System.Drawing.Size(547, 25);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
			this.barDockControlLeft.Manager = this.barManager1;
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 407);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(547, 0);
			this.barDockControlRight.Manager = this.barManager1;
			this.barDockControlRight.Size = new System.Drawing.Size(0, 407);
			// 
			// timer
			// 
			this.timer.Interval = 1;
			this.timer.Tick += new System.EventHandler(this.TimerJump);
			// 
			// DeviceDataHandlerPreviewForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(547, 432);
			this.Controls.Add(this.parameterGridView);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(420, 240);
			this.Name = "DeviceDataHandlerPreviewForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Параметры расчёта";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_FormClosing);
			this.Load += new System.EventHandler(this.Form_Load);
			((System.ComponentModel.ISupportInitialize)(this.parameterGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parameterBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.parametersGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toggle)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private DevExpress.XtraGrid.GridControl parameterGridView;
		private DevExpress.XtraGrid.Views.Grid.GridView parametersGridView;
		private DevExpress.XtraGrid.Columns.GridColumn parameterNameColumn;
		private DevExpress.XtraGrid.Columns.GridColumn parameterColorColumn;
		private DevExpress.XtraGrid.Columns.GridColumn parameterViewNameColumn;
		private DevExpress.XtraGrid.Columns.GridColumn parameterDescriptionColumn;
		private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn parameterErrorsColumn;
		private System.Windows.Forms.BindingSource parameterBindingSource;
		private AGInterfaces.UI.BackgroundWorkerWithToken backgroundWorker1;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookUpEdit;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar3;
		private DevExpress.XtraBars.BarStaticItem statusErrors;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarEditItem showRowsWithErrorsOnlyItem;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit toggle;
		private System.Windows.Forms.Timer timer;
	}
}
