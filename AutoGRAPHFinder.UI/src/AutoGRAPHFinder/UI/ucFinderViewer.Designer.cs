namespace AutoGRAPHFinder.UI
{
	partial class ucFinderViewer
	{
		private System.ComponentModel.IContainer components;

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
			this.deviceSelectorControl1 = new AGInterfaces.UI.DeviceSelectorControl();
			this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
			this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.am_EndDate = new DevExpress.XtraEditors.DateEdit();
			this.am_StartDate = new DevExpress.XtraEditors.DateEdit();
			this.am_EndTime = new DevExpress.XtraEditors.TimeEdit();
			this.am_StartTime = new DevExpress.XtraEditors.TimeEdit();
			this.timeSpanModeComboBox = new DevExpress.XtraEditors.LookUpEdit();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.DrawButton = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.start = new DevExpress.XtraBars.BarButtonItem();
			this.am_messageLabel = new DevExpress.XtraBars.BarStaticItem();
			this.am_progressBarItem = new DevExpress.XtraBars.BarEditItem();
			this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			((System.ComponentModel.ISupportInitialize)(this.deviceSelectorControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
			this.splitContainerControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
			this.splitContainerControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.am_EndDate.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.am_EndDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.am_StartDate.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.am_StartDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.am_EndTime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.am_StartTime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timeSpanModeComboBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DrawButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// deviceSelectorControl1
			// 
			this.deviceSelectorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.deviceSelectorControl1.Location = new System.Drawing.Point(0, 0);
			this.deviceSelectorControl1.Name = "deviceSelectorControl1";
			this.deviceSelectorControl1.Size = new System.Drawing.Size(245, 336);
			this.deviceSelectorControl1.TabIndex = 0;
			this.deviceSelectorControl1.ViewOptions.InaccessibleDevices = true;
			// 
			// splitContainerControl1
			// 
			this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
			this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
			this.splitContainerControl1.Name = "splitContainerControl1";
			this.splitContainerControl1.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
			this.splitContainerControl1.Panel1.Controls.Add(this.deviceSelectorControl1);
			this.splitContainerControl1.Panel1.Text = "";
			this.splitContainerControl1.Panel2.Controls.Add(this.splitContainerControl2);
			this.splitContainerControl1.Panel2.MinSize = 290;
			this.splitContainerControl1.Panel2.Text = "";
			this.splitContainerControl1.Size = new System.Drawing.Size(544, 340);
			this.splitContainerControl1.SplitterPosition = 242;
			this.splitContainerControl1.TabIndex = 1;
			// 
			// splitContainerControl2
			// 
			this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerControl2.Horizontal = false;
			this.splitContainerControl2.IsSplitterFixed = true;
			this.splitContainerControl2.Location = new System.Drawing.Point(0, 0);
			this.splitContainerControl2.Name = "splitContainerControl2";
			this.splitContainerControl2.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.splitContainerControl2.Panel1.Controls.Add(this.labelControl1);
			this.splitContainerControl2.Panel1.Controls.Add(this.labelControl2);
			this.splitContainerControl2.Panel1.Controls.Add(this.am_EndDate);
			this.splitContainerControl2.Panel1.Controls.Add(this.am_StartDate);
			this.splitContainerControl2.Panel1.Controls.Add(this.am_EndTime);
			this.splitContainerControl2.Panel1.Controls.Add(this.am_StartTime);
			this.splitContainerControl2.Panel1.Controls.Add(this.timeSpanModeComboBox);
			this.splitContainerControl2.Panel1.Text = "";
			this.splitContainerControl2.Panel2.Controls.Add(this.gridControl1);
			this.splitContainerControl2.Panel2.Text = "";
			this.splitContainerControl2.Size = new System.Drawing.Size(290, 340);
			this.splitContainerControl2.SplitterPosition = 90;
			this.splitContainerControl2.TabIndex = 0;
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(9, 60);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(10, 13);
			this.labelControl1.TabIndex = 7;
			this.labelControl1.Text = "";
			// 
			// labelControl2
			// 
			this.labelControl2.Location = new System.Drawing.Point(9, 34);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(22, 13);
			this.labelControl2.TabIndex = 6;
			this.labelControl2.Text = "";
			// 
			// am_EndDate
			// 
			this.am_EndDate.EditValue = new System.DateTime(2014, 1, 1, 0, 0, 0, 0);
			this.am_EndDate.Location = new System.Drawing.Point(153, 57);
			this.am_EndDate.Name = "am_EndDate";
			this.am_EndDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.am_EndDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.am_EndDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.am_EndDate.Properties.DisplayFormat.FormatString = "";
			this.am_EndDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.am_EndDate.Properties.Mask.EditMask = "";
			this.am_EndDate.Size = new System.Drawing.Size(100, 20);
			this.am_EndDate.TabIndex = 4;
			this.am_EndDate.EditValueChanged += new System.EventHandler(this.DateTimeEdit_ValueChanged);
			// 
			// am_StartDate
			// 
			this.am_StartDate.EditValue = new System.DateTime(2014, 1, 1, 0, 0, 0, 0);
			this.am_StartDate.Location = new System.Drawing.Point(153, 31);
			this.am_StartDate.Name = "am_StartDate";
			this.am_StartDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this.am_StartDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.am_StartDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.am_StartDate.Properties.DisplayFormat.FormatString = "";
			this.am_StartDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this.am_StartDate.Properties.Mask.EditMask = "";
			this.am_StartDate.Size = new System.Drawing.Size(100, 20);
			this.am_StartDate.TabIndex = 3;
			this.am_StartDate.EditValueChanged += new System.EventHandler(this.DateTimeEdit_ValueChanged);
			// 
			// am_EndTime
			// 
			this.am_EndTime.EditValue = new System.DateTime(2014, 1, 1, 0, 0, 0, 0);
			this.am_EndTime.Location = new System.Drawing.Point(47, 57);
			this.am_EndTime.Name = "am_EndTime";
			this.am_EndTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.am_EndTime.Size = new System.Drawing.Size(100, 20);
			this.am_EndTime.TabIndex = 2;
			this.am_EndTime.EditValueChanged += new System.EventHandler(this.DateTimeEdit_ValueChanged);
			// 
			// am_StartTime
			// 
			this.am_StartTime.EditValue = new System.DateTime(2014, 1, 1, 0, 0, 0, 0);
			this.am_StartTime.Location = new System.Drawing.Point(47, 31);
			this.am_StartTime.Name = "am_StartTime";
			this.am_StartTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.am_StartTime.Size = new System.Drawing.Size(100, 20);
			this.am_StartTime.TabIndex = 1;
			this.am_StartTime.EditValueChanged += new System.EventHandler(this.DateTimeEdit_ValueChanged);
			// 
			// timeSpanModeComboBox
			// 
			this.timeSpanModeComboBox.Location = new System.Drawing.Point(47, 5);
			this.timeSpanModeComboBox.Name = "timeSpanModeComboBox";
			this.timeSpanModeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.timeSpanModeComboBox.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
			new DevExpress.XtraEditors.Controls.LookUpColumnInfo("", "")});
			this.timeSpanModeComboBox.Properties.DisplayMember = "Display";
			this.timeSpanModeComboBox.Properties.NullText = "";
			this.timeSpanModeComboBox.Properties.ShowFooter = false;
			this.timeSpanModeComboBox.Properties.ShowHeader = false;
			this.timeSpanModeComboBox.Properties.ShowPopupShadow = false;
			this.timeSpanModeComboBox.Properties.ValueMember = "Value";
			this.timeSpanModeComboBox.Size = new System.Drawing.Size(162, 20);
			this.timeSpanModeComboBox.TabIndex = 0;
			this.timeSpanModeComboBox.EditValueChanged += new System.EventHandler(this.timeSpanModeComboBox_EditValueChanged);
			// 
			// gridControl1
			// 
			this.gridControl1.Cursor = System.Windows.Forms.Cursors.Default;
			this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControl1.Location = new System.Drawing.Point(0, 0);
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.DrawButton});
			this.gridControl1.Size = new System.Drawing.Size(290, 245);
			this.gridControl1.TabIndex = 0;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColumn1});
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsCustomization.AllowColumnMoving = false;
			this.gridView1.OptionsCustomization.AllowFilter = false;
			this.gridView1.OptionsCustomization.AllowGroup = false;
			this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
			this.gridView1.OptionsCustomization.AllowSort = false;
			this.gridView1.OptionsNavigation.UseTabKey = false;
			this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView1.OptionsView.ShowColumnHeaders = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.OptionsView.ShowIndicator = false;
			this.gridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gridView1.OptionsView.ShowViewCaption = true;
			this.gridView1.ViewCaption = "";
			this.gridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView1_KeyDown);
			// 
			// gridColumn1
			// 
			this.gridColumn1.Caption = "";
			this.gridColumn1.ColumnEdit = this.DrawButton;
			this.gridColumn1.FieldName = "";
			this.gridColumn1.Name = "gridColumn1";
			this.gridColumn1.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			this.gridColumn1.Visible = true;
			this.gridColumn1.VisibleIndex = 0;
			this.gridColumn1.Width = 358;
			// 
			// DrawButton
			// 
			this.DrawButton.AutoHeight = false;
			this.DrawButton.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Minus)});
			this.DrawButton.Name = "DrawButton";
			this.DrawButton.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.DrawButton.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.DrawButton_ButtonClick);
			this.DrawButton.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
			// 
			// barManager1
			// 
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
			this.bar1});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.am_messageLabel,
			this.am_progressBarItem,
			this.start});
			this.barManager1.MaxItemId = 3;
			this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemProgressBar1});
			// 
			// bar1
			// 
			this.bar1.BarName = "";
			this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.start),
			new DevExpress.XtraBars.LinkPersistInfo(this.am_messageLabel),
			new DevExpress.XtraBars.LinkPersistInfo(this.am_progressBarItem)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.OptionsBar.DrawDragBorder = false;
			this.bar1.OptionsBar.UseWholeRow = true;
			this.bar1.Text = "";
			// 
			// start
			// 
			this.start.Caption = "";
			this.start.Glyph = AutoGRAPHFinder.UI.Properties.Resources.Image;
			this.start.GlyphDisabled = AutoGRAPHFinder.UI.Properties.Resources.Image;
			this.start.Id = 2;
			this.start.Name = "start";
			this.start.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.start.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.start_ItemClick);
			// 
			// am_messageLabel
			// 
			this.am_messageLabel.Id = 0;
			this.am_messageLabel.Name = "am_messageLabel";
			this.am_messageLabel.TextAlignment = System.Drawing.StringAlignment.Near;
			this.am_messageLabel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// am_progressBarItem
			// 
			this.am_progressBarItem.AutoFillWidth = true;
			this.am_progressBarItem.Edit = this.repositoryItemProgressBar1;
			this.am_progressBarItem.Id = 1;
			this.am_progressBarItem.Name = "am_progressBarItem";
			this.am_progressBarItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// repositoryItemProgressBar1
			// 
			this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
			this.repositoryItemProgressBar1.ShowTitle = true;
			this.repositoryItemProgressBar1.Step = 1;
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Size = new System.Drawing.Size(544, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 340);
			this.barDockControlBottom.Size = new System.Drawing.Size(544, 31);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 340);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(544, 0);
			this.barDockControlRight.Size = new System.Drawing.Size(0, 340);
			// 
			// ucFinderViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainerControl1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "ucFinderViewer";
			this.Size = new System.Drawing.Size(544, 371);
			this.Text = "Finder";
			this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.RenderControl);
			this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.UpdateRenderedControl);
			this.Load += new System.EventHandler(this.ucMarkupPanel_Load);
			((System.ComponentModel.ISupportInitialize)(this.deviceSelectorControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
			this.splitContainerControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
			this.splitContainerControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.am_EndDate.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.am_EndDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.am_StartDate.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.am_StartDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.am_EndTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.am_StartTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timeSpanModeComboBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DrawButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
			this.ResumeLayout(false);
		}

		private AGInterfaces.UI.DeviceSelectorControl deviceSelectorControl1;
		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraEditors.LookUpEdit timeSpanModeComboBox;
		private DevExpress.XtraEditors.DateEdit am_EndDate;
		private DevExpress.XtraEditors.DateEdit am_StartDate;
		private DevExpress.XtraEditors.TimeEdit am_EndTime;
		private DevExpress.XtraEditors.TimeEdit am_StartTime;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit DrawButton;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarStaticItem am_messageLabel;
		private DevExpress.XtraBars.BarEditItem am_progressBarItem;
		private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
		private DevExpress.XtraBars.BarButtonItem start;
	}
}
