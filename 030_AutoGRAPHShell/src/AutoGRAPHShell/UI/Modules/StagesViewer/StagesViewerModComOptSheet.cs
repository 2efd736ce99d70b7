/*
 * Options sheet for the stages viewer. It edits four colours (three phases and motion) in a grid,
 * and a precision value, a colour parameter type and a visibility flag through data bindings on
 * bs. On Load, the grid and the lookup get the translatable arrays as data sources. When
 * SetControlSettings fires, ControlSettingsGet copies the item colours into the settings object's
 * colors array. When GetControlSettings fires, ControlSettingsSet fills the items back from that
 * array.
 */
namespace AutoGRAPHShell.UI.Modules.StagesViewer {
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.Data;

	using AGInterfaces;
	using AGInterfaces.UI;


	public class StagesViewerModComOptSheet : ModuleControl, IWebLookups {
		System.ComponentModel.IContainer components;
		GridControl dataGridControl;
		GridView dataGridView;
		GridColumn stringNameColumn;
		GridColumn boolVisColumn;
		GridColumn colorColumn;
		RepositoryItemColorEdit colorEdit;

		TableLayoutPanel tableLayoutPanel;
		TextEdit floatPrecisionTextEdit;
		LabelControl floatPrecisionLabel;
		CheckEdit showRewsOnMapVisualChkEdit;
		LookUpEdit colorPrmTypeLookUpEdit;

		//Языкозависимые строки--------------------------------------------------
		[Translatable]
		public ColorItem[] colorItems = new ColorItem[] {
			new ColorItem("Phase1", "Blue", AutoGRAPHShell.Modules.StagesViewer.ModComSettings.ColorType.Phase1),
			new ColorItem("Phase2", "Red", AutoGRAPHShell.Modules.StagesViewer.ModComSettings.ColorType.Phase2),
			new ColorItem("Phase3", "Yellow", AutoGRAPHShell.Modules.StagesViewer.ModComSettings.ColorType.Phase3),
			new ColorItem("Motion", "Gray", AutoGRAPHShell.Modules.StagesViewer.ModComSettings.ColorType.Motion) };
		

		/// <summary>
		/// Each entry pairs an AddValueType with its display text; the lookup shows "text" and
		/// stores "value".
		/// </summary>
		[Translatable]
		public LookUpEditItem[] colorPrmTypeLookUpEditItems = new LookUpEditItem[] {
			new LookUpEditItem(AddValueType.Percent, "Percent"),
			new LookUpEditItem(AddValueType.All, "Value"),
			new LookUpEditItem(AddValueType.Delta, "Delta") };
		//-----------------------------------------------------------------------

		#region StagesViewerModComOptSheet
		public StagesViewerModComOptSheet() {
			InitializeComponent();
		}
		
		private void StagesViewerModComOptSheet_Load(object sender, EventArgs e) {
			((RepositoryItemLookUpEditBase)colorPrmTypeLookUpEdit.Properties).DataSource = colorPrmTypeLookUpEditItems;
			dataGridControl.DataSource = colorItems;
			// The drop-down height equals the item count (three here), so every option shows
			// without scrolling.
			colorPrmTypeLookUpEdit.Properties.DropDownRows = colorPrmTypeLookUpEditItems.Length;
		}

		private void ControlSettingsGet(object sender, ControlSettingsEventArgs e) {
			var ss = e.SettingsObject as AutoGRAPHShell.Modules.StagesViewer.ModComSettings;
			// Settings objects of any other type are ignored.
			if(ss == null) return;

			int indexColors = 0;
			// Positions must line up: colors[0] receives Phase1 and colors[3] receives Motion, so
			// colors needs at least as many slots as colorItems.
			foreach(var item in colorItems) ss.colors[indexColors++] = item.Color;
		}

