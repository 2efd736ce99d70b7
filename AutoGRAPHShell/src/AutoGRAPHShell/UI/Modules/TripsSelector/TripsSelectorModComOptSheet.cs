/*
 * Builds an options sheet where the user picks a color for each of three trip-selector series in a
 * grouped grid, with a text box, a lookup and a checkbox bound to the bs data source below it.
 * Colors move between the grid rows and the settings by position. One handler writes the row
 * colors into settings.colors, and the other loads them back in the same order. Both handlers do
 * nothing unless the settings object is a ModComSettings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.Modules.TripsSelector
{
    public partial class TripsSelectorModComOptSheet : ModuleControl, IWebLookups
    {
        private IContainer components;
        private GridControl gridControl;
        private GridView gridView;
        private GridColumn colGroup;
        private GridColumn colName;
        private GridColumn colColor;
        private RepositoryItemColorEdit repositoryItemColorEdit;
        private TableLayoutPanel tableLayoutPanel;
        private TextEdit textEdit;
        private LabelControl labelControl;
        private CheckEdit checkEdit;
        private LookUpEdit lookUpEdit;

        /// <summary>
        /// Row order is the index into settings.colors for both handlers, so reordering these items
        /// changes which stored color each row gets.
        /// </summary>
        [Translatable]
        public ColorItem[] colorItems = {
            new ColorItem("Левый", "Левый газ", AutoGRAPHShell.Modules.TripsSelector.ModComSettings.ColorType.LeftGas),
            new ColorItem("Левый", "Правый газ", AutoGRAPHShell.Modules.TripsSelector.ModComSettings.ColorType.RightGas),
            new ColorItem("Правый", "Давление в цилиндре", AutoGRAPHShell.Modules.TripsSelector.ModComSettings.ColorType.Pressure)
        };

        [Translatable]
        public LookUpEditItem[] colorPrmTypeLookUpEditItems = {
            new LookUpEditItem(AddValueType.None, "не поддерживается"),
            new LookUpEditItem(AddValueType.Pressurized, "помощь"),
            new LookUpEditItem(AddValueType.Guide, "только с расчётом за заезд")
        };
        
        public TripsSelectorModComOptSheet()
        {
            InitializeComponent();
        }
        
        private void ModView_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // Any other settings type is ignored and left unchanged.
            if (!(e.SettingsObject is AutoGRAPHShell.Modules.TripsSelector.ModComSettings settings))
                return;

            // settings.colors must have at least as many entries as colorItems or indexing throws;
            // three items write indexes 0, 1 and 2.
            var j = 0;
            foreach (var colorItem in colorItems)
            {
                settings.colors[j++] = colorItem.Color;
            }
        }

        private void ModView_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (!(e.SettingsObject is AutoGRAPHShell.Modules.TripsSelector.ModComSettings settings))
                return;

            var j = 0;
            foreach (var colorItem in colorItems)
            {
                // Uses the same index order as the set handler, so a round trip keeps each color
                // on its row.
                colorItem.Color = settings.colors[j++];
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Grid rows are grouped by colGroup in ascending order with all groups expanded, and only
        /// colColor is editable, through a color editor that stores colors as integers. Below the
        /// grid, the first table row holds the label, text box and lookup, and the second holds the
        /// checkbox spanning all three columns. The settings and load handlers are attached last.
        /// </summary>
        private void InitializeComponent()
        {
            gridControl = new GridControl();
            gridView = new GridView();
            colGroup = new GridColumn();
            colName = new GridColumn();
            colColor = new GridColumn();
            repositoryItemColorEdit = new RepositoryItemColorEdit();
            tableLayoutPanel = new TableLayoutPanel();
            checkEdit = new CheckEdit();
            textEdit = new TextEdit();
            labelControl = new LabelControl();
            lookUpEdit = new LookUpEdit();
            ((ISupportInitialize)bs).BeginInit();
            ((ISupportInitialize)gridControl).BeginInit();
            ((ISupportInitialize)gridView).BeginInit();
            ((ISupportInitialize)repositoryItemColorEdit).BeginInit();
            tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)checkEdit.Properties).BeginInit();
            ((ISupportInitialize)textEdit.Properties).BeginInit();
            ((ISupportInitialize)lookUpEdit.Properties).BeginInit();
            SuspendLayout();
            // 
            // gridControl
            // 
            gridControl.Dock = DockStyle.Fill;
            gridControl.Location = new Point(0, 0);
            gridControl.MainView = gridView;
            gridControl.Name = StringDecoder.DecodeString("", 57959);
            gridControl.RepositoryItems.AddRange(new RepositoryItem[] { repositoryItemColorEdit });
            gridControl.Size = new Size(400, 152);
            gridControl.TabIndex = 0;
            gridControl.ViewCollection.AddRange(new BaseView[] { gridView });
            // 
            // gridView
            // 
            gridView.Columns.AddRange(new GridColumn[] { colGroup, colName, colColor });
            gridView.FocusRectStyle = DrawFocusRectStyle.None;
            gridView.GridControl = gridControl;
            gridView.GroupCount = 1;
            gridView.GroupFormat = StringDecoder.DecodeString("", 61631);
            gridView.Name = StringDecoder.DecodeString("", 58438);
            gridView.OptionsBehavior.AutoExpandAllGroups = true;
            gridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDown;
            gridView.OptionsBehavior.FocusLeaveOnTab = true;
            gridView.OptionsCustomization.AllowColumnMoving = false;
            gridView.OptionsCustomization.AllowFilter = false;
            gridView.OptionsCustomization.AllowGroup = false;
            gridView.OptionsCustomization.AllowQuickHideColumns = false;
            gridView.OptionsCustomization.AllowSort = false;
            gridView.OptionsMenu.EnableColumnMenu = false;
            gridView.OptionsMenu.EnableFooterMenu = false;
            gridView.OptionsMenu.EnableGroupPanelMenu = false;
            gridView.OptionsMenu.ShowAutoFilterRowItem = false;
            gridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            gridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            gridView.OptionsNavigation.UseTabKey = false;
            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView.OptionsSelection.MultiSelect = true;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            gridView.OptionsView.ShowIndicator = false;
            gridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            gridView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(colGroup, ColumnSortOrder.Ascending) });
            // 
            // colGroup
            // 
            colGroup.FieldName = StringDecoder.DecodeString("", 59842);
            colGroup.Name = StringDecoder.DecodeString("", 62612);
            colGroup.OptionsColumn.AllowEdit = false;
            colGroup.OptionsColumn.AllowSize = false;
            colGroup.Visible = true;
            colGroup.VisibleIndex = 0;
            // 
            // colName
            // 
            colName.AppearanceHeader.Options.UseTextOptions = true;
            colName.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colName.Caption = StringDecoder.DecodeString("", 60287);
            colName.FieldName = StringDecoder.DecodeString("", 60287);
            colName.Name = StringDecoder.DecodeString("", 63168);
            colName.OptionsColumn.AllowEdit = false;
            colName.OptionsColumn.AllowSize = false;
            colName.Visible = true;
            colName.VisibleIndex = 0;
            colName.Width = 278;
            // 
            // colColor
            // 
            colColor.AppearanceHeader.Options.UseTextOptions = true;
            colColor.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colColor.Caption = StringDecoder.DecodeString("", 57751);
            colColor.ColumnEdit = repositoryItemColorEdit;
            colColor.FieldName = StringDecoder.DecodeString("", 57751);
            colColor.Name = StringDecoder.DecodeString("", 58015);
            colColor.OptionsColumn.AllowSize = false;
            colColor.OptionsColumn.FixedWidth = true;
            colColor.Visible = true;
            colColor.VisibleIndex = 1;
            colColor.Width = 120;
            // 
            // repositoryItemColorEdit
            // 
            repositoryItemColorEdit.AutoHeight = false;
            repositoryItemColorEdit.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            repositoryItemColorEdit.Name = StringDecoder.DecodeString("", 59979);
            repositoryItemColorEdit.StoreColorAsInteger = true;
            repositoryItemColorEdit.ShowSystemColors = false;
            // 
            // tableLayoutPanel
            // 
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140f));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 76f));
            tableLayoutPanel.Controls.Add(checkEdit, 0, 1);
            tableLayoutPanel.Controls.Add(lookUpEdit, 2, 0);
            tableLayoutPanel.Controls.Add(textEdit, 1, 0);
            tableLayoutPanel.Controls.Add(labelControl, 0, 0);
            tableLayoutPanel.Dock = DockStyle.Bottom;
            tableLayoutPanel.Location = new Point(0, 152);
            tableLayoutPanel.Name = StringDecoder.DecodeString("", 63517);
            tableLayoutPanel.RowCount = 2;
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
            tableLayoutPanel.Size = new Size(400, 48);
            tableLayoutPanel.TabIndex = 1;
            tableLayoutPanel.SetColumnSpan(checkEdit, 3);
            // 
            // checkEdit
            // 
            checkEdit.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 61381), bs, StringDecoder.DecodeString("", 63272), true));
            checkEdit.Dock = DockStyle.Top;
            checkEdit.Location = new Point(0, 28);
            checkEdit.Margin = new Padding(0, 4, 0, 0);
            checkEdit.Name = StringDecoder.DecodeString("", 63323);
            checkEdit.Properties.Caption = StringDecoder.DecodeString("", 63574);
            checkEdit.Size = new Size(400, 19);
            checkEdit.TabIndex = 3;
            // 
            // textEdit
            // 
            textEdit.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 61381), bs, StringDecoder.DecodeString("", 63380), true));
            textEdit.Dock = DockStyle.Top;
            textEdit.Location = new Point(184, 4);
            textEdit.Margin = new Padding(0, 4, 0, 0);
            textEdit.Name = StringDecoder.DecodeString("", 58816);
            textEdit.Size = new Size(140, 20);
            textEdit.TabIndex = 1;
            // 
            // labelControl
            // 
            labelControl.AutoSizeMode = LabelAutoSizeMode.None;
            labelControl.Dock = DockStyle.Top;
            labelControl.Location = new Point(0, 4);
            labelControl.Margin = new Padding(0, 4, 0, 0);
            labelControl.Name = StringDecoder.DecodeString("", 57855);
            labelControl.Size = new Size(184, 20);
            labelControl.TabIndex = 0;
            labelControl.Text = StringDecoder.DecodeString("", 63089);
            // 
            // lookUpEdit
            // 
            lookUpEdit.DataBindings.Add(new Binding(StringDecoder.DecodeString("", 61381), bs, StringDecoder.DecodeString("", 60080), true));
            lookUpEdit.Dock = DockStyle.Top;
            lookUpEdit.Location = new Point(328, 4);
            lookUpEdit.Margin = new Padding(4, 4, 0, 0);
            lookUpEdit.Name = StringDecoder.DecodeString("", 62673);
            lookUpEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            lookUpEdit.Properties.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(StringDecoder.DecodeString("", 59187), StringDecoder.DecodeString("", 63561)) });
            lookUpEdit.Properties.DisplayMember = StringDecoder.DecodeString("", 59187);
            lookUpEdit.Properties.NullText = "";
            lookUpEdit.Properties.PopupFormMinSize = new Size(20, 0);
            lookUpEdit.Properties.ShowFooter = false;
            lookUpEdit.Properties.ShowHeader = false;
            lookUpEdit.Properties.ValueMember = StringDecoder.DecodeString("", 59275);
            lookUpEdit.Size = new Size(72, 20);
            lookUpEdit.TabIndex = 2;
            // 
            // TripsSelectorModComOptSheet
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            Controls.Add(gridControl);
            Controls.Add(tableLayoutPanel);
            Name = StringDecoder.DecodeString("", 58116);
            Size = new Size(400, 200);
            Text = StringDecoder.DecodeString("", 60839);
            SetControlSettings += new ControlSettingsEventHandler(ModView_SetControlSettings);
            GetControlSettings += new ControlSettingsEventHandler(ModView_GetControlSettings);
            Load += new EventHandler(TripsSelectorModComOptSheet_Load);
            ((ISupportInitialize)bs).EndInit();
            ((ISupportInitialize)gridControl).EndInit();
            ((ISupportInitialize)gridView).EndInit();
            ((ISupportInitialize)repositoryItemColorEdit).EndInit();
            tableLayoutPanel.ResumeLayout(false);
            ((ISupportInitialize)checkEdit.Properties).EndInit();
            ((ISupportInitialize)textEdit.Properties).EndInit();
            ((ISupportInitialize)lookUpEdit.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
