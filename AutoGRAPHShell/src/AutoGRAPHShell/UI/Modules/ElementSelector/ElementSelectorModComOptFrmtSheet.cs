/*
 * Lets the user edit, per data source, a RAW-file format, a database format and a Show flag in a
 * grid. OnGetControlSettings turns the ModDevComSettings.sourcesParams dictionary into a
 * SourceParamsSource array and binds it to gcSource. OnSetControlSettings reads that same array
 * back and assigns each row's values to the entry found by the row's Name. Get must therefore run
 * before Set, because Set casts the grid's DataSource to that array. OnLoad fills the two in-cell
 * combo editors used by the format columns.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.ElementSelector;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public class ElementSelectorModComOptFrmtSheet : ModuleControl
    {
        public ElementSelectorModComOptFrmtSheet() { InitializeComponent(); }


        /// <summary>
        /// Choices for the RAW-file format column's editor; OnLoad adds them to
        /// repositoryItemComboBox1.
        /// </summary>
        private static readonly string[] _filesFormatItems = { "Министерство РФ по атомной энергии", "Ростехнадзор", "Единая АСКРО", "ObreRa", "S5xx" };
        /// <summary>
        /// Choices for the database format column's editor; OnLoad adds them to
        /// repositoryItemComboBox2.
        /// </summary>
        private static readonly string[] _periodFormatItems = { "Ежедневно суточные", "Ежедневно суточные с максимумами по модификациям дозиметров", "Ежедневно средние", "Ежедневно одноминутные", "Ежемесячно" };


        private void OnLoad(object sender, EventArgs e)
        {
            this.repositoryItemComboBox1.Items.AddRange(_filesFormatItems);
            // DropDownRows equals the item count, so with 5 items the list opens 5 rows tall and
            // shows every choice without scrolling.
            this.repositoryItemComboBox1.DropDownRows = _filesFormatItems.Length;
            this.repositoryItemComboBox2.DropDownRows = _periodFormatItems.Length;
            this.repositoryItemComboBox2.Items.AddRange(_periodFormatItems);
        }

        private void OnSetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // Settings objects of any other type are ignored, leaving the grid untouched.
            if (!(e.SettingsObject is ModDevComSettings settings))
                return;

            SourceParamsSource[] sources = (SourceParamsSource[])this.gcSource.DataSource;

            for (int i = 0; i < sources.Length; i++)
            {
                SourceParamsSource paramsSource = sources[i];
                    // The lookup uses the row's Name, which is the dictionary key the row was
                    // built from in OnGetControlSettings.
                    SourceParams sourceParams = settings.sourcesParams[paramsSource.Name];
                    sourceParams.formatInFilesMode = paramsSource.FormatInFilesMode;
                    sourceParams.formatInPeriodMode = paramsSource.FormatInPeriodMode;
                    sourceParams.show = paramsSource.Show;
            }
        }

        private void OnGetControlSettings(object sender, ControlSettingsEventArgs e)
        {

            if (!(e.SettingsObject is ModDevComSettings settings))
                return;

            // The array size equals the dictionary count, and rows are filled in the dictionary's
            // enumeration order, so the grid shows sources in that order.
            SourceParamsSource[] sources = new SourceParamsSource[settings.sourcesParams.Count];

            int index = 0;
            foreach (KeyValuePair<string, SourceParams> sourceParamsPair in settings.sourcesParams)
                sources[index++] = new SourceParamsSource(sourceParamsPair.Key, sourceParamsPair.Value.formatInFilesMode, sourceParamsPair.Value.formatInPeriodMode, sourceParamsPair.Value.show);

            this.gcSource.DataSource = sources;
        }

        protected override void Dispose(bool disposing)
        {
            // The null-conditional skips disposal when components was never assigned.
            if (disposing)
                components?.Dispose();

            base.Dispose(disposing);
        }

        #region Visual Parts

        /// <summary>
        /// Grid columns bind by FieldName to the SourceParamsSource properties Name,
        /// FormatInFilesMode, FormatInPeriodMode and Show. Only the Name column is read-only. The
        /// two format columns use the repository combo boxes as their cell editors.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpLayout = new System.Windows.Forms.TableLayoutPanel();
            this.gcSource = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcSourceAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcSourceFilesFormat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcSourcePeriodFormat = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcSourceShow = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lFilesFormat = new DevExpress.XtraEditors.LabelControl();
            this.lPeriodFormat = new DevExpress.XtraEditors.LabelControl();
            this.rcbPeriod = new DevExpress.XtraEditors.ComboBoxEdit();
            this.rcbSource = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lbStorageSettingsOmitted = new DevExpress.XtraEditors.LabelControl();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();

            this.tlpLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcbPeriod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcbSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpLayout
            // 
            this.tlpLayout.BackColor = System.Drawing.Color.Transparent;
            this.tlpLayout.ColumnCount = 2;
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tlpLayout.Controls.Add(this.lbStorageSettingsOmitted, 0, 3);
            this.tlpLayout.Controls.Add(this.rcbPeriod, 1, 2);
            this.tlpLayout.Controls.Add(this.lPeriodFormat, 0, 2);
            this.tlpLayout.Controls.Add(this.rcbSource, 1, 1);
            this.tlpLayout.Controls.Add(this.lFilesFormat, 0, 1);
            this.tlpLayout.Controls.Add(this.gcSource, 0, 0);
            this.tlpLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpLayout.Location = new System.Drawing.Point(0, 0);
            this.tlpLayout.Name = "tlpLayout";
            this.tlpLayout.RowCount = 4;
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayout.Size = new System.Drawing.Size(360, 231);
            this.tlpLayout.TabIndex = 0;
            // 
            // gcSource
            // 
            this.tlpLayout.SetColumnSpan(this.gcSource, 2);
            this.gcSource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcSource.Location = new System.Drawing.Point(0, 0);
            this.gcSource.MainView = this.gridView1;
            this.gcSource.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.gcSource.Name = "gcSource";
            this.gcSource.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox2,
            this.repositoryItemComboBox1});
            this.gcSource.Size = new System.Drawing.Size(360, 132);
            this.gcSource.TabIndex = 0;
            this.gcSource.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcSourceAddress,
            this.gcSourceFilesFormat,
            this.gcSourcePeriodFormat,
            this.gcSourceShow});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView1.GridControl = this.gcSource;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridView1.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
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
            this.gridView1.OptionsNavigation.UseTabKey = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // gcSourceAddress
            // 
            this.gcSourceAddress.AppearanceHeader.Options.UseTextOptions = true;
            this.gcSourceAddress.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcSourceAddress.Caption = "Источник";
            this.gcSourceAddress.FieldName = "Name";
            this.gcSourceAddress.Name = "gcSourceAddress";
            this.gcSourceAddress.OptionsColumn.AllowEdit = false;
            this.gcSourceAddress.OptionsColumn.AllowSize = false;
            this.gcSourceAddress.OptionsColumn.FixedWidth = true;
            this.gcSourceAddress.Visible = true;
            this.gcSourceAddress.VisibleIndex = 0;
            this.gcSourceAddress.Width = 100;
            // 
            // gcSourceFilesFormat
            // 
            this.gcSourceFilesFormat.AppearanceHeader.Options.UseTextOptions = true;
            this.gcSourceFilesFormat.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcSourceFilesFormat.Caption = "Формат данных в RAW-файлах";
            this.gcSourceFilesFormat.ColumnEdit = this.repositoryItemComboBox1;
            this.gcSourceFilesFormat.FieldName = "FormatInFilesMode";
            this.gcSourceFilesFormat.Name = "gcSourceFilesFormat";
            this.gcSourceFilesFormat.OptionsColumn.AllowSize = false;
            this.gcSourceFilesFormat.Visible = true;
            this.gcSourceFilesFormat.VisibleIndex = 1;
            this.gcSourceFilesFormat.Width = 79;
            // 
            // gcSourcePeriodFormat
            // 
            this.gcSourcePeriodFormat.AppearanceHeader.Options.UseTextOptions = true;
            this.gcSourcePeriodFormat.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcSourcePeriodFormat.Caption = "Формат данных базы данных";
            this.gcSourcePeriodFormat.ColumnEdit = this.repositoryItemComboBox2;
            this.gcSourcePeriodFormat.FieldName = "FormatInPeriodMode";
            this.gcSourcePeriodFormat.Name = "gcSourcePeriodFormat";
            this.gcSourcePeriodFormat.OptionsColumn.AllowSize = false;
            this.gcSourcePeriodFormat.Visible = true;
            this.gcSourcePeriodFormat.VisibleIndex = 2;
            this.gcSourcePeriodFormat.Width = 79;
            // 
            // gcSourceShow
            // 
            this.gcSourceShow.AppearanceHeader.Options.UseTextOptions = true;
            this.gcSourceShow.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcSourceShow.Caption = "Show";
            this.gcSourceShow.FieldName = "Show";
            this.gcSourceShow.Name = "gcSourceShow";
            this.gcSourceShow.OptionsColumn.AllowSize = false;
            this.gcSourceShow.OptionsColumn.FixedWidth = true;
            this.gcSourceShow.Visible = true;
            this.gcSourceShow.VisibleIndex = 3;
            this.gcSourceShow.Width = 100;
            // 
            // lFilesFormat
            // 
            this.lFilesFormat.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lFilesFormat.Dock = System.Windows.Forms.DockStyle.Top;
            this.lFilesFormat.Location = new System.Drawing.Point(0, 140);
            this.lFilesFormat.Margin = new System.Windows.Forms.Padding(0);
            this.lFilesFormat.Name = "lFilesFormat";
            this.lFilesFormat.Size = new System.Drawing.Size(260, 20);
            this.lFilesFormat.TabIndex = 1;
            this.lFilesFormat.Text = "Формат данных в RAW-файлах:";
            // 
            // lPeriodFormat
            // 
            this.lPeriodFormat.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lPeriodFormat.Dock = System.Windows.Forms.DockStyle.Top;
            this.lPeriodFormat.Location = new System.Drawing.Point(0, 164);
            this.lPeriodFormat.Margin = new System.Windows.Forms.Padding(0);
            this.lPeriodFormat.Name = "lPeriodFormat";
            this.lPeriodFormat.Size = new System.Drawing.Size(260, 20);
            this.lPeriodFormat.TabIndex = 3;
            this.lPeriodFormat.Text = "Формат данных в файлах GRS (окно \"Анализ данных\"):";
            // 
            // rcbPeriod
            // 
            this.rcbPeriod.DataBindings.Add(new System.Windows.Forms.Binding("DropDownRows", this.bs, "FormatInPeriodModeItemsCount", true));
            this.rcbPeriod.Dock = System.Windows.Forms.DockStyle.Top;
            this.rcbPeriod.Location = new System.Drawing.Point(260, 164);
            this.rcbPeriod.Margin = new System.Windows.Forms.Padding(0);
            this.rcbPeriod.Name = "rcbPeriod";
            this.rcbPeriod.Properties.AutoComplete = false;
            this.rcbPeriod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rcbPeriod.Properties.Items.AddRange(new object[] {
            "Ежедневно суточные"});
            this.rcbPeriod.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.rcbPeriod.Size = new System.Drawing.Size(100, 20);
            this.rcbPeriod.TabIndex = 4;
            // 
            // rcbSource
            // 
            this.rcbSource.DataBindings.Add(new System.Windows.Forms.Binding("DropDownRows", this.bs, "FormatInFilesModeItemsCount", true));
            this.rcbSource.Dock = System.Windows.Forms.DockStyle.Top;
            this.rcbSource.Location = new System.Drawing.Point(260, 140);
            this.rcbSource.Margin = new System.Windows.Forms.Padding(0);
            this.rcbSource.Name = "rcbSource";
            this.rcbSource.Properties.AutoComplete = false;
            this.rcbSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rcbSource.Properties.Items.AddRange(new object[] {
            "Ежедневно суточные",
            "Ежедневно суточные с максимумами по модификациям дозиметров",
            "Ежедневно средние",
            "Ежедневно одноминутные",
            "Ежемесячно",
            "Ежегодно",
            "Ежемесячно max 1 мин "});
            this.rcbSource.Properties.PopupFormMinSize = new System.Drawing.Size(20, 0);
            this.rcbSource.Size = new System.Drawing.Size(100, 20);
            this.rcbSource.TabIndex = 2;
            // 
            // lbStorageSettingsOmitted
            // 
            this.lbStorageSettingsOmitted.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.tlpLayout.SetColumnSpan(this.lbStorageSettingsOmitted, 2);
            this.lbStorageSettingsOmitted.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbStorageSettingsOmitted.Location = new System.Drawing.Point(0, 188);
            this.lbStorageSettingsOmitted.Margin = new System.Windows.Forms.Padding(0);
            this.lbStorageSettingsOmitted.Name = "lbStorageSettingsOmitted";
            this.lbStorageSettingsOmitted.Size = new System.Drawing.Size(360, 20);
            this.lbStorageSettingsOmitted.TabIndex = 5;
            this.lbStorageSettingsOmitted.Text = "Параметры записей встроенного накопителя :";
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // repositoryItemComboBox2
            // 
            this.repositoryItemComboBox2.AutoHeight = false;
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            // 
            // DeviceModulesCommonOptionsControlConnectSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tlpLayout);
            this.Name = "DeviceModulesCommonOptionsControlConnectSheet";
            this.Size = new System.Drawing.Size(360, 231);
            this.Text = "Прием раw-файлов";
            this.SetControlSettings += this.OnSetControlSettings;
            this.GetControlSettings += this.OnGetControlSettings;
            this.tlpLayout.ResumeLayout(false);
            this.tlpLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcbPeriod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcbSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            this.Load += this.OnLoad;
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlpLayout;
        private DevExpress.XtraGrid.GridControl gcSource;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gcSourceAddress;
        private DevExpress.XtraGrid.Columns.GridColumn gcSourceFilesFormat;
        private DevExpress.XtraGrid.Columns.GridColumn gcSourcePeriodFormat;
        private DevExpress.XtraGrid.Columns.GridColumn gcSourceShow;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.LabelControl lFilesFormat;
        private DevExpress.XtraEditors.LabelControl lPeriodFormat;
        private DevExpress.XtraEditors.ComboBoxEdit rcbSource;
        private DevExpress.XtraEditors.ComboBoxEdit rcbPeriod;
        private DevExpress.XtraEditors.LabelControl lbStorageSettingsOmitted;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;

        #endregion Visual Parts

    }
}