		private void ControlSettingsSet(object sender, ControlSettingsEventArgs e) {
			var ss = e.SettingsObject as AutoGRAPHShell.Modules.StagesViewer.ModComSettings;
			if(ss == null) return;

			int indexColors = 0;
			var tmp = colorItems;
			// Reads colors in the same order that ControlSettingsGet writes them.
			for(int i=0; i<tmp.Length;i++) tmp[i].Color = ss.colors[indexColors++];

	}
		#endregion


		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary> 
		/// Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.dataGridControl = new DevExpress.XtraGrid.GridControl();
			this.dataGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.stringNameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.boolVisColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colorColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colorEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.showRewsOnMapVisualChkEdit = new DevExpress.XtraEditors.CheckEdit();
			this.floatPrecisionLabel = new DevExpress.XtraEditors.LabelControl();
			this.colorPrmTypeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.floatPrecisionTextEdit = new DevExpress.XtraEditors.TextEdit();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorEdit)).BeginInit();
			this.tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.showRewsOnMapVisualChkEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.colorPrmTypeLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.floatPrecisionTextEdit.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridControl
			// 
			this.dataGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataGridControl.Location = new System.Drawing.Point(0, 0);
			this.dataGridControl.MainView = this.dataGridView;
			this.dataGridControl.Name = "dataGridControl";
			this.dataGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.colorEdit});
			this.dataGridControl.Size = new System.Drawing.Size(400, 152);
			this.dataGridControl.TabIndex = 0;
			this.dataGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dataGridView});
			// 
			// dataGridView
			// 
			this.dataGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.stringNameColumn,
            this.boolVisColumn,
            this.colorColumn});
			this.dataGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.dataGridView.GridControl = this.dataGridControl;
			this.dataGridView.GroupCount = 1;
			this.dataGridView.GroupFormat = "[#image]{1} {2}";
			this.dataGridView.Name = "dataGridView";
			this.dataGridView.OptionsBehavior.AutoExpandAllGroups = true;
			this.dataGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
			this.dataGridView.OptionsBehavior.FocusLeaveOnTab = true;
			this.dataGridView.OptionsCustomization.AllowColumnMoving = false;
			this.dataGridView.OptionsCustomization.AllowFilter = false;
			this.dataGridView.OptionsCustomization.AllowGroup = false;
			this.dataGridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.dataGridView.OptionsCustomization.AllowSort = false;
			this.dataGridView.OptionsMenu.EnableColumnMenu = false;
			this.dataGridView.OptionsMenu.EnableFooterMenu = false;
			this.dataGridView.OptionsMenu.EnableGroupPanelMenu = false;
			this.dataGridView.OptionsMenu.ShowAutoFilterRowItem = false;
			this.dataGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.dataGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.dataGridView.OptionsNavigation.UseTabKey = false;
			this.dataGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.dataGridView.OptionsSelection.MultiSelect = true;
			this.dataGridView.OptionsView.ShowGroupPanel = false;
			this.dataGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.dataGridView.OptionsView.ShowIndicator = false;
			this.dataGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.dataGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.stringNameColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
			// 
			// stringNameColumn
			// 
			this.stringNameColumn.FieldName = "stringName";
			this.stringNameColumn.Name = "stringNameColumn";
			this.stringNameColumn.OptionsColumn.AllowEdit = false;
			this.stringNameColumn.OptionsColumn.AllowSize = false;
			this.stringNameColumn.Visible = true;
			this.stringNameColumn.VisibleIndex = 0;
			// 
			// boolVisColumn
			// 
			this.boolVisColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.boolVisColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.boolVisColumn.Caption = "boolVis";
			this.boolVisColumn.FieldName = "boolVis";
			this.boolVisColumn.Name = "boolVisColumn";
			this.boolVisColumn.OptionsColumn.AllowEdit = false;
			this.boolVisColumn.OptionsColumn.AllowSize = false;
			this.boolVisColumn.Visible = true;
			this.boolVisColumn.VisibleIndex = 0;
			this.boolVisColumn.Width = 278;
			// 
			// colorColumn
			// 
			this.colorColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.colorColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colorColumn.Caption = "color";
			this.colorColumn.ColumnEdit = this.colorEdit;
			this.colorColumn.FieldName = "color";
			this.colorColumn.Name = "colorColumn";
			this.colorColumn.OptionsColumn.AllowSize = false;
			this.colorColumn.OptionsColumn.FixedWidth = true;
			this.colorColumn.Visible = true;
			this.colorColumn.VisibleIndex = 1;
			this.colorColumn.Width = 120;
			// 
			// colorEdit
			// 
			this.colorEdit.AutoHeight = false;
			this.colorEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.colorEdit.Name = "colorEdit";
			this.colorEdit.ShowSystemColors = false;
			this.colorEdit.StoreColorAsInteger = true;
			// 
			// tableLayoutPanel
			// 
			this.tableLayoutPanel.ColumnCount = 3;
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
			this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
			this.tableLayoutPanel.Controls.Add(this.showRewsOnMapVisualChkEdit, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.colorPrmTypeLookUpEdit, 2, 0);
			this.tableLayoutPanel.Controls.Add(this.floatPrecisionTextEdit, 1, 0);
			this.tableLayoutPanel.Controls.Add(this.floatPrecisionLabel, 0, 0);
			this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tableLayoutPanel.Location = new System.Drawing.Point(0, 152);
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			this.tableLayoutPanel.RowCount = 2;
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel.Size = new System.Drawing.Size(400, 48);
			this.tableLayoutPanel.TabIndex = 1;
			// 
			// showRewsOnMapVisualChkEdit
			// 
			this.tableLayoutPanel.SetColumnSpan(this.showRewsOnMapVisualChkEdit, 3);
			this.showRewsOnMapVisualChkEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "visible", true));
			this.showRewsOnMapVisualChkEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.showRewsOnMapVisualChkEdit.Location = new System.Drawing.Point(0, 28);
			this.showRewsOnMapVisualChkEdit.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.showRewsOnMapVisualChkEdit.Name = "showRewsOnMapVisualChkEdit";
			this.showRewsOnMapVisualChkEdit.Properties.Caption = "showRewsOnMapVisual";
			this.showRewsOnMapVisualChkEdit.Size = new System.Drawing.Size(400, 19);
			this.showRewsOnMapVisualChkEdit.TabIndex = 3;
			// 
			// floatPrecisionLabel
			// 
			this.floatPrecisionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.floatPrecisionLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.floatPrecisionLabel.Location = new System.Drawing.Point(0, 4);
			this.floatPrecisionLabel.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.floatPrecisionLabel.Name = "floatPrecisionLabel";
			this.floatPrecisionLabel.Size = new System.Drawing.Size(184, 20);
			this.floatPrecisionLabel.TabIndex = 0;
			this.floatPrecisionLabel.Text = "floatPrecision";
			// 
			// colorPrmTypeLookUpEdit
			// 
			this.colorPrmTypeLookUpEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "colorPrmType", true));
			this.colorPrmTypeLookUpEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.colorPrmTypeLookUpEdit.Location = new System.Drawing.Point(328, 4);
			this.colorPrmTypeLookUpEdit.Margin = new System.Windows.Forms.Padding(4, 4, 0, 0);
			this.colorPrmTypeLookUpEdit.Name = "colorPrmTypeLookUpEdit";
			this.colorPrmTypeLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.colorPrmTypeLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("text", "text1")});
			this.colorPrmTypeLookUpEdit.Properties.DisplayMember = "text";
			this.colorPrmTypeLookUpEdit.Properties.NullText = "";
			this.colorPrmTypeLookUpEdit.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
			this.colorPrmTypeLookUpEdit.Properties.ShowFooter = false;
			this.colorPrmTypeLookUpEdit.Properties.ShowHeader = false;
			this.colorPrmTypeLookUpEdit.Properties.ValueMember = "value";
			this.colorPrmTypeLookUpEdit.Size = new System.Drawing.Size(72, 20);
			this.colorPrmTypeLookUpEdit.TabIndex = 2;
			// 
			// floatPrecisionTextEdit
			// 
			this.floatPrecisionTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "floatPrecision", true));
			this.floatPrecisionTextEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.floatPrecisionTextEdit.Location = new System.Drawing.Point(184, 4);
			this.floatPrecisionTextEdit.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.floatPrecisionTextEdit.Name = "floatPrecisionTextEdit";
			this.floatPrecisionTextEdit.Size = new System.Drawing.Size(140, 20);
			this.floatPrecisionTextEdit.TabIndex = 1;
			// 
			// StagesViewerModComOptSheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.dataGridControl);
			this.Controls.Add(this.tableLayoutPanel);
			this.Name = "StagesViewerModComOptSheet";
			this.Size = new System.Drawing.Size(400, 200);
			this.Text = "Load";
			this.SetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ControlSettingsGet);
			this.GetControlSettings += new AGInterfaces.UI.ControlSettingsEventHandler(this.ControlSettingsSet);
			this.Load += new System.EventHandler(this.StagesViewerModComOptSheet_Load);
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorEdit)).EndInit();
			this.tableLayoutPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.showRewsOnMapVisualChkEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.colorPrmTypeLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.floatPrecisionTextEdit.Properties)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
