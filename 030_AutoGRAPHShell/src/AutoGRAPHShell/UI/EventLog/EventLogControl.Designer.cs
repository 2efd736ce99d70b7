namespace AutoGRAPHShell.UI.EventLog
{
	partial class EventLogControl
	{
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (_components != null))
			{
				_components.Dispose();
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
			this._components = new System.ComponentModel.Container();
            this.m_ToolTipController = new DevExpress.Utils.ToolTipController(this._components);
            this.m_ContextMenu = new DevExpress.XtraBars.PopupMenu(this._components);
            this.m_ShowFile = new DevExpress.XtraBars.BarButtonItem();
            this.m_BarManager = new DevExpress.XtraBars.BarManager(this._components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.m_GridControl = new DevExpress.XtraGrid.GridControl();
            this.m_GridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_TimeSpan = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_Level = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_Message = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_Module = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.m_GridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ContextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_GridControl)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ToolTipController
            // 
            this.m_ToolTipController.AutoPopDelay = 20000;
            this.m_ToolTipController.CloseOnClick = DevExpress.Utils.DefaultBoolean.True;
            this.m_ToolTipController.ToolTipLocation = DevExpress.Utils.ToolTipLocation.Fixed;
            // 
            // m_ContextMenu
            // 
            this.m_ContextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_ShowFile)});
            this.m_ContextMenu.Manager = this.m_BarManager;
            this.m_ContextMenu.Name = "m_ContextMenu";
            // 
            // m_ShowFile
            // 
            this.m_ShowFile.Caption = "Show File...";
            this.m_ShowFile.Id = 0;
            this.m_ShowFile.Name = "m_ShowFile";
            this.m_ShowFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnShowFile_ItemClick);
            // 
            // m_BarManager
            // 
            this.m_BarManager.DockControls.Add(this.barDockControlTop);
            this.m_BarManager.DockControls.Add(this.barDockControlBottom);
            this.m_BarManager.DockControls.Add(this.barDockControlLeft);
            this.m_BarManager.DockControls.Add(this.barDockControlRight);
            this.m_BarManager.Form = this;
            this.m_BarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_ShowFile});
            this.m_BarManager.MaxItemId = 3;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.m_BarManager;
            this.barDockControlTop.Size = new System.Drawing.Size(981, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 587);
            this.barDockControlBottom.Manager = this.m_BarManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(981, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.m_BarManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 587);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(981, 0);
            this.barDockControlRight.Manager = this.m_BarManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 587);
            // 
            // m_GridControl
            // 
            this.m_GridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.m_GridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_GridControl.Location = new System.Drawing.Point(0, 0);
            this.m_GridControl.MainView = this.m_GridView;
            this.m_GridControl.Name = "m_GridControl";
            this.m_GridControl.Size = new System.Drawing.Size(981, 587);
            this.m_GridControl.TabIndex = 0;
            this.m_GridControl.ToolTipController = this.m_ToolTipController;
            this.m_GridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_GridView});
            // 
            // m_GridView
            // 
            this.m_GridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_TimeSpan,
            this.m_Level,
            this.m_Module,
            this.m_Message});
            this.m_GridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.m_GridView.GridControl = this.m_GridControl;
            this.m_GridView.Name = "m_GridView";
            this.m_GridView.OptionsBehavior.Editable = false;
            this.m_GridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_GridView.OptionsSelection.MultiSelect = true;
            this.m_GridView.OptionsView.ShowAutoFilterRow = true;
            this.m_GridView.OptionsView.ShowDetailButtons = false;
            this.m_GridView.OptionsView.ShowGroupPanel = false;
            this.m_GridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.m_GridView.OptionsView.ShowIndicator = false;
            this.m_GridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.m_GridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnCustomDrawCell);
            this.m_GridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            this.m_GridView.DoubleClick += new System.EventHandler(this.OnDoubleClick);
            this.m_GridView.RowCountChanged += new System.EventHandler(this.OnGridControlRowCountChanged);
            // 
            // m_TimeSpan
            // 
            this.m_TimeSpan.AppearanceHeader.Options.UseTextOptions = true;
            this.m_TimeSpan.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_TimeSpan.Caption = "Period";
            this.m_TimeSpan.DisplayFormat.FormatString = "mm\\:ss\\:fff";
            this.m_TimeSpan.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.m_TimeSpan.FieldName = "TS";
            this.m_TimeSpan.Name = "m_TimeSpan";
            this.m_TimeSpan.OptionsColumn.FixedWidth = true;
            this.m_TimeSpan.Visible = true;
            this.m_TimeSpan.VisibleIndex = 0;
            this.m_TimeSpan.Width = 90;
            // 
            // m_Level
            // 
            this.m_Level.AppearanceHeader.Options.UseTextOptions = true;
            this.m_Level.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_Level.Caption = "Level";
            this.m_Level.FieldName = "Level";
            this.m_Level.Name = "m_Level";
            this.m_Level.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.m_Level.OptionsColumn.FixedWidth = true;
            this.m_Level.Visible = true;
            this.m_Level.VisibleIndex = 1;
            this.m_Level.Width = 90;
            // 
            // m_Message
            // 
            this.m_Message.Caption = "Message";
            this.m_Message.FieldName = "Message";
            this.m_Message.Name = "m_Message";
            this.m_Message.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.m_Message.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Contains;
            this.m_Message.Visible = true;
            this.m_Message.VisibleIndex = 3;
            this.m_Message.Width = 579;
            // 
            // m_Module
            // 
            this.m_Module.AppearanceHeader.Options.UseTextOptions = true;
            this.m_Module.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_Module.Caption = "Module";
            this.m_Module.FieldName = "Module";
            this.m_Module.Name = "m_Module";
            this.m_Module.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.m_Module.OptionsColumn.FixedWidth = true;
            this.m_Module.Visible = true;
            this.m_Module.VisibleIndex = 2;
            this.m_Module.Width = 126;
            // 
            // EventLogControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_GridControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "EventLogControl";
            this.Size = new System.Drawing.Size(981, 587);
            this.Load += new System.EventHandler(this.OnDataSourceChanged);
            ((System.ComponentModel.ISupportInitialize)(this.m_GridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_ContextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_BarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_GridControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		private DevExpress.Utils.ToolTipController m_ToolTipController;
		private DevExpress.XtraGrid.GridControl m_GridControl;
		private DevExpress.XtraGrid.Views.Grid.GridView m_GridView;
		private DevExpress.XtraGrid.Columns.GridColumn m_TimeSpan;
		private DevExpress.XtraGrid.Columns.GridColumn m_Level;
		private DevExpress.XtraGrid.Columns.GridColumn m_Message;
		private DevExpress.XtraBars.PopupMenu m_ContextMenu;
		private DevExpress.XtraBars.BarButtonItem m_ShowFile;
		private DevExpress.XtraBars.BarManager m_BarManager;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraGrid.Columns.GridColumn m_Module;
	}
}
