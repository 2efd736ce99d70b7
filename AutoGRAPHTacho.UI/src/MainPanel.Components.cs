/*
 * Builds the panel's whole control tree. A master-detail banded grid sits in the top pane of a
 * vertical splitter, with a second banded view shown as each row's child level. The bottom pane is
 * split between a pie chart and a layout that holds a chart and two tabs: one with read-only text
 * fields, one with a small detail grid. A bar manager hosts a top toolbar and a bottom status bar.
 * The views, bar manager and image combo editors all draw from one image collection by index, and
 * the handlers wired here are defined elsewhere in the partial class.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using AGInterfaces.UI;
using AutoGRAPHTacho.UI.Properties;
using DataLoader;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

using Tacho;

namespace AutoGRAPHTacho.UI
{
    public partial class MainPanel : ModuleControl
    {
        /// <summary>
        /// Every component is created first, then wrapped in BeginInit/SuspendLayout so that
        /// property setting does not trigger partial layout or data binding; the matching
        /// EndInit/ResumeLayout calls at the end must stay paired with them. The level node's
        /// RelationName is what links childView to the relation names that mainView's MasterRowGet
        /// handlers report. barManager.MaxItemId is 23, which is above the highest item Id used
        /// (22). New bar items need an unused Id below that limit.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainPanel));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraCharts.PieSeriesView pieSeriesView = new DevExpress.XtraCharts.PieSeriesView();
            this.childView = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.childBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.childColumn1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.childColumn2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.childTotalsBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.childColumn3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.childTotalColumn1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.childTotalColumn2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.childTotalColumn3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.childTotalColumn4 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.childStateBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.childStateColumn1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.childStateComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.childStateColumn2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.childStateComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.childStateColumn3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.childStateComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.mainView = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.mainBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.mainColumn1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.mainColumn2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.mainColumn3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.mainColumn4 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.mainColumn5 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.mainTotalsBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.mainTotalColumn1 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.mainTotalColumn2 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.mainTotalColumn3 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.mainTotalColumn4 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.mainTotalColumn5 = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.mainBar = new DevExpress.XtraBars.Bar();
            this.loadSubItem = new DevExpress.XtraBars.BarSubItem();
            this.openFilesButton = new DevExpress.XtraBars.BarButtonItem();
            this.openOtherButton = new DevExpress.XtraBars.BarButtonItem();
            this.mainLookUpItem = new DevExpress.XtraBars.BarEditItem();
            this.mainLookUpRepository = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.filterLookUpItem = new DevExpress.XtraBars.BarEditItem();
            this.filterLookUpRepository = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.toggleSwitchItem = new DevExpress.XtraBars.BarToggleSwitchItem();
            this.commandButton = new DevExpress.XtraBars.BarButtonItem();
            this.progressEditItem = new DevExpress.XtraBars.BarEditItem();
            this.progressRepository = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.statusBar = new DevExpress.XtraBars.Bar();
            this.statusStaticItem = new DevExpress.XtraBars.BarStaticItem();
            this.iconStaticItem = new DevExpress.XtraBars.BarStaticItem();
            this.statusButton = new DevExpress.XtraBars.BarButtonItem();
            this.marqueeEditItem = new DevExpress.XtraBars.BarEditItem();
            this.marqueeRepository = new DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar();
            this.primaryModeButton = new DevExpress.XtraBars.BarButtonItem();
            this.secondaryModeButton = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.pieChartControl = new DevExpress.XtraCharts.ChartControl();
            this.chartControl = new DevExpress.XtraCharts.ChartControl();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.mainSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.detailSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.infoTextEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.detailGridControl = new DevExpress.XtraGrid.GridControl();
            this.detailGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.detailColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.detailColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.detailColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.detailColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.infoTextEdit4 = new DevExpress.XtraEditors.TextEdit();
            this.infoTextEdit2 = new DevExpress.XtraEditors.TextEdit();
            this.infoTextEdit3 = new DevExpress.XtraEditors.TextEdit();
            this.infoTextEdit5 = new DevExpress.XtraEditors.TextEdit();
            this.layoutRootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.chartLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.tabbedGroup = new DevExpress.XtraLayout.TabbedControlGroup();
            this.infoTabGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.infoLayoutItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.infoLayoutItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.infoLayoutItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.infoLayoutItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.infoLayoutItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.listTabGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.listLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.childView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.childStateComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.childStateComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.childStateComboBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLookUpRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterLookUpRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieChartControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
            this.mainSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.detailSplitContainer)).BeginInit();
            this.detailSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.infoTextEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoTextEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoTextEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoTextEdit3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoTextEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoTabGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLayoutItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLayoutItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLayoutItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLayoutItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLayoutItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listTabGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listLayoutItem)).BeginInit();
            this.SuspendLayout();
            // 
            // childView
            // 
            this.childView.Appearance.FooterPanel.Options.UseTextOptions = true;
            this.childView.Appearance.FooterPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.childView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.childBand,
            this.childTotalsBand,
            this.childStateBand});
            this.childView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.childColumn1,
            this.childColumn3,
            this.childTotalColumn1,
            this.childTotalColumn2,
            this.childTotalColumn3,
            this.childTotalColumn4,
            this.childColumn2,
            this.childStateColumn1,
            this.childStateColumn2,
            this.childStateColumn3});
            this.childView.GridControl = this.gridControl;
            this.childView.Images = this.imageCollection;
            this.childView.Name = global::StringTable.Get(17040);
            this.childView.OptionsBehavior.Editable = false;
            this.childView.OptionsView.ColumnAutoWidth = true;
            this.childView.OptionsView.ShowDetailButtons = false;
            this.childView.OptionsView.ShowFooter = true;
            this.childView.OptionsView.ShowGroupPanel = false;
            this.childView.OptionsView.ShowIndicator = false;
            this.childView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.GridView_CustomColumnDisplayText);
            // 
            // childBand
            // 
            this.childBand.Columns.Add(this.childColumn1);
            this.childBand.Columns.Add(this.childColumn2);
            this.childBand.Name = global::StringTable.Get(17613);
            this.childBand.OptionsBand.FixedWidth = true;
            this.childBand.VisibleIndex = 0;
            this.childBand.Width = 190;
            // 
            // childColumn1
            // 
            this.childColumn1.AppearanceCell.Options.UseTextOptions = true;
            this.childColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.childColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.childColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.childColumn1.Caption = global::StringTable.Get(17607);
            this.childColumn1.DisplayFormat.FormatString = global::StringTable.Get(17597);
            this.childColumn1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.childColumn1.FieldName = global::StringTable.Get(17631);
            this.childColumn1.Name = global::StringTable.Get(17587);
            this.childColumn1.OptionsColumn.FixedWidth = true;
            this.childColumn1.Visible = true;
            this.childColumn1.Width = 100;
            // 
            // childColumn2
            // 
            this.childColumn2.AppearanceCell.Options.UseTextOptions = true;
            this.childColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.childColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.childColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.childColumn2.Caption = global::StringTable.Get(17569);
            this.childColumn2.FieldName = global::StringTable.Get(17575);
            this.childColumn2.Name = global::StringTable.Get(17566);
            this.childColumn2.OptionsColumn.FixedWidth = true;
            this.childColumn2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum)});
            this.childColumn2.Visible = true;
            this.childColumn2.Width = 90;
            // 
            // childTotalsBand
            // 
            this.childTotalsBand.Caption = global::StringTable.Get(17538);
            this.childTotalsBand.Columns.Add(this.childColumn3);
            this.childTotalsBand.Columns.Add(this.childTotalColumn1);
            this.childTotalsBand.Columns.Add(this.childTotalColumn2);
            this.childTotalsBand.Columns.Add(this.childTotalColumn3);
            this.childTotalsBand.Columns.Add(this.childTotalColumn4);
            this.childTotalsBand.Name = global::StringTable.Get(17671);
            this.childTotalsBand.OptionsBand.FixedWidth = true;
            this.childTotalsBand.VisibleIndex = 1;
            this.childTotalsBand.Width = 450;
            // 
            // childColumn3
            // 
            this.childColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.childColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.childColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.childColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.childColumn3.Caption = global::StringTable.Get(17905);
            this.childColumn3.FieldName = global::StringTable.Get(17905);
            this.childColumn3.Name = global::StringTable.Get(17896);
            this.childColumn3.OptionsColumn.FixedWidth = true;
            this.childColumn3.Visible = true;
            this.childColumn3.Width = 90;
            // 
            // childTotalColumn1
            // 
            this.childTotalColumn1.AppearanceCell.Options.UseTextOptions = true;
            this.childTotalColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.childTotalColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.childTotalColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.childTotalColumn1.Caption = global::StringTable.Get(17883);
            this.childTotalColumn1.FieldName = global::StringTable.Get(17875);
            this.childTotalColumn1.ImageIndex = 7;
            this.childTotalColumn1.Name = global::StringTable.Get(17871);
            this.childTotalColumn1.OptionsColumn.FixedWidth = true;
            this.childTotalColumn1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum)});
            this.childTotalColumn1.Visible = true;
            this.childTotalColumn1.Width = 90;
            // 
            // childTotalColumn2
            // 
            this.childTotalColumn2.AppearanceCell.Options.UseTextOptions = true;
            this.childTotalColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.childTotalColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.childTotalColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.childTotalColumn2.Caption = global::StringTable.Get(17845);
            this.childTotalColumn2.FieldName = global::StringTable.Get(23598);
            this.childTotalColumn2.ImageIndex = 9;
            this.childTotalColumn2.Name = global::StringTable.Get(23577);
            this.childTotalColumn2.OptionsColumn.FixedWidth = true;
            this.childTotalColumn2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum)});
            this.childTotalColumn2.Visible = true;
            this.childTotalColumn2.Width = 90;
            // 
            // childTotalColumn3
            // 
            this.childTotalColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.childTotalColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.childTotalColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.childTotalColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.childTotalColumn3.Caption = global::StringTable.Get(18379);
            this.childTotalColumn3.FieldName = global::StringTable.Get(23562);
            this.childTotalColumn3.ImageIndex = 10;
            this.childTotalColumn3.Name = global::StringTable.Get(23556);
            this.childTotalColumn3.OptionsColumn.FixedWidth = true;
            this.childTotalColumn3.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum)});
            this.childTotalColumn3.Visible = true;
            this.childTotalColumn3.Width = 90;
            // 
            // childTotalColumn4
            // 
            this.childTotalColumn4.AppearanceCell.Options.UseTextOptions = true;
            this.childTotalColumn4.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.childTotalColumn4.AppearanceHeader.Options.UseTextOptions = true;
            this.childTotalColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.childTotalColumn4.Caption = global::StringTable.Get(18339);
            this.childTotalColumn4.FieldName = global::StringTable.Get(23784);
            this.childTotalColumn4.ImageIndex = 8;
            this.childTotalColumn4.Name = global::StringTable.Get(23779);
            this.childTotalColumn4.OptionsColumn.FixedWidth = true;
            this.childTotalColumn4.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum)});
            this.childTotalColumn4.Visible = true;
            this.childTotalColumn4.Width = 90;
            // 
            // childStateBand
            // 
            this.childStateBand.Caption = global::StringTable.Get(23764);
            this.childStateBand.Columns.Add(this.childStateColumn1);
            this.childStateBand.Columns.Add(this.childStateColumn2);
            this.childStateBand.Columns.Add(this.childStateColumn3);
            this.childStateBand.Name = global::StringTable.Get(16671);
            this.childStateBand.VisibleIndex = 2;
            this.childStateBand.Width = 401;
            // 
            // childStateColumn1
            // 
            this.childStateColumn1.Caption = global::StringTable.Get(16649);
            this.childStateColumn1.ColumnEdit = this.childStateComboBox1;
            this.childStateColumn1.FieldName = global::StringTable.Get(16643);
            this.childStateColumn1.Name = global::StringTable.Get(16646);
            this.childStateColumn1.Visible = true;
            this.childStateColumn1.Width = 120;
            // 
            // childStateComboBox1
            // 
            this.childStateComboBox1.AutoHeight = false;
            this.childStateComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.childStateComboBox1.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(global::StringTable.Get(16554), 1, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(global::StringTable.Get(16885), 2, 3)});
            this.childStateComboBox1.LargeImages = this.imageCollection;
            this.childStateComboBox1.Name = global::StringTable.Get(16879);
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(global::StringTable.Get(16861))));
            this.imageCollection.InsertImage(global::AutoGRAPHTacho.UI.Properties.Resources.ur, global::StringTable.Get(16824), typeof(global::AutoGRAPHTacho.UI.Properties.Resources), 0);
            this.imageCollection.Images.SetKeyName(0, global::StringTable.Get(16824));
            this.imageCollection.InsertImage(global::AutoGRAPHTacho.UI.Properties.Resources.uw, global::StringTable.Get(16823), typeof(global::AutoGRAPHTacho.UI.Properties.Resources), 1);
            this.imageCollection.Images.SetKeyName(1, global::StringTable.Get(16823));
            this.imageCollection.InsertImage(global::AutoGRAPHTacho.UI.Properties.Resources.uq, global::StringTable.Get(16801), typeof(global::AutoGRAPHTacho.UI.Properties.Resources), 2);
            this.imageCollection.Images.SetKeyName(2, global::StringTable.Get(16801));
            this.imageCollection.InsertImage(global::AutoGRAPHTacho.UI.Properties.Resources.ut, global::StringTable.Get(16798), typeof(global::AutoGRAPHTacho.UI.Properties.Resources), 3);
            this.imageCollection.Images.SetKeyName(3, global::StringTable.Get(16798));
            this.imageCollection.InsertImage(global::AutoGRAPHTacho.UI.Properties.Resources.ux, global::StringTable.Get(16783), typeof(global::AutoGRAPHTacho.UI.Properties.Resources), 4);
            this.imageCollection.Images.SetKeyName(4, global::StringTable.Get(16783));
            this.imageCollection.InsertImage(global::AutoGRAPHTacho.UI.Properties.Resources.us, global::StringTable.Get(17016), typeof(global::AutoGRAPHTacho.UI.Properties.Resources), 5);
            this.imageCollection.Images.SetKeyName(5, global::StringTable.Get(17016));
            this.imageCollection.InsertImage(global::AutoGRAPHTacho.UI.Properties.Resources.uu, global::StringTable.Get(17001), typeof(global::AutoGRAPHTacho.UI.Properties.Resources), 6);
            this.imageCollection.Images.SetKeyName(6, global::StringTable.Get(17001));
            this.imageCollection.InsertImage(global::AutoGRAPHTacho.UI.Properties.Resources.uj, global::StringTable.Get(16994), typeof(global::AutoGRAPHTacho.UI.Properties.Resources), 7);
            this.imageCollection.Images.SetKeyName(7, global::StringTable.Get(16994));
            this.imageCollection.InsertImage(global::AutoGRAPHTacho.UI.Properties.Resources.ul, global::StringTable.Get(16987), typeof(global::AutoGRAPHTacho.UI.Properties.Resources), 8);
            this.imageCollection.Images.SetKeyName(8, global::StringTable.Get(16987));
            this.imageCollection.InsertImage(global::AutoGRAPHTacho.UI.Properties.Resources.un, global::StringTable.Get(16976), typeof(global::AutoGRAPHTacho.UI.Properties.Resources), 9);
            this.imageCollection.Images.SetKeyName(9, global::StringTable.Get(16976));
            this.imageCollection.InsertImage(global::AutoGRAPHTacho.UI.Properties.Resources.up, global::StringTable.Get(16572), typeof(global::AutoGRAPHTacho.UI.Properties.Resources), 10);
            this.imageCollection.Images.SetKeyName(10, global::StringTable.Get(16572));
            // 
            // childStateColumn2
            // 
            this.childStateColumn2.Caption = global::StringTable.Get(16565);
            this.childStateColumn2.ColumnEdit = this.childStateComboBox2;
            this.childStateColumn2.FieldName = global::StringTable.Get(16554);
            this.childStateColumn2.Name = global::StringTable.Get(16547);
            this.childStateColumn2.Visible = true;
            this.childStateColumn2.Width = 122;
            // 
            // childStateComboBox2
            // 
            this.childStateComboBox2.AutoHeight = false;
            this.childStateComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.childStateComboBox2.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(global::StringTable.Get(16528), 1, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(global::StringTable.Get(16526), 2, 4)});
            this.childStateComboBox2.LargeImages = this.imageCollection;
            this.childStateComboBox2.Name = global::StringTable.Get(16517);
            // 
            // childStateColumn3
            // 
            this.childStateColumn3.Caption = global::StringTable.Get(16753);
            this.childStateColumn3.ColumnEdit = this.childStateComboBox3;
            this.childStateColumn3.FieldName = global::StringTable.Get(16749);
            this.childStateColumn3.Name = global::StringTable.Get(16730);
            this.childStateColumn3.Visible = true;
            this.childStateColumn3.Width = 159;
            // 
            // childStateComboBox3
            // 
            this.childStateComboBox3.AutoHeight = false;
            this.childStateComboBox3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.childStateComboBox3.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(global::StringTable.Get(16713), true, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(global::StringTable.Get(16711), false, 0)});
            this.childStateComboBox3.LargeImages = this.imageCollection;
            this.childStateComboBox3.Name = global::StringTable.Get(16691);
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode.LevelTemplate = this.childView;
            gridLevelNode.RelationName = global::StringTable.Get(16674);
            this.gridControl.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode});
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.mainView;
            this.gridControl.Name = global::StringTable.Get(16664);
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.childStateComboBox1,
            this.childStateComboBox2,
            this.childStateComboBox3});
            this.gridControl.Size = new System.Drawing.Size(1275, 486);
            this.gridControl.TabIndex = 2;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mainView,
            this.childView});
            // 
            // mainView
            // 
            this.mainView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.mainBand,
            this.mainTotalsBand});
            this.mainView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.mainColumn1,
            this.mainColumn3,
            this.mainTotalColumn2,
            this.mainTotalColumn1,
            this.mainTotalColumn3,
            this.mainTotalColumn4,
            this.mainTotalColumn5,
            this.mainColumn5,
            this.mainColumn2,
            this.mainColumn4});
            this.mainView.GridControl = this.gridControl;
            this.mainView.Images = this.imageCollection;
            this.mainView.Name = global::StringTable.Get(17236);
            this.mainView.OptionsBehavior.Editable = false;
            this.mainView.OptionsDetail.SmartDetailHeight = true;
            this.mainView.OptionsView.ColumnAutoWidth = true;
            this.mainView.OptionsView.ShowAutoFilterRow = true;
            this.mainView.OptionsView.ShowFooter = true;
            this.mainView.OptionsView.ShowGroupPanel = false;
            this.mainView.OptionsView.ShowIndicator = false;
            this.mainView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.bandedGridView_CustomDrawCell);
            this.mainView.MasterRowGetLevelDefaultView += new DevExpress.XtraGrid.Views.Grid.MasterRowGetLevelDefaultViewEventHandler(this.DFIlesView_MasterRowGetLevelDefaultView);
            this.mainView.MasterRowGetChildList += new DevExpress.XtraGrid.Views.Grid.MasterRowGetChildListEventHandler(this.DFIlesView_MasterRowGetChildList);
            this.mainView.MasterRowGetRelationName += new DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationNameEventHandler(this.DFIlesView_MasterRowGetRelationName);
            this.mainView.MasterRowGetRelationDisplayCaption += new DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationNameEventHandler(this.DFIlesView_MasterRowGetRelationName1);
            this.mainView.MasterRowGetRelationCount += new DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationCountEventHandler(this.DFIlesView_MasterRowGetRelationCount);
            this.mainView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.FView_FocusedRowChanged);
            this.mainView.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.GridView_CustomColumnDisplayText);
            // 
            // mainBand
            // 
            this.mainBand.Caption = global::StringTable.Get(17225);
            this.mainBand.Columns.Add(this.mainColumn1);
            this.mainBand.Columns.Add(this.mainColumn2);
            this.mainBand.Columns.Add(this.mainColumn3);
            this.mainBand.Columns.Add(this.mainColumn4);
            this.mainBand.Columns.Add(this.mainColumn5);
            this.mainBand.Name = global::StringTable.Get(17177);
            this.mainBand.VisibleIndex = 0;
            this.mainBand.Width = 734;
            // 
            // mainColumn1
            // 
            this.mainColumn1.Caption = global::StringTable.Get(17206);
            this.mainColumn1.DisplayFormat.FormatString = global::StringTable.Get(17197);
            this.mainColumn1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.mainColumn1.FieldName = global::StringTable.Get(17631);
            this.mainColumn1.Name = global::StringTable.Get(17210);
            this.mainColumn1.OptionsColumn.FixedWidth = true;
            this.mainColumn1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, global::StringTable.Get(17631), global::StringTable.Get(17769))});
            this.mainColumn1.Visible = true;
            this.mainColumn1.Width = 90;
            // 
            // mainColumn2
            // 
            this.mainColumn2.AppearanceCell.ForeColor = System.Drawing.Color.Gray;
            this.mainColumn2.AppearanceCell.Options.UseForeColor = true;
            this.mainColumn2.AppearanceCell.Options.UseTextOptions = true;
            this.mainColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mainColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.mainColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mainColumn2.Caption = global::StringTable.Get(17762);
            this.mainColumn2.FieldName = global::StringTable.Get(17755);
            this.mainColumn2.Name = global::StringTable.Get(17748);
            this.mainColumn2.OptionsColumn.FixedWidth = true;
            this.mainColumn2.Visible = true;
            this.mainColumn2.Width = 60;
            // 
            // mainColumn3
            // 
            this.mainColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.mainColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mainColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.mainColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mainColumn3.Caption = global::StringTable.Get(17720);
            this.mainColumn3.DisplayFormat.FormatString = global::StringTable.Get(17717);
            this.mainColumn3.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.mainColumn3.FieldName = global::StringTable.Get(17631);
            this.mainColumn3.Name = global::StringTable.Get(17708);
            this.mainColumn3.OptionsColumn.FixedWidth = true;
            this.mainColumn3.Visible = true;
            this.mainColumn3.Width = 80;
            // 
            // mainColumn4
            // 
            this.mainColumn4.Caption = global::StringTable.Get(17691);
            this.mainColumn4.Name = global::StringTable.Get(17686);
            this.mainColumn4.Visible = true;
            this.mainColumn4.Width = 424;
            // 
            // mainColumn5
            // 
            this.mainColumn5.AppearanceCell.Options.UseTextOptions = true;
            this.mainColumn5.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.mainColumn5.AppearanceHeader.Options.UseTextOptions = true;
            this.mainColumn5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mainColumn5.Caption = global::StringTable.Get(17322);
            this.mainColumn5.FieldName = global::StringTable.Get(17305);
            this.mainColumn5.Name = global::StringTable.Get(17301);
            this.mainColumn5.OptionsColumn.FixedWidth = true;
            this.mainColumn5.ToolTip = global::StringTable.Get(23673);
            this.mainColumn5.Visible = true;
            this.mainColumn5.Width = 80;
            // 
            // mainTotalsBand
            // 
            this.mainTotalsBand.Caption = global::StringTable.Get(23651);
            this.mainTotalsBand.Columns.Add(this.mainTotalColumn1);
            this.mainTotalsBand.Columns.Add(this.mainTotalColumn2);
            this.mainTotalsBand.Columns.Add(this.mainTotalColumn3);
            this.mainTotalsBand.Columns.Add(this.mainTotalColumn4);
            this.mainTotalsBand.Columns.Add(this.mainTotalColumn5);
            this.mainTotalsBand.Name = global::StringTable.Get(23640);
            this.mainTotalsBand.OptionsBand.FixedWidth = true;
            this.mainTotalsBand.VisibleIndex = 1;
            this.mainTotalsBand.Width = 400;
            // 
            // mainTotalColumn1
            // 
            this.mainTotalColumn1.AppearanceCell.Options.UseTextOptions = true;
            this.mainTotalColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mainTotalColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.mainTotalColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mainTotalColumn1.Caption = global::StringTable.Get(17883);
            this.mainTotalColumn1.FieldName = global::StringTable.Get(23634);
            this.mainTotalColumn1.ImageIndex = 7;
            this.mainTotalColumn1.Name = global::StringTable.Get(23617);
            this.mainTotalColumn1.OptionsColumn.FixedWidth = true;
            this.mainTotalColumn1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum)});
            this.mainTotalColumn1.Visible = true;
            this.mainTotalColumn1.Width = 80;
            // 
            // mainTotalColumn2
            // 
            this.mainTotalColumn2.AppearanceCell.Options.UseTextOptions = true;
            this.mainTotalColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mainTotalColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.mainTotalColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mainTotalColumn2.Caption = global::StringTable.Get(17845);
            this.mainTotalColumn2.FieldName = global::StringTable.Get(23604);
            this.mainTotalColumn2.ImageIndex = 9;
            this.mainTotalColumn2.Name = global::StringTable.Get(18393);
            this.mainTotalColumn2.OptionsColumn.FixedWidth = true;
            this.mainTotalColumn2.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum)});
            this.mainTotalColumn2.Visible = true;
            this.mainTotalColumn2.Width = 80;
            // 
            // mainTotalColumn3
            // 
            this.mainTotalColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.mainTotalColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mainTotalColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.mainTotalColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mainTotalColumn3.Caption = global::StringTable.Get(18379);
            this.mainTotalColumn3.FieldName = global::StringTable.Get(18373);
            this.mainTotalColumn3.ImageIndex = 10;
            this.mainTotalColumn3.Name = global::StringTable.Get(18366);
            this.mainTotalColumn3.OptionsColumn.FixedWidth = true;
            this.mainTotalColumn3.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum)});
            this.mainTotalColumn3.Visible = true;
            this.mainTotalColumn3.Width = 80;
            // 
            // mainTotalColumn4
            // 
            this.mainTotalColumn4.AppearanceCell.Options.UseTextOptions = true;
            this.mainTotalColumn4.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mainTotalColumn4.AppearanceHeader.Options.UseTextOptions = true;
            this.mainTotalColumn4.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mainTotalColumn4.Caption = global::StringTable.Get(18339);
            this.mainTotalColumn4.FieldName = global::StringTable.Get(18342);
            this.mainTotalColumn4.ImageIndex = 8;
            this.mainTotalColumn4.Name = global::StringTable.Get(18320);
            this.mainTotalColumn4.OptionsColumn.FixedWidth = true;
            this.mainTotalColumn4.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum)});
            this.mainTotalColumn4.Visible = true;
            this.mainTotalColumn4.Width = 80;
            // 
            // mainTotalColumn5
            // 
            this.mainTotalColumn5.AppearanceCell.Options.UseTextOptions = true;
            this.mainTotalColumn5.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mainTotalColumn5.AppearanceHeader.Options.UseTextOptions = true;
            this.mainTotalColumn5.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.mainTotalColumn5.Caption = global::StringTable.Get(17569);
            this.mainTotalColumn5.FieldName = global::StringTable.Get(19341);
            this.mainTotalColumn5.Name = global::StringTable.Get(17515);
            this.mainTotalColumn5.OptionsColumn.FixedWidth = true;
            this.mainTotalColumn5.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum)});
            this.mainTotalColumn5.Visible = true;
            this.mainTotalColumn5.Width = 80;
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.mainBar,
            this.statusBar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Images = this.imageCollection;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.openOtherButton,
            this.openFilesButton,
            this.loadSubItem,
            this.secondaryModeButton,
            this.primaryModeButton,
            this.mainLookUpItem,
            this.marqueeEditItem,
            this.statusButton,
            this.iconStaticItem,
            this.statusStaticItem,
            this.filterLookUpItem,
            this.toggleSwitchItem,
            this.progressEditItem,
            this.commandButton});
            this.barManager.MaxItemId = 23;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.marqueeRepository,
            this.filterLookUpRepository,
            this.progressRepository,
            this.mainLookUpRepository});
            // 
            // mainBar
            // 
            this.mainBar.BarName = global::StringTable.Get(17491);
            this.mainBar.DockCol = 0;
            this.mainBar.DockRow = 0;
            this.mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.loadSubItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.mainLookUpItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.filterLookUpItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.toggleSwitchItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.commandButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.progressEditItem)});
            this.mainBar.OptionsBar.AllowQuickCustomization = false;
            this.mainBar.OptionsBar.DrawDragBorder = false;
            this.mainBar.OptionsBar.UseWholeRow = true;
            this.mainBar.Text = global::StringTable.Get(17491);
            // 
            // loadSubItem
            // 
            this.loadSubItem.Caption = global::StringTable.Get(17500);
            this.loadSubItem.Id = 2;
            this.loadSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.openFilesButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.openOtherButton)});
            this.loadSubItem.Name = global::StringTable.Get(17479);
            // 
            // openFilesButton
            // 
            this.openFilesButton.Caption = global::StringTable.Get(17481);
            this.openFilesButton.Id = 1;
            this.openFilesButton.ImageIndex = 6;
            this.openFilesButton.Name = global::StringTable.Get(19334);
            this.openFilesButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenFilesBtn_ItemClick);
            // 
            // openOtherButton
            // 
            this.openOtherButton.Caption = global::StringTable.Get(17458);
            this.openOtherButton.Id = 0;
            this.openOtherButton.ImageIndex = 5;
            this.openOtherButton.Name = global::StringTable.Get(18306);
            this.openOtherButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.StartLoadingFiles);
            // 
            // mainLookUpItem
            // 
            this.mainLookUpItem.Caption = global::StringTable.Get(16502);
            this.mainLookUpItem.Edit = this.mainLookUpRepository;
            this.mainLookUpItem.Id = 9;
            this.mainLookUpItem.Name = global::StringTable.Get(16485);
            this.mainLookUpItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.mainLookUpItem.Width = 205;
            this.mainLookUpItem.EditValueChanged += new System.EventHandler(this.fileList_SelectionChanged);
            // 
            // mainLookUpRepository
            // 
            this.mainLookUpRepository.AutoHeight = false;
            this.mainLookUpRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.mainLookUpRepository.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(global::StringTable.Get(16477), 60, global::StringTable.Get(16477)),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(global::StringTable.Get(16470), global::StringTable.Get(16449), 30, DevExpress.Utils.FormatType.DateTime, global::StringTable.Get(16455), true, DevExpress.Utils.HorzAlignment.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(global::StringTable.Get(17905), 60, global::StringTable.Get(16432)),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(global::StringTable.Get(16438), 50, global::StringTable.Get(16431))});
            this.mainLookUpRepository.DisplayMember = global::StringTable.Get(16421);
            this.mainLookUpRepository.Name = global::StringTable.Get(16408);
            this.mainLookUpRepository.PopupWidth = 480;
            this.mainLookUpRepository.ShowFooter = false;
            // 
            // filterLookUpItem
            // 
            this.filterLookUpItem.Caption = global::StringTable.Get(16403);
            this.filterLookUpItem.Edit = this.filterLookUpRepository;
            this.filterLookUpItem.Id = 18;
            this.filterLookUpItem.Name = global::StringTable.Get(16392);
            this.filterLookUpItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.filterLookUpItem.Width = 168;
            this.filterLookUpItem.EditValueChanged += new System.EventHandler(this.startWatch);
            // 
            // filterLookUpRepository
            // 
            this.filterLookUpRepository.AutoHeight = false;
            this.filterLookUpRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.filterLookUpRepository.Name = global::StringTable.Get(16389);
            // 
            // toggleSwitchItem
            // 
            this.toggleSwitchItem.Caption = global::StringTable.Get(16624);
            this.toggleSwitchItem.Id = 20;
            this.toggleSwitchItem.Name = global::StringTable.Get(16600);
            this.toggleSwitchItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.toggleV2_ItemClick);
            // 
            // commandButton
            // 
            this.commandButton.Caption = global::StringTable.Get(16599);
            this.commandButton.Id = 22;
            this.commandButton.Name = global::StringTable.Get(16577);
            this.commandButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.onGetAutoSymButtonClick);
            // 
            // progressEditItem
            // 
            this.progressEditItem.AutoFillWidth = true;
            this.progressEditItem.Caption = global::StringTable.Get(18288);
            this.progressEditItem.Edit = this.progressRepository;
            this.progressEditItem.EditValue = 12;
            this.progressEditItem.Id = 21;
            this.progressEditItem.Name = global::StringTable.Get(18287);
            this.progressEditItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.progressEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.progressEditItem.Width = 243;
            // 
            // progressRepository
            // 
            this.progressRepository.Maximum = 15;
            this.progressRepository.Name = global::StringTable.Get(18271);
            // 
            // statusBar
            // 
            this.statusBar.BarName = global::StringTable.Get(18254);
            this.statusBar.DockCol = 0;
            this.statusBar.DockRow = 0;
            this.statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.statusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.statusStaticItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.iconStaticItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.statusButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.marqueeEditItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.primaryModeButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.secondaryModeButton)});
            this.statusBar.OptionsBar.AllowQuickCustomization = false;
            this.statusBar.OptionsBar.AllowRename = true;
            this.statusBar.OptionsBar.DrawBorder = false;
            this.statusBar.OptionsBar.UseWholeRow = true;
            this.statusBar.Text = global::StringTable.Get(18254);
            // 
            // statusStaticItem
            // 
            this.statusStaticItem.Caption = global::StringTable.Get(18233);
            this.statusStaticItem.Id = 15;
            this.statusStaticItem.Name = global::StringTable.Get(18239);
            this.statusStaticItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // iconStaticItem
            // 
            this.iconStaticItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.iconStaticItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.iconStaticItem.Caption = global::StringTable.Get(18216);
            this.iconStaticItem.Glyph = ((System.Drawing.Image)(resources.GetObject(global::StringTable.Get(18194))));
            this.iconStaticItem.Id = 13;
            this.iconStaticItem.LargeGlyph = ((System.Drawing.Image)(resources.GetObject(global::StringTable.Get(18180))));
            this.iconStaticItem.Name = global::StringTable.Get(18413);
            this.iconStaticItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.iconStaticItem.TextAlignment = System.Drawing.StringAlignment.Near;
            this.iconStaticItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // statusButton
            // 
            this.statusButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.statusButton.Caption = global::StringTable.Get(17171);
            this.statusButton.Id = 11;
            this.statusButton.Name = global::StringTable.Get(17160);
            this.statusButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.statusButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCancelLoadingByButton);
            // 
            // marqueeEditItem
            // 
            this.marqueeEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.marqueeEditItem.Caption = global::StringTable.Get(17402);
            this.marqueeEditItem.Edit = this.marqueeRepository;
            this.marqueeEditItem.Id = 10;
            this.marqueeEditItem.Name = global::StringTable.Get(17399);
            this.marqueeEditItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.marqueeEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.marqueeEditItem.Width = 221;
            // 
            // marqueeRepository
            // 
            this.marqueeRepository.Name = global::StringTable.Get(17376);
            // 
            // primaryModeButton
            // 
            this.primaryModeButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.primaryModeButton.Caption = global::StringTable.Get(17372);
            this.primaryModeButton.Down = true;
            this.primaryModeButton.GroupIndex = 1;
            this.primaryModeButton.Id = 6;
            this.primaryModeButton.Name = global::StringTable.Get(17367);
            this.primaryModeButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DayRelatedFilterClick);
            // 
            // secondaryModeButton
            // 
            this.secondaryModeButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.secondaryModeButton.Caption = global::StringTable.Get(17349);
            this.secondaryModeButton.GroupIndex = 1;
            this.secondaryModeButton.Id = 4;
            this.secondaryModeButton.Name = global::StringTable.Get(17342);
            this.secondaryModeButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DayRelatedFilterClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1275, 33);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 702);
            this.barDockControlBottom.Size = new System.Drawing.Size(1275, 31);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 33);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 669);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1275, 33);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 669);
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = global::StringTable.Get(18078);
            this.openFileDialog.Multiselect = true;
            this.openFileDialog.RestoreDirectory = true;
            this.openFileDialog.Title = global::StringTable.Get(18066);
            // 
            // pieChartControl
            // 
            this.pieChartControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pieChartControl.Location = new System.Drawing.Point(0, 0);
            this.pieChartControl.Name = global::StringTable.Get(18051);
            this.pieChartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
            this.pieChartControl.SeriesTemplate.View = pieSeriesView;
            this.pieChartControl.Size = new System.Drawing.Size(296, 178);
            this.pieChartControl.TabIndex = 3;
            // 
            // chartControl
            // 
            this.chartControl.CacheToMemory = true;
            this.chartControl.CrosshairEnabled = DevExpress.Utils.DefaultBoolean.False;
            this.chartControl.CrosshairOptions.HighlightPoints = false;
            this.chartControl.CrosshairOptions.ShowCrosshairLabels = false;
            this.chartControl.CrosshairOptions.ShowGroupHeaders = false;
            this.chartControl.CrosshairOptions.ShowOnlyInFocusedPane = false;
            this.chartControl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.chartControl.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            this.chartControl.Location = new System.Drawing.Point(0, 0);
            this.chartControl.Name = global::StringTable.Get(18298);
            this.chartControl.RefreshDataOnRepaint = false;
            this.chartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
            this.chartControl.Size = new System.Drawing.Size(571, 178);
            this.chartControl.TabIndex = 10;
            this.chartControl.ToolTipController = this.toolTipController;
            this.chartControl.ToolTipOptions.ShowForPoints = false;
            this.chartControl.ObjectHotTracked += new DevExpress.XtraCharts.HotTrackEventHandler(this.ganttChart_HotTrack);
            this.chartControl.CustomDrawAxisLabel += new DevExpress.XtraCharts.CustomDrawAxisLabelEventHandler(this.axisY_CustomDrawAxisLabel);
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainSplitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.mainSplitContainer.Horizontal = false;
            this.mainSplitContainer.Location = new System.Drawing.Point(0, 33);
            this.mainSplitContainer.Name = global::StringTable.Get(17032);
            this.mainSplitContainer.Panel1.Controls.Add(this.gridControl);
            this.mainSplitContainer.Panel1.Text = global::StringTable.Get(17265);
            this.mainSplitContainer.Panel2.Controls.Add(this.detailSplitContainer);
            this.mainSplitContainer.Panel2.Text = global::StringTable.Get(17270);
            this.mainSplitContainer.Size = new System.Drawing.Size(1275, 669);
            this.mainSplitContainer.SplitterPosition = 178;
            this.mainSplitContainer.TabIndex = 20;
            this.mainSplitContainer.Text = global::StringTable.Get(17032);
            // 
            // detailSplitContainer
            // 
            this.detailSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.detailSplitContainer.Name = global::StringTable.Get(17263);
            this.detailSplitContainer.Panel1.Controls.Add(this.pieChartControl);
            this.detailSplitContainer.Panel1.Text = global::StringTable.Get(17265);
            this.detailSplitContainer.Panel2.Controls.Add(this.layoutControl);
            this.detailSplitContainer.Panel2.Text = global::StringTable.Get(17270);
            this.detailSplitContainer.Size = new System.Drawing.Size(1275, 178);
            this.detailSplitContainer.SplitterPosition = 296;
            this.detailSplitContainer.TabIndex = 0;
            this.detailSplitContainer.Text = global::StringTable.Get(17263);
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.infoTextEdit1);
            this.layoutControl.Controls.Add(this.detailGridControl);
            this.layoutControl.Controls.Add(this.infoTextEdit4);
            this.layoutControl.Controls.Add(this.infoTextEdit2);
            this.layoutControl.Controls.Add(this.infoTextEdit3);
            this.layoutControl.Controls.Add(this.infoTextEdit5);
            this.layoutControl.Controls.Add(this.chartControl);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = global::StringTable.Get(17443);
            this.layoutControl.Root = this.layoutRootGroup;
            this.layoutControl.Size = new System.Drawing.Size(974, 178);
            this.layoutControl.TabIndex = 3;
            this.layoutControl.Text = global::StringTable.Get(17443);
            // 
            // infoTextEdit1
            // 
            this.infoTextEdit1.Location = new System.Drawing.Point(665, 31);
            this.infoTextEdit1.MenuManager = this.barManager;
            this.infoTextEdit1.Name = global::StringTable.Get(17424);
            this.infoTextEdit1.Properties.ReadOnly = true;
            this.infoTextEdit1.Size = new System.Drawing.Size(300, 20);
            this.infoTextEdit1.StyleController = this.layoutControl;
            this.infoTextEdit1.TabIndex = 16;
            // 
            // detailGridControl
            // 
            this.detailGridControl.Location = new System.Drawing.Point(580, 31);
            this.detailGridControl.MainView = this.detailGridView;
            this.detailGridControl.MenuManager = this.barManager;
            this.detailGridControl.Name = global::StringTable.Get(17422);
            this.detailGridControl.Size = new System.Drawing.Size(385, 138);
            this.detailGridControl.TabIndex = 15;
            this.detailGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.detailGridView});
            // 
            // detailGridView
            // 
            this.detailGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.detailColumn1,
            this.detailColumn2,
            this.detailColumn3,
            this.detailColumn4});
            this.detailGridView.GridControl = this.detailGridControl;
            this.detailGridView.Name = global::StringTable.Get(17659);
            this.detailGridView.OptionsBehavior.Editable = false;
            this.detailGridView.OptionsBehavior.ReadOnly = true;
            this.detailGridView.OptionsView.ShowGroupPanel = false;
            this.detailGridView.OptionsView.ShowIndicator = false;
            // 
            // detailColumn1
            // 
            this.detailColumn1.Caption = global::StringTable.Get(17650);
            this.detailColumn1.DisplayFormat.FormatString = global::StringTable.Get(17644);
            this.detailColumn1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.detailColumn1.FieldName = global::StringTable.Get(17631);
            this.detailColumn1.Name = global::StringTable.Get(17616);
            this.detailColumn1.Visible = true;
            this.detailColumn1.VisibleIndex = 0;
            // 
            // detailColumn2
            // 
            this.detailColumn2.Caption = global::StringTable.Get(18029);
            this.detailColumn2.FieldName = global::StringTable.Get(18029);
            this.detailColumn2.Name = global::StringTable.Get(18019);
            this.detailColumn2.Visible = true;
            this.detailColumn2.VisibleIndex = 1;
            // 
            // detailColumn3
            // 
            this.detailColumn3.Caption = global::StringTable.Get(18001);
            this.detailColumn3.FieldName = global::StringTable.Get(18001);
            this.detailColumn3.Name = global::StringTable.Get(17992);
            this.detailColumn3.Visible = true;
            this.detailColumn3.VisibleIndex = 2;
            // 
            // detailColumn4
            // 
            this.detailColumn4.AppearanceHeader.Options.UseTextOptions = true;
            this.detailColumn4.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.detailColumn4.Caption = global::StringTable.Get(17979);
            this.detailColumn4.FieldName = global::StringTable.Get(17974);
            this.detailColumn4.Name = global::StringTable.Get(17953);
            this.detailColumn4.OptionsColumn.FixedWidth = true;
            this.detailColumn4.Visible = true;
            this.detailColumn4.VisibleIndex = 3;
            // 
            // infoTextEdit4
            // 
            this.infoTextEdit4.Location = new System.Drawing.Point(665, 103);
            this.infoTextEdit4.MenuManager = this.barManager;
            this.infoTextEdit4.Name = global::StringTable.Get(17936);
            this.infoTextEdit4.Properties.ReadOnly = true;
            this.infoTextEdit4.Size = new System.Drawing.Size(300, 20);
            this.infoTextEdit4.StyleController = this.layoutControl;
            this.infoTextEdit4.TabIndex = 14;
            // 
            // infoTextEdit2
            // 
            this.infoTextEdit2.Location = new System.Drawing.Point(665, 55);
            this.infoTextEdit2.MenuManager = this.barManager;
            this.infoTextEdit2.Name = global::StringTable.Get(17920);
            this.infoTextEdit2.Properties.ReadOnly = true;
            this.infoTextEdit2.Size = new System.Drawing.Size(300, 20);
            this.infoTextEdit2.StyleController = this.layoutControl;
            this.infoTextEdit2.TabIndex = 13;
            // 
            // infoTextEdit3
            // 
            this.infoTextEdit3.Location = new System.Drawing.Point(665, 79);
            this.infoTextEdit3.MenuManager = this.barManager;
            this.infoTextEdit3.Name = global::StringTable.Get(18174);
            this.infoTextEdit3.Properties.ReadOnly = true;
            this.infoTextEdit3.Size = new System.Drawing.Size(300, 20);
            this.infoTextEdit3.StyleController = this.layoutControl;
            this.infoTextEdit3.TabIndex = 12;
            // 
            // infoTextEdit5
            // 
            this.infoTextEdit5.Location = new System.Drawing.Point(665, 127);
            this.infoTextEdit5.MenuManager = this.barManager;
            this.infoTextEdit5.Name = global::StringTable.Get(17832);
            this.infoTextEdit5.Properties.ReadOnly = true;
            this.infoTextEdit5.Size = new System.Drawing.Size(300, 20);
            this.infoTextEdit5.StyleController = this.layoutControl;
            this.infoTextEdit5.TabIndex = 11;
            // 
            // layoutRootGroup
            // 
            this.layoutRootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutRootGroup.GroupBordersVisible = false;
            this.layoutRootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.chartLayoutItem,
            this.tabbedGroup});
            this.layoutRootGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutRootGroup.Name = global::StringTable.Get(17816);
            this.layoutRootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutRootGroup.Size = new System.Drawing.Size(974, 178);
            this.layoutRootGroup.TextVisible = false;
            // 
            // chartLayoutItem
            // 
            this.chartLayoutItem.Control = this.chartControl;
            this.chartLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.chartLayoutItem.Name = global::StringTable.Get(17804);
            this.chartLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.chartLayoutItem.Size = new System.Drawing.Size(571, 178);
            this.chartLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.chartLayoutItem.TextVisible = false;
            // 
            // tabbedGroup
            // 
            this.tabbedGroup.Location = new System.Drawing.Point(571, 0);
            this.tabbedGroup.Name = global::StringTable.Get(18033);
            this.tabbedGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.tabbedGroup.SelectedTabPage = this.infoTabGroup;
            this.tabbedGroup.SelectedTabPageIndex = 0;
            this.tabbedGroup.Size = new System.Drawing.Size(403, 178);
            this.tabbedGroup.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.infoTabGroup,
            this.listTabGroup});
            // 
            // infoTabGroup
            // 
            this.infoTabGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.infoLayoutItem5,
            this.infoLayoutItem2,
            this.infoLayoutItem4,
            this.infoLayoutItem3,
            this.infoLayoutItem1});
            this.infoTabGroup.Location = new System.Drawing.Point(0, 0);
            this.infoTabGroup.Name = global::StringTable.Get(16969);
            this.infoTabGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.infoTabGroup.Size = new System.Drawing.Size(389, 142);
            this.infoTabGroup.Text = global::StringTable.Get(16957);
            // 
            // infoLayoutItem5
            // 
            this.infoLayoutItem5.Control = this.infoTextEdit5;
            this.infoLayoutItem5.Location = new System.Drawing.Point(0, 96);
            this.infoLayoutItem5.Name = global::StringTable.Get(16940);
            this.infoLayoutItem5.Size = new System.Drawing.Size(389, 46);
            this.infoLayoutItem5.Text = global::StringTable.Get(16913);
            this.infoLayoutItem5.TextSize = new System.Drawing.Size(82, 13);
            // 
            // infoLayoutItem2
            // 
            this.infoLayoutItem2.Control = this.infoTextEdit2;
            this.infoLayoutItem2.Location = new System.Drawing.Point(0, 24);
            this.infoLayoutItem2.Name = global::StringTable.Get(16907);
            this.infoLayoutItem2.Size = new System.Drawing.Size(389, 24);
            this.infoLayoutItem2.Text = global::StringTable.Get(16554);
            this.infoLayoutItem2.TextSize = new System.Drawing.Size(82, 13);
            // 
            // infoLayoutItem4
            // 
            this.infoLayoutItem4.Control = this.infoTextEdit4;
            this.infoLayoutItem4.Location = new System.Drawing.Point(0, 72);
            this.infoLayoutItem4.Name = global::StringTable.Get(17148);
            this.infoLayoutItem4.Size = new System.Drawing.Size(389, 24);
            this.infoLayoutItem4.Text = global::StringTable.Get(17121);
            this.infoLayoutItem4.TextSize = new System.Drawing.Size(82, 13);
            // 
            // infoLayoutItem3
            // 
            this.infoLayoutItem3.Control = this.infoTextEdit3;
            this.infoLayoutItem3.Location = new System.Drawing.Point(0, 48);
            this.infoLayoutItem3.Name = global::StringTable.Get(17105);
            this.infoLayoutItem3.Size = new System.Drawing.Size(389, 24);
            this.infoLayoutItem3.Text = global::StringTable.Get(17090);
            this.infoLayoutItem3.TextSize = new System.Drawing.Size(82, 13);
            // 
            // infoLayoutItem1
            // 
            this.infoLayoutItem1.Control = this.infoTextEdit1;
            this.infoLayoutItem1.Location = new System.Drawing.Point(0, 0);
            this.infoLayoutItem1.Name = global::StringTable.Get(17075);
            this.infoLayoutItem1.Size = new System.Drawing.Size(389, 24);
            this.infoLayoutItem1.Text = global::StringTable.Get(17060);
            this.infoLayoutItem1.TextSize = new System.Drawing.Size(82, 13);
            // 
            // listTabGroup
            // 
            this.listTabGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.listLayoutItem});
            this.listTabGroup.Location = new System.Drawing.Point(0, 0);
            this.listTabGroup.Name = global::StringTable.Get(18148);
            this.listTabGroup.Size = new System.Drawing.Size(389, 142);
            this.listTabGroup.Text = global::StringTable.Get(18120);
            // 
            // listLayoutItem
            // 
            this.listLayoutItem.Control = this.detailGridControl;
            this.listLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.listLayoutItem.Name = global::StringTable.Get(18113);
            this.listLayoutItem.Size = new System.Drawing.Size(389, 142);
            this.listLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.listLayoutItem.TextVisible = false;
            // 
            // MainPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainSplitContainer);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = global::StringTable.Get(18098);
            this.Size = new System.Drawing.Size(1275, 733);
            this.Text = global::StringTable.Get(18092);
            this.Load += new System.EventHandler(this.MainPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.childView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.childStateComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.childStateComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.childStateComboBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLookUpRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filterLookUpRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pieSeriesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pieChartControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
            this.mainSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.detailSplitContainer)).EndInit();
            this.detailSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.infoTextEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoTextEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoTextEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoTextEdit3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoTextEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutRootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoTabGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLayoutItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLayoutItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLayoutItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLayoutItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoLayoutItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listTabGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listLayoutItem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Container that barManager, imageCollection and toolTipController register with at
        /// construction.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Template view for each master row's child level; it shares gridControl and
        /// imageCollection with mainView.
        /// </summary>
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView childView;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand childBand;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn childColumn1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn childColumn2;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand childTotalsBand;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn childColumn3;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn childTotalColumn1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn childTotalColumn2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn childTotalColumn3;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn childTotalColumn4;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand childStateBand;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn childStateColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox childStateComboBox1;
        /// <summary>
        /// Images are inserted at fixed slots 0 to 10. Column ImageIndex values (7, 8, 9, 10),
        /// toolbar glyph indexes (5, 6) and image combo items all point into these slots, so
        /// reordering the slots changes every picture.
        /// </summary>
        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn childStateColumn2;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox childStateComboBox2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn childStateColumn3;
        /// <summary>
        /// Maps true to image 1 and false to image 0, so that boolean column shows an icon instead
        /// of text.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox childStateComboBox3;
        private DevExpress.XtraGrid.GridControl gridControl;
        /// <summary>
        /// Top-level view: not editable, with an auto-filter row and footer sums. mainColumn1 and
        /// mainColumn3 bind the same field and differ only in display format.
        /// </summary>
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView mainView;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand mainBand;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn mainColumn1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn mainColumn2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn mainColumn3;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn mainColumn4;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn mainColumn5;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand mainTotalsBand;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn mainTotalColumn1;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn mainTotalColumn2;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn mainTotalColumn3;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn mainTotalColumn4;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn mainTotalColumn5;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar mainBar;
        private DevExpress.XtraBars.BarSubItem loadSubItem;
        private DevExpress.XtraBars.BarButtonItem openFilesButton;
        private DevExpress.XtraBars.BarButtonItem openOtherButton;
        private DevExpress.XtraBars.BarEditItem mainLookUpItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit mainLookUpRepository;
        private DevExpress.XtraBars.BarEditItem filterLookUpItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit filterLookUpRepository;
        private DevExpress.XtraBars.BarToggleSwitchItem toggleSwitchItem;
        private DevExpress.XtraBars.BarButtonItem commandButton;
        private DevExpress.XtraBars.BarEditItem progressEditItem;
        /// <summary>
        /// Maximum is 15 and the item's initial value is 12, but the item is hidden until code
        /// changes its Visibility.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar progressRepository;
        private DevExpress.XtraBars.Bar statusBar;
        private DevExpress.XtraBars.BarStaticItem statusStaticItem;
        private DevExpress.XtraBars.BarStaticItem iconStaticItem;
        private DevExpress.XtraBars.BarButtonItem statusButton;
        private DevExpress.XtraBars.BarEditItem marqueeEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemMarqueeProgressBar marqueeRepository;
        /// <summary>
        /// Check-style buttons in GroupIndex 1, so at most one of the two is down; this one starts
        /// down, and both raise the same click handler.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem primaryModeButton;
        private DevExpress.XtraBars.BarButtonItem secondaryModeButton;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private DevExpress.XtraCharts.ChartControl pieChartControl;
        /// <summary>
        /// Hot-tracking and axis-label drawing are handled in code; the built-in crosshair and
        /// point tooltips are switched off, and tooltips go through toolTipController.
        /// </summary>
        private DevExpress.XtraCharts.ChartControl chartControl;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraEditors.SplitContainerControl mainSplitContainer;
        private DevExpress.XtraEditors.SplitContainerControl detailSplitContainer;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraEditors.TextEdit infoTextEdit1;
        /// <summary>
        /// The same grid sits in listLayoutItem on the second tab, while infoTextEdit1 to
        /// infoTextEdit5 sit on the first.
        /// </summary>
        private DevExpress.XtraGrid.GridControl detailGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView detailGridView;
        private DevExpress.XtraGrid.Columns.GridColumn detailColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn detailColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn detailColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn detailColumn4;
        private DevExpress.XtraEditors.TextEdit infoTextEdit4;
        private DevExpress.XtraEditors.TextEdit infoTextEdit2;
        private DevExpress.XtraEditors.TextEdit infoTextEdit3;
        private DevExpress.XtraEditors.TextEdit infoTextEdit5;
        private DevExpress.XtraLayout.LayoutControlGroup layoutRootGroup;
        private DevExpress.XtraLayout.LayoutControlItem chartLayoutItem;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedGroup;
        private DevExpress.XtraLayout.LayoutControlGroup infoTabGroup;
        private DevExpress.XtraLayout.LayoutControlItem infoLayoutItem5;
        private DevExpress.XtraLayout.LayoutControlItem infoLayoutItem2;
        private DevExpress.XtraLayout.LayoutControlItem infoLayoutItem4;
        private DevExpress.XtraLayout.LayoutControlItem infoLayoutItem3;
        private DevExpress.XtraLayout.LayoutControlItem infoLayoutItem1;
        private DevExpress.XtraLayout.LayoutControlGroup listTabGroup;
        private DevExpress.XtraLayout.LayoutControlItem listLayoutItem;
    }
}
