/*
 * Shows sync files in a banded grid that has server and local columns and a SyncActive checkbox on
 * each row, and draws a summary checkbox in that column's header. The SyncFiles property feeds the
 * binding source. Cell drawing bolds the newer of the two dates, and checkbox edits are forwarded
 * through FileListCheckBoxClick. Mouse-downs and check changes invalidate the header, so the
 * header checkbox is recalculated from GetCheckedCount on the next paint.
 */
namespace AutoGRAPHShell.UI.SyncServer
{
    #region Using directives

    using Classes;
    using DevExpress.Utils.Drawing;
    using DevExpress.XtraEditors.Drawing;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    #endregion

    public partial class FileList : UserControl
    {
        #region Fields

        /// <summary>
        /// A separate editor used only to build the view info and painter for the header checkbox;
        /// it is never bound to data.
        /// </summary>
        private readonly RepositoryItemCheckEdit headerCheckEdit = new RepositoryItemCheckEdit();

        #endregion

        #region Constructors

        public FileList()
        {
            InitializeComponent();
        }

        #endregion

        #region Properties

        internal SyncFileItem[] SyncFiles
        {
            get => bindingSource.DataSource as SyncFileItem[];
            set
            {
                bindingSource.DataSource = value;
                // Null or an empty array disables the grid, so the checkboxes cannot be toggled
                // when there is nothing listed.
                gridControl.Enabled = value != null && value.Any();
            }
        }

        #endregion

        #region Events

        public event EventHandler<CellValueChangedEventArgs> FileListCheckBoxClick;

        #endregion

        #region Methods

        private void OnCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var file = gridView.GetRow(e.RowHandle) as SyncFileItem;
            if (file == null)
            {
                return;
            }

            // make the newer time bold
            if (e.Column == gcSRV_UPDATED)
            {
                // Bolding happens only when both dates are present; equal dates leave both cells
                // in their normal weight.
                if (file.ServerDT != null && file.LocalDT != null && file.ServerDT > file.LocalDT)
                {
                    e.Appearance.Font = e.Cache.GetFont(e.Appearance.Font, FontStyle.Bold);
                }
            }
            else
            {
                if (e.Column == gcLOCAL_UPDATED && file.ServerDT != null && file.LocalDT != null && file.LocalDT > file.ServerDT)
                {
                    e.Appearance.Font = e.Cache.GetFont(e.Appearance.Font, FontStyle.Bold);
                }
            }
        }

        private void OnCellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column != gcSyncActive)
            {
                return;
            }

            // Raised while the value is changing, so handlers see the new value in the event args
            // before the row is updated.
            var eventHandler = FileListCheckBoxClick;
            eventHandler?.Invoke(this, e);
        }

        private void OnCustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            var view = (GridView) sender;
            if (e.Column != gcSyncActive)
            {
                return;
            }

            ((HeaderObjectInfoArgs) e.Info).InnerElements.Clear();
            // Clearing the inner elements removes the caption and glyphs so only the header
            // background is painted beneath the checkbox.
            e.Painter.DrawObject(e.Info);
            if (view.DataRowCount == 0)
            {
                return;
            }

            // Checked only when every row is checked, so 3 of 4 checked rows draws it unchecked.
            DrawCheckBox(e.Graphics, e.Bounds, GetCheckedCount(view) == view.DataRowCount);
            e.Handled = true;
        }

        protected void DrawCheckBox(Graphics g, Rectangle r, bool Checked)
        {
            var viewInfo = headerCheckEdit.CreateViewInfo() as CheckEditViewInfo;
            if (viewInfo == null)
            {
                return;
            }

            viewInfo.EditValue = Checked;
            viewInfo.Bounds = r;
            viewInfo.PaintAppearance.ForeColor = Color.Black;
            viewInfo.CalcViewInfo(g);
            ControlGraphicsInfoArgs info = new ControlGraphicsInfoArgs(viewInfo, new GraphicsCache(g), r);
            CheckEditPainter painter = headerCheckEdit.CreatePainter() as CheckEditPainter;
            if (painter != null)
            {
                painter.Draw(info);
            }

            // The cache is created on every call and is disposed here after painting.
            info.Cache.Dispose();
        }

        private int GetCheckedCount(ColumnView view)
        {
            int i = 0;
            int checkedCount = 0;
            while (i < view.DataRowCount)
            {
                // Unboxes each cell directly, so every SyncActive value must be a non-null bool.
                if ((bool) view.GetRowCellValue(i, gcSyncActive))
                {
                    checkedCount++;
                }

                i++;
            }

            return checkedCount;
        }

        private void RefreshCheckHeader(object sender, EventArgs e)
        {
            gridView.InvalidateColumnHeader(gcSyncActive);
            // Commits the active checkbox edit to the row, so the count matches what is shown when
            // the header repaints.
            gridView.PostEditor();
        }

        #endregion
    }
}
