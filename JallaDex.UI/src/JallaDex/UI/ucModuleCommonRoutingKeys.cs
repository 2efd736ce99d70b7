/*
 * Shows the routing service keys in a two-column grid and loads and saves them for the host's
 * settings dialog. When the host raises GetControlSettings, OnGetControlSettings reads
 * RoutingKeys.xml from the user data folder through RoutingMaps and binds the grid to that same
 * array. When it raises SetControlSettings, OnApplySettings pushes the edited keys to the core and
 * writes the array back to the same file. OnCustomDrawCell paints the Name column itself, with
 * each row's image placed before its caption.
 */
using System.Drawing;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace JallaDex.UI
{
    /// <summary>
    /// Summary description for ucModuleCommonRoutingKeys.
    /// </summary>
    public class ucModuleCommonRoutingKeys : ModuleControl
    {
        /// <summary>
        /// One array instance is passed to the read, shown by the grid and passed to the save.
        /// Nothing in this class assigns it, so it has to be set before GetControlSettings is
        /// raised.
        /// </summary>
        internal InternetServiceMapParam[] RoutingMaps;
        /// <summary>
        /// Gap in pixels between the drawn image and the caption text in the Name column.
        /// </summary>
        const int m_nImageSpacing = 5;

        [Translatable]
        public string strSaveError = "Error saving the Routing Service Keys. The operating system may not be allowing saves to the user's configuration folder" +
            "(a system setting on some secure systems). Please try using a different user account or if you need assistance, " +
            "email technical support. Include a full description of " +
            "exactly how you performed this operation.";
        [Translatable]
        public string strReadError = "Error saving the Routing Service Keys. The operating system may not be allowing access to the user's configuration folder" +
            "(a system setting on some secure systems). Please try using a different user account or if you need assistance, " +
            "email technical support. Include a full description of " +
            "exactly how you performed this operation.";


        System.ComponentModel.IContainer components;
        DevExpress.XtraGrid.GridControl grid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;

        // Methods and message handlers
        public ucModuleCommonRoutingKeys()
        {
            // This call is required by the Windows Form Designer.

            InitializeComponent();
        }
        /// <summary>
        /// UpdateCore runs before the save and whatever the save returns, so the keys in use change
        /// even when the file write fails. A failed write only shows strSaveError.
        /// </summary>
        void OnApplySettings(object sender, ControlSettingsEventArgs args)
        {
            // Always update service keys
            InternetServiceMapParam.UpdateCore(RoutingMaps);

            if (!InternetServiceMapParam.SaveToFile(
                System.IO.Path.Combine(((IAutoGRAPHShell)args.ShellProvider).UserDataFolder, "RoutingKeys.xml"),
                RoutingMaps,
                (IAutoGRAPHShell)args.ShellProvider))
            {
                XtraMessageBox.Show(this.strSaveError);
            }
        }
        /// <summary>
        /// A failed read shows the message but still binds the grid, so the user edits whatever
        /// RoutingMaps holds.
        /// </summary>
        void OnGetControlSettings(object sender, ControlSettingsEventArgs args)
        {
            // Now load the data
            bool bGood = InternetServiceMapParam.ReadFromFile(
                System.IO.Path.Combine(((IAutoGRAPHShell)args.ShellProvider).UserDataFolder, "RoutingKeys.xml"), 
                RoutingMaps,
                (IAutoGRAPHShell)args.ShellProvider);
            if (!bGood)
            {
                XtraMessageBox.Show(this.strReadError);
            }

            // And init the grid control
            grid.DataSource = RoutingMaps;
        }

        /// <summary>
        /// Static and shared by all instances. NoWrap keeps each caption on one line, and
        /// EllipsisPath trims text that is too long.
        /// </summary>
        static StringFormat format = new StringFormat()
        {
            FormatFlags = StringFormatFlags.NoWrap,
            Trimming = StringTrimming.EllipsisPath
        };

        void OnCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // Negative row handles are not data rows, so they keep the grid's default drawing.
            if (e.RowHandle < 0) return;

            InternetServiceMapParam serviceMapParam = gridView.GetRow(e.RowHandle) as InternetServiceMapParam;
            if (serviceMapParam != null && e.Column == gridColumn1)
            {
                // The background is grown by one pixel on every side to cover the cell edges. For
                // example, bounds (10,20,100,18) become (9,19,102,20).
                Rectangle backgroundBounds = e.Bounds;
                backgroundBounds.X -= 1;
                backgroundBounds.Y -= 1;
                backgroundBounds.Width += 2;
                backgroundBounds.Height += 2;

                // Draw the background
                e.Appearance.DrawBackground(e.Cache, backgroundBounds);

                if (gridView.FocusedRowHandle == e.RowHandle && gridView.FocusedColumn == e.Column
                    && gridView.FocusRectStyle == DrawFocusRectStyle.CellFocus)
                {
                    e.Cache.Paint.DrawFocusRectangle(e.Cache.Graphics, backgroundBounds, e.Appearance.GetForeColor(), e.Appearance.GetBackColor());
                }

                // The image is drawn square at the cell height. With a height of 18 the offset is
                // 23, so the text starts 23 px right of the cell's left edge and is 23 px
                // narrower.
                int imageSize = e.Bounds.Height;
                int offset = imageSize + m_nImageSpacing;

                // Draw the image
                e.Graphics.DrawImage(serviceMapParam.image, e.Bounds.X, e.Bounds.Y, imageSize, e.Bounds.Height);

                Rectangle textRect = new Rectangle(e.Bounds.X + offset, e.Bounds.Y, e.Bounds.Width - offset, e.Bounds.Height);

                // Draw the text
                e.Appearance.DrawString(e.Cache, e.DisplayText, textRect, format);
                // Stops the grid's default drawing for this cell. Cells in other columns are not
                // handled here and are drawn normally.
                e.Handled = true;
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            grid = new DevExpress.XtraGrid.GridControl();
            gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)bs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView).BeginInit();
            SuspendLayout();
            // 
            // grid
            // 
            grid.Dock = DockStyle.Fill;
            grid.Location = new System.Drawing.Point(0, 0);
            grid.MainView = gridView;
            grid.Name = "grid";
            grid.Size = new System.Drawing.Size(665, 374);
            grid.TabIndex = 0;
            //
            // gridView
            // 
            gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn1, gridColumn2 });
            grid.ViewCollection.AddRange(new BaseView[] { gridView });
            gridView.GridControl = grid;
            gridView.Name = ResourceStringTable.GetString(28629);
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsView.ShowIndicator = false;
            gridView.CustomDrawCell += new RowCellCustomDrawEventHandler(OnCustomDrawCell);
            gridColumn1.Caption = @"Name";
            gridColumn1.FieldName = "Caption";
            gridColumn1.Name = "colName";
            gridColumn1.OptionsColumn.AllowEdit = false;
            gridColumn1.OptionsColumn.AllowMove = false;
            gridColumn1.OptionsColumn.AllowSize = false;
            gridColumn1.OptionsColumn.FixedWidth = true;
            gridColumn1.OptionsFilter.AllowFilter = false;
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 0;
            gridColumn1.Width = 210;
            gridColumn2.Caption = @"Keys";
            gridColumn2.FieldName = @"Key";
            gridColumn2.Name = "colKeys";
            gridColumn2.OptionsColumn.AllowMove = false;
            gridColumn2.OptionsFilter.AllowFilter = false;
            gridColumn2.Visible = true;
            gridColumn2.VisibleIndex = 1;

            // 
            // ucModuleCommonRoutingKeys
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(grid);
            this.Name = "ucPrmModuleCommon";
            this.Size = new System.Drawing.Size(665, 374);
            this.Text = "Routing Params";
            this.SetControlSettings += new ControlSettingsEventHandler(OnApplySettings);
            this.GetControlSettings += new ControlSettingsEventHandler(OnGetControlSettings);
            ((System.ComponentModel.ISupportInitialize)bs).EndInit();
            ((System.ComponentModel.ISupportInitialize)grid).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView).EndInit();
            ResumeLayout(false);
        }
        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base class release
        /// the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion 
    }
}
