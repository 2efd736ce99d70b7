using System;
using System.Windows.Forms;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DataViewer;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
	public partial class DataViewerModComOptSheet
	{
		private void InitializeComponent()
		{
			this.gridControlColors = new DevExpress.XtraGrid.GridControl();
			this.gridViewColors = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colColorValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colColorCaption = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colColor = new DevExpress.XtraGrid.Columns.GridColumn();
			this.rIColorEditColor = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
			this.tablePanelControls = new System.Windows.Forms.TableLayoutPanel();
			this.textEditLineWidth = new DevExpress.XtraEditors.TextEdit();
			this.labelControlThickness = new DevExpress.XtraEditors.LabelControl();
			this.checkEditColorsFromPlot = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlColors)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewColors)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rIColorEditColor)).BeginInit();
			this.tablePanelControls.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textEditLineWidth.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditColorsFromPlot.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// gridControlColors
			// 
			this.gridControlColors.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridControlColors.Location = new System.Drawing.Point(0, 0);
			this.gridControlColors.MainView = this.gridViewColors;
			this.gridControlColors.Name = "gridControlColors";
			this.gridControlColors.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rIColorEditColor});
			this.gridControlColors.Size = new System.Drawing.Size(360, 152);
			this.gridControlColors.TabIndex = 0;
			this.gridControlColors.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewColors});
			// 
			// gridViewColors
			// 
			this.gridViewColors.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.gridViewColors.GridControl = this.gridControlColors;
			this.gridViewColors.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colColorValue,
            this.colColorCaption,
            this.colColor});
			this.gridViewColors.GroupCount = 1;
			this.gridViewColors.GroupFormat = "{1}";
			this.gridViewColors.Name = "gridViewColors";
			this.gridViewColors.OptionsBehavior.AutoExpandAllGroups = true;
			this.gridViewColors.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
			this.gridViewColors.OptionsBehavior.FocusLeaveOnTab = true;
			this.gridViewColors.OptionsCustomization.AllowColumnMoving = false;
			this.gridViewColors.OptionsCustomization.AllowFilter = false;
			this.gridViewColors.OptionsCustomization.AllowGroup = false;
			this.gridViewColors.OptionsCustomization.AllowQuickHideColumns = false;
			this.gridViewColors.OptionsCustomization.AllowSort = false;
			this.gridViewColors.OptionsMenu.EnableColumnMenu = false;
			this.gridViewColors.OptionsMenu.EnableFooterMenu = false;
			this.gridViewColors.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridViewColors.OptionsMenu.ShowAutoFilterRowItem = false;
			this.gridViewColors.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.gridViewColors.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.gridViewColors.OptionsNavigation.UseTabKey = false;
			this.gridViewColors.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridViewColors.OptionsSelection.MultiSelect = true;
			this.gridViewColors.OptionsView.ShowGroupPanel = false;
			this.gridViewColors.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewColors.OptionsView.ShowIndicator = false;
			this.gridViewColors.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gridViewColors.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colColorValue, DevExpress.Data.ColumnSortOrder.Ascending)});
			// 
			// colColorValue
			// 
			this.colColorValue.FieldName = "Value";
			this.colColorValue.Name = "colColorValue";
			this.colColorValue.OptionsColumn.AllowEdit = false;
			this.colColorValue.OptionsColumn.AllowSize = false;
			this.colColorValue.Visible = true;
			this.colColorValue.VisibleIndex = 0;
			// 
			// colColorCaption
			// 
			this.colColorCaption.AppearanceHeader.Options.UseTextOptions = true;
			this.colColorCaption.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colColorCaption.Caption = "Caption";
			this.colColorCaption.FieldName = "Description";
			this.colColorCaption.Name = "colColorCaption";
			this.colColorCaption.OptionsColumn.AllowEdit = false;
			this.colColorCaption.OptionsColumn.AllowSize = false;
			this.colColorCaption.Visible = true;
			this.colColorCaption.VisibleIndex = 0;
			this.colColorCaption.Width = 278;
			// 
			// colColor
			// 
			this.colColor.Visible = true;
			this.colColor.VisibleIndex = 1;
			this.colColor.Width = 120;
			this.colColor.AppearanceHeader.Options.UseTextOptions = true;
			this.colColor.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.colColor.Caption = "Color";
			this.colColor.FieldName = "Color";
			this.colColor.Name = "colColor";
			this.colColor.OptionsColumn.AllowSize = false;
			this.colColor.OptionsColumn.FixedWidth = true;
			this.colColor.ColumnEdit = this.rIColorEditColor;
			// 
			// rIColorEditColor
			// 
			this.rIColorEditColor.AutoHeight = false;
			this.rIColorEditColor.Name = "rIColorEditColor";
			this.rIColorEditColor.ShowSystemColors = false;
			this.rIColorEditColor.StoreColorAsInteger = true;
			this.rIColorEditColor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			// 
			// tablePanelControls
			// 
			this.tablePanelControls.ColumnCount = 2;
			this.tablePanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tablePanelControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
			this.tablePanelControls.Controls.Add(this.checkEditColorsFromPlot, 0, 1);
			this.tablePanelControls.Controls.Add(this.labelControlThickness, 0, 0);
			this.tablePanelControls.Controls.Add(this.textEditLineWidth, 1, 0);
			this.tablePanelControls.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tablePanelControls.Location = new System.Drawing.Point(0, 152);
			this.tablePanelControls.Name = "tablePanelControls";
			this.tablePanelControls.RowCount = 2;
			this.tablePanelControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tablePanelControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tablePanelControls.Size = new System.Drawing.Size(360, 48);
			this.tablePanelControls.TabIndex = 1;
			// 
			// textEditLineWidth
			// 
			this.textEditLineWidth.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bs, "Thickness", true));
			this.textEditLineWidth.Dock = System.Windows.Forms.DockStyle.Top;
			this.textEditLineWidth.Location = new System.Drawing.Point(220, 4);
			this.textEditLineWidth.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.textEditLineWidth.Name = "textEditLineWidth";
			this.textEditLineWidth.Size = new System.Drawing.Size(140, 20);
			this.textEditLineWidth.TabIndex = 1;
			// 
			// labelControlThickness
			// 
			this.labelControlThickness.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.labelControlThickness.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelControlThickness.Location = new System.Drawing.Point(0, 4);
			this.labelControlThickness.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.labelControlThickness.Name = "labelControlThickness";
			this.labelControlThickness.Size = new System.Drawing.Size(220, 20);
			this.labelControlThickness.TabIndex = 0;
			this.labelControlThickness.Text = "Line thickness:";
			// 
			// checkEditColorsFromPlot
			// 
			this.tablePanelControls.SetColumnSpan(this.checkEditColorsFromPlot, 2);
			this.checkEditColorsFromPlot.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bs, "UsePlotColors", true));
			this.checkEditColorsFromPlot.Dock = System.Windows.Forms.DockStyle.Top;
			this.checkEditColorsFromPlot.Location = new System.Drawing.Point(0, 28);
			this.checkEditColorsFromPlot.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.checkEditColorsFromPlot.Name = "checkEditColorsFromPlot";
			this.checkEditColorsFromPlot.Properties.Caption = "Take component colors from plot";
			this.checkEditColorsFromPlot.Size = new System.Drawing.Size(360, 19);
			this.checkEditColorsFromPlot.TabIndex = 2;
			// 
			// DataViewerModComOptSheet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.gridControlColors);
			this.Controls.Add(this.tablePanelControls);
			this.Name = "DataViewerModComOptSheet";
			this.Size = new System.Drawing.Size(360, 200);
			this.Text = "DataViewModComSettings";
			this.Load += new System.EventHandler(this.OnDataViewerModComOptSheet_Load);
			this.SetControlSettings += this.SetSettingsHandler;
			this.GetControlSettings += this.GetSettingsHandler;
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlColors)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewColors)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rIColorEditColor)).EndInit();
			this.tablePanelControls.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.textEditLineWidth.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditColorsFromPlot.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		private void SetSettingsHandler(object sender, ControlSettingsEventArgs eventArgs)
		{
			var settings = eventArgs.SettingsObject as ModComSettings;
			if (settings == null)
				return;
			for (var i = 0; i < colorItems.Length; ++i)
			{
				settings.colors[i] = colorItems[i].Color;
			}
		}

		private void GetSettingsHandler(object sender, ControlSettingsEventArgs eventArgs)
		{
			var settings = eventArgs.SettingsObject as ModComSettings;
			if (settings == null)
				return;
			for (var i = 0; i < colorItems.Length; ++i)
			{
				colorItems[i].Color = settings.colors[i];
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
