/*
 * Drives the display and keyboard or toolbar handling of a photo grid. Each photo's status becomes
 * text in the date column, and in-progress loads draw an overlay bar sized by percent. Loaded rows
 * get a different editor and a centred icon in the name column. Space flips the Selected flag of
 * the highlighted rows, and toolbar items select or clear every row. Log messages are marshalled
 * to the UI thread and appended with a timestamp.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class PhotoLoaderUC : UserControl
    {
        /// <summary>
        /// Acts only on dateColumn, and casts the cell value to PhotoStatuses, so that column must
        /// hold the enum. A null value keeps the default text, and any value outside the five cases
        /// shows "Unknown".
        /// </summary>
        private void OnCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column != dateColumn) return;
            if (e.Value == null) return;
            var status = (PhotoStatuses)e.Value;
            switch (status)
            {
                case PhotoStatuses.OnServer:
                    e.DisplayText = str_OnServer;
                    break;
                case PhotoStatuses.OnDevice:
                    e.DisplayText = str_OnDevice;
                    break;
                case PhotoStatuses.LoadingFromServer:
                    e.DisplayText = str_LoadingFromServer;
                    break;
                case PhotoStatuses.LoadingFromDevice:
                    e.DisplayText = str_LoadingFromDevice;
                    break;
                case PhotoStatuses.Loaded:
                    e.DisplayText = str_Loaded;
                    break;
                default:
                    e.DisplayText = "Unknown";
                    break;
            }
        }

        private void OnCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Negative handles are not data rows, so they keep their default editor.
            if (e.RowHandle < 0)
                return;
            var info = ((BaseView)MainGridView).GetRow(e.RowHandle) as PhotoInfoExt;
            if (info == null)
                return;
            if (e.Column == nameColumn)
            {
                // Only Loaded rows switch to defaultRepository; every other row keeps the column's
                // own editor.
                if (info.Status == PhotoStatuses.Loaded)
                {
                    e.RepositoryItem = defaultRepository;
                }
            }
        }

        private void OnRowCellCustomDraw(object sender, RowCellCustomDrawEventArgs e)
        {
            // Negative handles are skipped, so they keep the grid's default drawing.
            if (e.RowHandle < 0)
                return;
            var info = ((BaseView)MainGridView).GetRow(e.RowHandle) as PhotoInfoExt;
            if (info == null)
                return;
            if (e.Column == dateColumn)
            {
                switch (info.Status)
                {
                    case PhotoStatuses.OnServer:
                        e.DisplayText = str_OnServer;
                        return;
                    case PhotoStatuses.OnDevice:
                        e.DisplayText = str_OnDevice;
                        return;
                    case PhotoStatuses.LoadingFromServer:
                        // At zero percent no overlay is drawn and the default text stays.
                        if (info.Percent == 0) return;
                        // For a 200-pixel cell at 37 percent this gives (int)(200*37/100.0) = 74
                        // pixels. A 50-pixel cell at 1 percent gives 0.5, truncated to 0, so the
                        // method returns before drawing.
                        int width = (int)(e.Bounds.Width * info.Percent / 100.0);
                        if (width == 0) return;
                        e.Graphics.FillRectangle(overlayBrush, e.Bounds.Left, e.Bounds.Top, width, e.Bounds.Height);
                        e.DisplayText = str_LoadingFromServer;
                        return;
                    case PhotoStatuses.LoadingFromDevice:
                        if (info.Percent == 0) return;
                        int widthd = (int)(e.Bounds.Width * info.Percent / 100.0);
                        if (widthd == 0) return;
                        e.Graphics.FillRectangle(overlayBrush, e.Bounds.Left, e.Bounds.Top, widthd, e.Bounds.Height);
                        e.DisplayText = str_LoadingFromDevice;
                        return;
                    case PhotoStatuses.Loaded:
                        // A loaded photo fills the whole cell, showing a complete bar.
                        e.Graphics.FillRectangle(overlayBrush, e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
                        e.DisplayText = str_Loaded;
                        return;
                    default:
                        e.DisplayText = "Unknown";
                        return;
                }
            }
            if (e.Column == nameColumn)
            {
                if (info.Status == PhotoStatuses.Loaded)
                {
                    var img = Properties.Resources.BitmapResource098;
                    // Centres the image horizontally at its natural size and aligns it with the
                    // cell's top edge.
                    e.Graphics.DrawImageUnscaled(img,
                        e.Bounds.Left + (e.Bounds.Width - img.Width) / 2, e.Bounds.Top);
                }
            }
        }

        private void ToggleSelectedRows()
        {
            // BeginUpdate and EndUpdate wrap the per-row refreshes so the grid repaints once.
            MainGridView.BeginUpdate();
            var infos = MainGridView.GetSelectedRows()
                .Select(rowHandle => GetPhotoRow(rowHandle))
                .Where(i => i.Item2 != null)
                .ToList();

            // If every highlighted photo is already Selected, all are cleared; otherwise all
            // become Selected. For example, two selected and one unselected gives three selected.
            // An empty list yields false, but the loop then does nothing.
            bool select = !infos.All(i => i.Item2.Selected);

            foreach (var tuple in infos)
            {
                tuple.Item2.Selected = select;
                RefreshPhotoRow(tuple.Item1);
            }
            MainGridView.EndUpdate();
        }

        private void OnGridKeyPress(object sender, KeyPressEventArgs e)
        {
            var ch = e.KeyChar;
            if (ch == ' ')
            {
                ToggleSelectedRows();
                // Marking the key handled stops the control from processing the space itself.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same toggle as the grid handler, so space also works while an in-place editor has focus.
        /// </summary>
        private void OnEditorKeyPress(object sender, KeyPressEventArgs e)
        {
            var ch = e.KeyChar;
            if (ch == ' ')
            {
                ToggleSelectedRows();
                e.Handled = true;
            }
        }

        private void AppendLog(string msg)
        {
            // Invoke needs a window handle, so messages sent while disposing or before the handle
            // exists are dropped.
            if (Disposing || !IsHandleCreated)
                return;
            if (InvokeRequired)
            {
                // Calls back onto the UI thread synchronously, so the calling thread waits until
                // the line is appended.
                Invoke(new Action(() => AppendLog(msg)));
                return;
            }
            if (msg != null)
            {
                // The whole text is rebuilt on each call, so the cost grows with the length of the
                // log.
                infoMemo.Text = $"{infoMemo.Text}Tick:{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff}: {msg}{Environment.NewLine}";
                // Moving the caret to the end and scrolling keeps the newest line visible.
                infoMemo.SelectionStart = infoMemo.Text.Length;
                infoMemo.ScrollToCaret();
            }
        }

        private void OnGroupToggleClick(object sender, ItemClickEventArgs e)
        {
            isGrouped = !isGrouped;
        }

        private void SetAllSelected(bool selected)
        {
            // Anything other than a List<PhotoInfoExt> as the data source makes this a no-op.
            var list = photoGrid.DataSource as System.Collections.Generic.List<PhotoInfoExt>;
            if (list == null) return;
            foreach (var ext in list)
                ext.Selected = selected;
            // Reloads the grid so every row shows its new Selected value.
            photoGrid.RefreshDataSource();
        }

        private void OnSelectAllClick(object sender, ItemClickEventArgs e)
        {
            SetAllSelected(true);
        }

        private void OnDeselectAllClick(object sender, ItemClickEventArgs e)
        {
            SetAllSelected(false);
        }

        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit Dispose, not on the
            // finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
