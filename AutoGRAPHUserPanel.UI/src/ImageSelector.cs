/*
 * A modal picker that shows a list of images as tiles and returns the chosen one. The constructor
 * binds the list to the grid and sets the tile image area to MaxSize. The draw handler paints each
 * image over the default tile. Apply, or a double-click on a tile, stores the first selected row
 * in SelectedImage and closes with OK. The other button clears SelectedImage and closes with
 * Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using System.Collections.Generic;
using AGInterfaces.Extenders;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;

namespace AutoGRAPHUserPanel.UI
{
    public partial class ImageSelector : XtraForm
    {
        public Size MaxSize { get; }

        public Image SelectedImage { get; private set; }

        /// <summary>
        /// Because the Obsolete flag is set to error, any code that calls this constructor fails to
        /// compile, so the sized constructor has to be used.
        /// </summary>
        [Obsolete("Используй с параметром", true)]
        public ImageSelector()
        {
            InitializeComponent();
        }

        public ImageSelector(IList<Image> images, Size maxSize)
        {
            InitializeComponent();
            MaxSize = maxSize;
            winExplorerView1.OptionsViewStyles.Medium.ImageSize = MaxSize;
            // The rows are the Image objects themselves, so the handlers below cast row values
            // straight back to Image.
            gridControl1.DataSource = images;
        }

        private void winExplorerView1_CustomDrawItem(object sender, WinExplorerViewCustomDrawItemEventArgs e)
        {
            // The default item is drawn first. The image is then drawn at its own pixel size into
            // a rectangle from GetCenteredRectangleUnscale, and setting Handled keeps the view
            // from drawing the item again.
            e.Draw();
            var image = (Image)e.ItemInfo.Row.RowKey;
            var size = image.Size;
            var bounds = e.ImageBounds.GetCenteredRectangleUnscale(size.Width, size.Height);
            e.Graphics.DrawImage(image, bounds);
            e.Handled = true;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Takes only the first selected row; with no selection nothing happens.
            var selectedRows = winExplorerView1.GetSelectedRows();
            if (selectedRows.Length == 0) return;
            SelectedImage = (Image)winExplorerView1.GetRow(selectedRows[0]);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void SelectDefault_Click(object sender, EventArgs e)
        {
            // With DialogResult.Cancel, callers read SelectedImage as null.
            SelectedImage = null;
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ImageSelector_DoubleClick(object sender, EventArgs eventArgs)
        {
            // A double-click on empty space does nothing. Only a hit on a tile acts as Apply,
            // which then uses the selection rather than the clicked point.
            if (!(sender is WinExplorerView view)) return;
            var e = (DXMouseEventArgs)eventArgs;
            if (GetItemInPoint(view, e.Location) != null)
                btnApply.PerformClick();
        }

        public static object GetItemInPoint(WinExplorerView view, Point pointIntoView)
        {
            var rowID = GetRowHandleInPoint(view, pointIntoView);
            // Returns null when the point misses every item; otherwise returns the bound Image for
            // that row.
            return rowID == null ? null : view.DataController.GetRow(rowID.Value);
        }

        public static int? GetRowHandleInPoint(WinExplorerView view, Point pointIntoView)
        {
            var hi = view.CalcHitInfo(pointIntoView);
            // RowHandle is only used when the hit lands inside an item.
            return hi.InItem ? hi.RowHandle : (int?)null;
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
