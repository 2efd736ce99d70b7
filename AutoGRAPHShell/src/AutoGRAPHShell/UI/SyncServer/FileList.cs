/*
 * Shows an array of sync file items in a banded grid with a server band, a local band and a
 * per-row check box column. Setting SyncFiles binds the array and enables the grid only when it
 * has items. Custom drawing puts a check box in the check column's header, ticked when every data
 * row is counted as checked. Whichever updated-date cell holds the newer time is drawn bold. Check
 * box changes are raised to the host through FileListCheckBoxClick.
 */
using System;
using System.Drawing;
using System.Linq;
using AutoGRAPHShell.UI.Classes;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace AutoGRAPHShell.UI.SyncServer
{
    public partial class FileList : System.Windows.Forms.UserControl
    {
        public FileList()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it hooks events on the grid view, column and
            // editor that the designer code creates.
            InitFileListCheckBoxColumn();
        }

        /// <summary>
        /// Raised while a check cell is changing, before the grid commits the new value.
        /// </summary>
        public event EventHandler<CellValueChangedEventArgs> FileListCheckBoxClick;

        internal SyncFileItem[] SyncFiles
        {
            get => dataSource.DataSource as SyncFileItem[];
            set
            {
                dataSource.DataSource = value;
                // A null or empty array disables the grid, so no row can be checked.
                dataGrid.Enabled = value != null && value.Any();
            }
        }

        /// <summary>
        /// Kept apart from the grid's own editor and used only to paint the header check box.
        /// </summary>
        private readonly RepositoryItemCheckEdit checkEditOnApply = new RepositoryItemCheckEdit();

        private void InitFileListCheckBoxColumn()
        {
            gridView.CustomDrawColumnHeader += View_CustomDrawColumnHeader;
            gridView.CustomDrawCell += ViewOnCustomDrawCell;
            gridView.CellValueChanging += View_CellValueChanging;
            gridView.MouseDown += View_MouseDown;
            // Redraws the header so its all-checked state follows the click, and posts the editor
            // value to the row at once rather than when the cell loses focus.
            repositoryItemCheckEdit.EditValueChanged += (s, e) =>
                {
                    gridView.InvalidateColumnHeader(fileListCheckbox);
                    gridView.PostEditor();
                };
        }

        private void ViewOnCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var view = sender as GridView;
            var row = view.GetRow(e.RowHandle) as SyncFileItem;
            if (row == null) return;
            // Both times must be present. With server 10:00 and local 09:00 only the server date
            // is bold; equal times bold neither cell.
            if (e.Column == gcSRV_UPDATED && row.ServerDT != null && row.LocalDT != null && row.ServerDT > row.LocalDT)
            {
                e.Appearance.Font = e.Cache.GetFont(e.Appearance.Font, FontStyle.Bold);
                return;
            }
            if (e.Column == gcLOCAL_UPDATED && row.ServerDT != null && row.LocalDT != null && row.LocalDT > row.ServerDT)
            {
                e.Appearance.Font = e.Cache.GetFont(e.Appearance.Font, FontStyle.Bold);
                return;
            }    
        }

        private void View_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column != fileListCheckbox) return;
            FileListCheckBoxClick?.Invoke(this, e);
        }

        private void View_CustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            if (e.Column != fileListCheckbox) return;
            // Clears the header's inner elements so only the plain background is painted before
            // the check box is drawn.
            e.Info.InnerElements.Clear();
            e.Painter.DrawObject(e.Info);
            // With no rows the method returns before setting Handled, so the grid's default header
            // drawing also runs.
            if (gridView.DataRowCount == 0) return;
            // With 3 rows, the box shows as ticked only when GetAllCheck returns 3.
            DrawCheckBox(e.Graphics, e.Bounds, GetAllCheck(gridView as ColumnView) == gridView.DataRowCount);
            e.Handled = true;
        }

        protected void DrawCheckBox(System.Drawing.Graphics g, System.Drawing.Rectangle r, bool Checked)
        {
            // The view info gets a value, bounds and black text before CalcViewInfo lays it out
            // for painting.
            CheckEditViewInfo checkEditViewInfo = checkEditOnApply.CreateViewInfo() as CheckEditViewInfo;
            if (checkEditViewInfo == null) return;
            checkEditViewInfo.EditValue = Checked;
            checkEditViewInfo.Bounds = r;
            checkEditViewInfo.PaintAppearance.ForeColor = System.Drawing.Color.Black;
            checkEditViewInfo.CalcViewInfo(g);
            CheckEditPainter painter = checkEditOnApply.CreatePainter() as CheckEditPainter;
            ControlGraphicsInfoArgs info = new ControlGraphicsInfoArgs(checkEditViewInfo, new GraphicsCache(g), r);
            // The temporary graphics cache is disposed even when no painter is created.
            painter?.Draw(info);
            info.Cache.Dispose();
        }

        private void SetAllCheck(bool b, ColumnView v)
        {
            for (int i = 0; i < v.DataRowCount; i++)
            {
                // Writes the same value into the check column for row handles 0 through
                // DataRowCount - 1.
                v.SetRowCellValue(i, fileListCheckbox, b);
            }
        }

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraGrid.GridControl dataGrid;
        private RepositoryItemCheckEdit repositoryItemCheckEdit;
        private AdvBandedGridView gridView;
        private System.Windows.Forms.BindingSource dataSource;
        public BandedGridColumn gcSRV_NAME;
        public BandedGridColumn gcSRV_LEN;
        public BandedGridColumn gcSRV_UPDATED;
        public BandedGridColumn gcLOCAL_LENGTH;
        public BandedGridColumn gcLOCAL_UPDATED;
        private BandedGridColumn fileListCheckbox;
        private GridBand serverBand;
        public BandedGridColumn gcSRV_UPLOADED;
        private GridBand localBand;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGrid = new DevExpress.XtraGrid.GridControl();
            this.dataSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView = new AdvBandedGridView();
            this.serverBand = new GridBand();
            this.fileListCheckbox = new BandedGridColumn();
            this.repositoryItemCheckEdit = new RepositoryItemCheckEdit();
            this.gcSRV_NAME = new BandedGridColumn();
            this.gcSRV_LEN = new BandedGridColumn();
            this.gcSRV_UPDATED = new BandedGridColumn();
            this.gcSRV_UPLOADED = new BandedGridColumn();
            this.localBand = new GridBand();
            this.gcLOCAL_LENGTH = new BandedGridColumn();
            this.gcLOCAL_UPDATED = new BandedGridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGrid
            // 
            this.dataGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.dataGrid.DataSource = this.dataSource;
            this.dataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid.Location = new System.Drawing.Point(0, 0);
            this.dataGrid.MainView = this.gridView;
            this.dataGrid.Name = StringDecoder.DecodeString("", 58240);
            this.dataGrid.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemCheckEdit});
            this.dataGrid.Size = new System.Drawing.Size(847, 357);
            this.dataGrid.TabIndex = 2;
            this.dataGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Appearance.GroupRow.Options.UseTextOptions = true;
            this.gridView.Appearance.GroupRow.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.gridView.Bands.AddRange(new GridBand[] {
            this.serverBand,
            this.localBand});
            this.gridView.Columns.AddRange(new BandedGridColumn[] {
            this.fileListCheckbox,
            this.gcSRV_NAME,
            this.gcSRV_LEN,
            this.gcSRV_UPDATED,
            this.gcSRV_UPLOADED,
            this.gcLOCAL_LENGTH,
            this.gcLOCAL_UPDATED});
            this.gridView.GridControl = this.dataGrid;
            this.gridView.GroupRowHeight = 24;
            this.gridView.LevelIndent = 0;
            this.gridView.Name = StringDecoder.DecodeString("", 61837);
            this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridView.OptionsCustomization.AllowBandMoving = false;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsView.ColumnAutoWidth = true;
            this.gridView.OptionsView.ShowDetailButtons = false;
            this.gridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            this.gridView.RowHeight = 22;
            // 
            // serverBand
            // 
            this.serverBand.AppearanceHeader.Font = new System.Drawing.Font(StringDecoder.DecodeString("", 58685), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.serverBand.AppearanceHeader.Options.UseFont = true;
            this.serverBand.AppearanceHeader.Options.UseTextOptions = true;
            this.serverBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.serverBand.Caption = StringDecoder.DecodeString("", 61834);
            this.serverBand.Columns.Add(this.fileListCheckbox);
            this.serverBand.Columns.Add(this.gcSRV_NAME);
            this.serverBand.Columns.Add(this.gcSRV_LEN);
            this.serverBand.Columns.Add(this.gcSRV_UPDATED);
            this.serverBand.Columns.Add(this.gcSRV_UPLOADED);
            this.serverBand.Name = StringDecoder.DecodeString("", 61544);
            this.serverBand.VisibleIndex = 0;
            this.serverBand.Width = 650;
            // 
            // fileListCheckbox
            // 
            this.fileListCheckbox.ColumnEdit = this.repositoryItemCheckEdit;
            this.fileListCheckbox.FieldName = StringDecoder.DecodeString("", 57470);
            this.fileListCheckbox.Name = StringDecoder.DecodeString("", 59885);
            this.fileListCheckbox.OptionsColumn.AllowMove = false;
            this.fileListCheckbox.OptionsColumn.AllowSize = false;
            this.fileListCheckbox.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.fileListCheckbox.OptionsColumn.FixedWidth = true;
            this.fileListCheckbox.OptionsColumn.ShowCaption = false;
            this.fileListCheckbox.OptionsFilter.AllowAutoFilter = false;
            this.fileListCheckbox.OptionsFilter.AllowFilter = false;
            this.fileListCheckbox.Visible = true;
            this.fileListCheckbox.Width = 32;
            // 
            // repositoryItemCheckEdit
            // 
            this.repositoryItemCheckEdit.AutoHeight = false;
            this.repositoryItemCheckEdit.Caption = StringDecoder.DecodeString("", 62107);
            this.repositoryItemCheckEdit.Name = StringDecoder.DecodeString("", 58261);
            // 
            // gcSRV_NAME
            // 
            this.gcSRV_NAME.AppearanceCell.Font = new System.Drawing.Font(StringDecoder.DecodeString("", 58685), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.gcSRV_NAME.AppearanceCell.Options.UseFont = true;
            this.gcSRV_NAME.AppearanceHeader.Options.UseTextOptions = true;
            this.gcSRV_NAME.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcSRV_NAME.Caption = StringDecoder.DecodeString("", 63353);
            this.gcSRV_NAME.FieldName = StringDecoder.DecodeString("", 62522);
            this.gcSRV_NAME.Name = StringDecoder.DecodeString("", 60381);
            this.gcSRV_NAME.OptionsColumn.AllowEdit = false;
            this.gcSRV_NAME.OptionsColumn.AllowFocus = false;
            this.gcSRV_NAME.OptionsColumn.ReadOnly = true;
            this.gcSRV_NAME.Visible = true;
            this.gcSRV_NAME.Width = 263;
            // 
            // gcSRV_LEN
            // 
            this.gcSRV_LEN.AppearanceCell.Options.UseTextOptions = true;
            this.gcSRV_LEN.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcSRV_LEN.AppearanceHeader.Options.UseTextOptions = true;
            this.gcSRV_LEN.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcSRV_LEN.Caption = StringDecoder.DecodeString("", 59913);
            this.gcSRV_LEN.FieldName = StringDecoder.DecodeString("", 58768);
            this.gcSRV_LEN.Name = StringDecoder.DecodeString("", 57452);
            this.gcSRV_LEN.OptionsColumn.AllowEdit = false;
            this.gcSRV_LEN.OptionsColumn.AllowFocus = false;
            this.gcSRV_LEN.OptionsColumn.FixedWidth = true;
            this.gcSRV_LEN.OptionsColumn.ReadOnly = true;
            this.gcSRV_LEN.Visible = true;
            this.gcSRV_LEN.Width = 85;
            // 
            // gcSRV_UPDATED
            // 
            this.gcSRV_UPDATED.AppearanceCell.Options.UseTextOptions = true;
            this.gcSRV_UPDATED.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcSRV_UPDATED.AppearanceHeader.Options.UseTextOptions = true;
            this.gcSRV_UPDATED.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcSRV_UPDATED.Caption = StringDecoder.DecodeString("", 57662);
            this.gcSRV_UPDATED.DisplayFormat.FormatString = StringDecoder.DecodeString("", 63136);
            this.gcSRV_UPDATED.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gcSRV_UPDATED.FieldName = StringDecoder.DecodeString("", 58211);
            this.gcSRV_UPDATED.Name = StringDecoder.DecodeString("", 62533);
            this.gcSRV_UPDATED.OptionsColumn.AllowEdit = false;
            this.gcSRV_UPDATED.OptionsColumn.AllowFocus = false;
            this.gcSRV_UPDATED.OptionsColumn.FixedWidth = true;
            this.gcSRV_UPDATED.OptionsColumn.ReadOnly = true;
            this.gcSRV_UPDATED.Visible = true;
            this.gcSRV_UPDATED.Width = 135;
            // 
            // gcSRV_UPLOADED
            // 
            this.gcSRV_UPLOADED.AppearanceCell.Options.UseTextOptions = true;
            this.gcSRV_UPLOADED.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcSRV_UPLOADED.AppearanceHeader.Options.UseTextOptions = true;
            this.gcSRV_UPLOADED.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcSRV_UPLOADED.Caption = StringDecoder.DecodeString("", 63032);
            this.gcSRV_UPLOADED.DisplayFormat.FormatString = StringDecoder.DecodeString("", 63136);
            this.gcSRV_UPLOADED.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gcSRV_UPLOADED.FieldName = StringDecoder.DecodeString("", 63591);
            this.gcSRV_UPLOADED.Name = StringDecoder.DecodeString("", 61430);
            this.gcSRV_UPLOADED.OptionsColumn.AllowEdit = false;
            this.gcSRV_UPLOADED.OptionsColumn.AllowFocus = false;
            this.gcSRV_UPLOADED.OptionsColumn.FixedWidth = true;
            this.gcSRV_UPLOADED.OptionsColumn.ReadOnly = true;
            this.gcSRV_UPLOADED.Visible = true;
            this.gcSRV_UPLOADED.Width = 135;
            // 
            // localBand
            // 
            this.localBand.AppearanceHeader.Font = new System.Drawing.Font(StringDecoder.DecodeString("", 58685), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.localBand.AppearanceHeader.Options.UseFont = true;
            this.localBand.AppearanceHeader.Options.UseTextOptions = true;
            this.localBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.localBand.Caption = StringDecoder.DecodeString("", 63463);
            this.localBand.Columns.Add(this.gcLOCAL_LENGTH);
            this.localBand.Columns.Add(this.gcLOCAL_UPDATED);
            this.localBand.Name = StringDecoder.DecodeString("", 63634);
            this.localBand.OptionsBand.FixedWidth = true;
            this.localBand.VisibleIndex = 1;
            this.localBand.Width = 220;
            // 
            // gcLOCAL_LENGTH
            // 
            this.gcLOCAL_LENGTH.AppearanceCell.Options.UseTextOptions = true;
            this.gcLOCAL_LENGTH.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcLOCAL_LENGTH.AppearanceHeader.Options.UseTextOptions = true;
            this.gcLOCAL_LENGTH.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcLOCAL_LENGTH.Caption = StringDecoder.DecodeString("", 59913);
            this.gcLOCAL_LENGTH.FieldName = StringDecoder.DecodeString("", 61830);
            this.gcLOCAL_LENGTH.Name = StringDecoder.DecodeString("", 57418);
            this.gcLOCAL_LENGTH.OptionsColumn.AllowEdit = false;
            this.gcLOCAL_LENGTH.OptionsColumn.AllowFocus = false;
            this.gcLOCAL_LENGTH.OptionsColumn.FixedWidth = true;
            this.gcLOCAL_LENGTH.OptionsColumn.ReadOnly = true;
            this.gcLOCAL_LENGTH.Visible = true;
            this.gcLOCAL_LENGTH.Width = 85;
            // 
            // gcLOCAL_UPDATED
            // 
            this.gcLOCAL_UPDATED.AppearanceCell.Options.UseTextOptions = true;
            this.gcLOCAL_UPDATED.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gcLOCAL_UPDATED.AppearanceHeader.Options.UseTextOptions = true;
            this.gcLOCAL_UPDATED.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gcLOCAL_UPDATED.Caption = StringDecoder.DecodeString("", 57662);
            this.gcLOCAL_UPDATED.DisplayFormat.FormatString = StringDecoder.DecodeString("", 63136);
            this.gcLOCAL_UPDATED.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gcLOCAL_UPDATED.FieldName = StringDecoder.DecodeString("", 62938);
            this.gcLOCAL_UPDATED.Name = StringDecoder.DecodeString("", 62466);
            this.gcLOCAL_UPDATED.OptionsColumn.AllowEdit = false;
            this.gcLOCAL_UPDATED.OptionsColumn.AllowFocus = false;
            this.gcLOCAL_UPDATED.OptionsColumn.FixedWidth = true;
            this.gcLOCAL_UPDATED.OptionsColumn.ReadOnly = true;
            this.gcLOCAL_UPDATED.Visible = true;
            this.gcLOCAL_UPDATED.Width = 135;
            // 
            // FileList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGrid);
            this.Name = StringDecoder.DecodeString("", 63694);
            this.Size = new System.Drawing.Size(847, 357);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
