/*
 * Shows an options page where the user picks one color for each ModComSettings color type, with a
 * footer holding a cookbook item height box and a check box, both bound through bs. The colorItems
 * array holds the grid rows in a fixed order. The Load handler hands that array to the grid, the
 * GetControlSettings handler copies settings.colors into the rows by position, and the
 * SetControlSettings handler copies the row colors back into settings.colors the same way. The
 * grid is grouped on its Group column and allows only color editing; sorting, filtering,
 * regrouping and column menus are all turned off.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules;
using AutoGRAPHShell.Modules.DataViewer;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.DataViewer
{
    public class DataViewerModComOptSheet : ModuleControl, IWebLookups
    {
        /// <summary>
        /// Array position k pairs with settings.colors[k] in both settings handlers, so inserting,
        /// removing or reordering entries changes which stored color each row reads and writes. The
        /// array itself is the grid's data source, so color edits made in the grid are set on these
        /// ColorItem objects.
        /// </summary>
        [Translatable]
        public ColorItem[] colorItems = new ColorItem[]
        {
            new ColorItem("", "Sign test value less than specified value", ModComSettings.ColorType.SignTestLT),
            new ColorItem("", "Sign test value greater than specified value", ModComSettings.ColorType.SignTestGT),
            new ColorItem("", "Minimum ignition energy", ModComSettings.ColorType.MIE),
            new ColorItem("", "Minimum ignition temperature", ModComSettings.ColorType.MIT),
            new ColorItem("", "Explosibility index", ModComSettings.ColorType.EX),
            new ColorItem("", "Burn rate", ModComSettings.ColorType.BurnRate),
            new ColorItem("", "Vapor pressure", ModComSettings.ColorType.VaporPressure)
        };

        public DataViewerModComOptSheet()
        {
            // Builds the child controls and attaches the Load and settings handlers that move
            // colors between colorItems and the settings object.
            IntializeComponent();
        }

        private void DataViewerModComOptSheet_Load(object sender, EventArgs e)
        {
            // Binding the array directly means the grid shows one row per ColorItem, and a color
            // picked in a row lands on that item's Color property.
            gridControl.DataSource = colorItems;
        }

        private void DataViewerModComOptSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // A settings object of any other type returns at once and leaves both the rows and the
            // object unchanged.
            if (!(e.SettingsObject is ModComSettings settings))
                return;

            // i and j advance together, so colorItems[k].Color goes to settings.colors[k].
            // settings.colors must have at least colorItems.Length entries (seven here), or the
            // first write past its end throws; any entries beyond the seventh are left untouched.
            for (int i = 0, j = 0; j < colorItems.Length; j++)
            {
                settings.colors[i++] = colorItems[j].Color;
            }
        }

        private void DataViewerModComOptSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            if (!(e.SettingsObject is ModComSettings settings))
                return;

            // Mirrors the loop above. For example, settings.colors[2] becomes the color of the
            // "Minimum ignition energy" row, because that item is third in colorItems.
            for (int i = 0, j = 0; j < colorItems.Length; j++)
            {
                colorItems[j].Color = settings.colors[i++];
            }
        }

        #region Disposal

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private IContainer components;

        #region Fields

        private GridControl gridControl;

        private GridView gridView;
        private GridColumn groupColumn;
        private GridColumn descriptionColumn;
        private GridColumn colorColumn;

        private RepositoryItemColorEdit colorEdit;
        private TableLayoutPanel footerPanel;

        private TextEdit heightTextEdit;
        private LabelControl heightLabel;
        private CheckEdit useHeightCheckEdit;
        #endregion

        /// <summary>
        /// Each BeginInit and SuspendLayout here is paired with an EndInit or ResumeLayout at the
        /// end, so the grid, editors and panel apply their settings as one batch rather than
        /// relaying out after every property.
        /// </summary>
        private void IntializeComponent()
        {
            gridControl = new GridControl();
            gridView = new GridView();
            groupColumn = new GridColumn();
            descriptionColumn = new GridColumn();
            colorColumn = new GridColumn();
            colorEdit = new RepositoryItemColorEdit();
            footerPanel = new TableLayoutPanel();
            heightTextEdit = new TextEdit();
            heightLabel = new LabelControl();
            useHeightCheckEdit = new CheckEdit();
            ((System.ComponentModel.ISupportInitialize)bs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView).BeginInit();

            ((System.ComponentModel.ISupportInitialize)colorEdit).BeginInit();
            footerPanel.SuspendLayout();

            ((System.ComponentModel.ISupportInitialize)heightTextEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)useHeightCheckEdit.Properties).BeginInit();

            SuspendLayout();

            gridControl.Dock = DockStyle.Fill;
            gridControl.Location = new System.Drawing.Point(0, 0);
            gridControl.MainView = gridView;
            gridControl.Name = "gridControl1";

            // colorEdit is registered in the grid's repository so the grid owns it, and
            // colorColumn.ColumnEdit can then use it as the in-place editor for the Color cells.
            gridControl.RepositoryItems.AddRange(new RepositoryItem[] { colorEdit });
            gridControl.Size = new System.Drawing.Size(360, 152);
            gridControl.TabIndex = 0;
            gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView });

            gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[]
            {
                groupColumn,
                descriptionColumn,
                colorColumn
            });
            gridView.FocusRectStyle = DrawFocusRectStyle.None;
            gridView.GridControl = gridControl;
            // With GroupCount 1, the first column in SortInfo (groupColumn, ascending) becomes the
            // grouping column. Rows therefore appear under group headings in ascending Group
            // order, not in colorItems order.
            gridView.GroupCount = 1;
            // In a DevExpress group format, {1} is the group value and {2} the summary text. The
            // column caption ({0}) is left out, so each heading shows only the group value.
            gridView.GroupFormat = "[#image]{1} {2}";
            gridView.Name = "gridView1";

            // Groups stay expanded, so every color row is visible without the user opening its
            // group.
            gridView.OptionsBehavior.AutoExpandAllGroups = true;
            // The color editor opens on the first mouse press in a cell instead of needing a
            // separate click to focus the cell.
            gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            // Together with UseTabKey = false below, Tab moves focus out of the grid to the footer
            // controls instead of stepping through cells.
            gridView.OptionsBehavior.FocusLeaveOnTab = true;
            // These customization and menu options keep the user from moving, sorting, filtering
            // or regrouping columns, so the grouped layout stays as set here.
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
            // This sort entry is the one GroupCount reads to decide what to group on. Removing it
            // or changing its column changes the grouping.
            gridView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(groupColumn, ColumnSortOrder.Ascending) });

            groupColumn.FieldName = "Group";
            groupColumn.Name = "group";
            // Group values can't be edited, so only the Color column takes input.
            groupColumn.OptionsColumn.AllowEdit = false;
            groupColumn.OptionsColumn.AllowSize = false;
            groupColumn.Visible = true;
            groupColumn.VisibleIndex = 0;

            descriptionColumn.AppearanceHeader.Options.UseTextOptions = true;
            descriptionColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            descriptionColumn.Caption = "Description";
            descriptionColumn.FieldName = "Description";
            descriptionColumn.Name = "description";
            descriptionColumn.OptionsColumn.AllowEdit = false;
            descriptionColumn.OptionsColumn.AllowSize = false;
            descriptionColumn.Visible = true;
            // Shares VisibleIndex 0 with groupColumn; the grouped column isn't shown among the
            // data columns, so Description is the first visible column.
            descriptionColumn.VisibleIndex = 0;
            descriptionColumn.Width = 278;

            colorColumn.AppearanceHeader.Options.UseTextOptions = true;
            colorColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            colorColumn.Caption = "Color";
            colorColumn.ColumnEdit = colorEdit;
            colorColumn.FieldName = "Color";
            colorColumn.Name = "color";
            colorColumn.OptionsColumn.AllowSize = false;
            // A fixed 120-pixel color column, combined with AllowSize false, keeps the 278 + 120
            // column layout stable when the grid is resized.
            colorColumn.OptionsColumn.FixedWidth = true;
            colorColumn.Visible = true;
            colorColumn.VisibleIndex = 1;
            colorColumn.Width = 120;

            colorEdit.AutoHeight = false;
            // The combo button drops down the color picker.
            colorEdit.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            colorEdit.Name = "repositoryItemColorEditBlank";
            // Only custom and web colors are offered in the drop-down, not system colors.
            colorEdit.ShowSystemColors = false;
            // The editor stores its edit value as an integer rather than a Color, and that integer
            // is what it writes back to the bound Color property.
            colorEdit.StoreColorAsInteger = true;

            // Two columns, the label filling the left and the text box a fixed 140 pixels on the
            // right. Row 0 is 24 pixels for the label and text box; row 1 takes the rest for the
            // check box.
            footerPanel.ColumnCount = 2;
            footerPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            footerPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
            footerPanel.Controls.Add(heightTextEdit, 1, 0);
            footerPanel.Controls.Add(heightLabel, 0, 0);
            footerPanel.Controls.Add(useHeightCheckEdit, 0, 1);
            footerPanel.Dock = DockStyle.Bottom;
            footerPanel.Location = new System.Drawing.Point(0, 152);
            footerPanel.Name = "Footer";
            footerPanel.RowCount = 2;
            footerPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            footerPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            footerPanel.Size = new System.Drawing.Size(360, 48);
            footerPanel.TabIndex = 1;

            // Setting formattingEnabled to true lets the binding convert between the editor's text
            // and the Height property's type in both directions.
            heightTextEdit.DataBindings.Add(new Binding("EditValue", bs, "Height", true));
            heightTextEdit.Dock = DockStyle.Top;
            heightTextEdit.Location = new System.Drawing.Point(220, 4);
            heightTextEdit.Margin = new Padding(0, 4, 0, 0);
            heightTextEdit.Name = "heightTextEdit";
            heightTextEdit.Size = new System.Drawing.Size(140, 20);
            heightTextEdit.TabIndex = 1;

            heightLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            heightLabel.Dock = DockStyle.Top;
            heightLabel.Location = new System.Drawing.Point(0, 4);
            heightLabel.Margin = new Padding(0, 4, 0, 0);
            heightLabel.Name = "heightLabel";
            heightLabel.Size = new System.Drawing.Size(220, 20);
            heightLabel.TabIndex = 0;
            heightLabel.Text = "Cookbooks item height";

            useHeightCheckEdit.DataBindings.Add(new Binding("EditValue", bs, "UseCookbookHeight", true));
            useHeightCheckEdit.Dock = DockStyle.Top;
            useHeightCheckEdit.Location = new System.Drawing.Point(0, 28);
            useHeightCheckEdit.Margin = new Padding(0, 4, 0, 0);
            useHeightCheckEdit.Name = "useHeightCheckbox";
            // The check box spans both columns, so its long caption gets the full 360-pixel width.
            footerPanel.SetColumnSpan(useHeightCheckEdit, 2);
            useHeightCheckEdit.Size = new System.Drawing.Size(360, 19);
            useHeightCheckEdit.TabIndex = 2;
            useHeightCheckEdit.Properties.Caption =
                "Use cookbook height rather than the height table";

            AutoScaleDimensions = new SizeF(6F, 13F);
            // WinForms docks controls in reverse order of addition. footerPanel, added last, docks
            // to the bottom first, and gridControl then fills the space left above it (152 of 200
            // pixels). Swapping these two calls would let the grid cover the footer.
            Controls.Add(gridControl);
            Controls.Add(footerPanel);
            Name = "DataViewerModComOptSheet";
            Size = new System.Drawing.Size(360, 200);
            Text = "Data Viewer Module Options";
            // These handlers are what move colors between the rows and the settings object. Load
            // sets the grid's data source once the control is first shown.
            SetControlSettings += new ControlSettingsEventHandler(DataViewerModComOptSheet_SetControlSettings);
            GetControlSettings += new ControlSettingsEventHandler(DataViewerModComOptSheet_GetControlSettings);
            Load += new EventHandler(DataViewerModComOptSheet_Load);
            ((System.ComponentModel.ISupportInitialize)colorEdit).EndInit();
            // Passing false skips an immediate layout pass; the final ResumeLayout lays out the
            // whole control once.
            footerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)heightTextEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)useHeightCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)bs).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
