/*
 * Drives navigation in an explorer-style module. A breadcrumb control tracks the current
 * directory, and the path-changed handler turns the selected node's tag into the grid's data
 * source and root image. Clicking a directory row finds or creates the matching child under the
 * selected breadcrumb node, inserting it in name order, and then selects it. A grid view and an
 * explorer view share one grid control, and switching style carries focus and selection from the
 * old main view to the new one. History helpers prune entries under a removed path and collapse
 * adjacent duplicates while keeping a current index aligned.
 */
namespace RennoNo.UI.Module.Form.Settings
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using AGInterfaces.UI;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.WinExplorer;
    using RennoNo.UI.Module.Form.ExplorerItems;

    public sealed partial class ExplorerForm : ModuleControl
    {
        /// <summary>
        /// Walks from the selected breadcrumb node up through its parents and returns the nearest
        /// tag that is a DeviceCollection. Returns null when no tag matches or nothing is selected.
        /// </summary>
        private DeviceCollection FindAncestorFolderTag() {
            for (DevExpress.XtraEditors.BreadCrumbNode node = breadCrumb.SelectedNode; node != null; node = node.Parent)
            {
                DeviceCollection folder = node.Tag as DeviceCollection;
                if (!(folder is null)) { return folder; }
            }
            return null;
        }

        /// <summary>
        /// Does the same upward walk as FindAncestorFolderTag, but looks for the nearest
        /// DeviceFileList tag.
        /// </summary>
        private DeviceFileList FindAncestorFileTag() {
            for (DevExpress.XtraEditors.BreadCrumbNode node = breadCrumb.SelectedNode; node != null; node = node.Parent)
            {
                DeviceFileList file = node.Tag as DeviceFileList;
                if (!(file is null)) { return file; }
            }
            return null;
        }

        private void DrawItemImages(object sender, DevExpress.XtraEditors.ListBoxDrawItemEventArgs e) {
            // Default drawing runs first so the images below are painted over the item's normal
            // text and background.
            e.DefaultDraw();

            DevExpress.Utils.ImageCollection images = (DevExpress.Utils.ImageCollection)breadCrumb.Properties.Images;

            // The cast assumes each drawn item is a breadcrumb node whose tag implements
            // INamedItem; any other tag throws InvalidCastException.
            INamedItem nodeControl = (INamedItem)((DevExpress.XtraEditors.BreadCrumbNode)e.Item).Tag;

            int width = images.ImageSize.Width;
            int height = images.ImageSize.Height;
            // The first image is skipped, and every remaining image is drawn at the same point 2
            // pixels in from the item's top-left corner, so later images overlay earlier ones.
            foreach (Image img in GetFileImages(nodeControl, images).Skip(1))
                e.Graphics.DrawImage(img, e.Bounds.X + 2, e.Bounds.Y + 2, width, height);
            // Marking the event handled keeps the control from drawing the item again over these
            // images.
            e.Handled = true;
        }

        /// <summary>
        /// Puts the breadcrumb back into Editable mode whenever it is found in another mode.
        /// </summary>
        private void ForceBreadCrumbMode(object sender, EventArgs e) {
            if (breadCrumb.Properties.BreadCrumbMode != DevExpress.XtraEditors.BreadCrumbMode.Editable)
                breadCrumb.Properties.BreadCrumbMode = DevExpress.XtraEditors.BreadCrumbMode.Editable;
        }

        private void OnBreadCrumbPathChanged(object sender, DevExpress.XtraEditors.BreadCrumbPathChangedEventArgs e) {
            // The cast throws if the selected node's tag is not a DirectoryCollection. The data
            // source must be set first, because both calls below read it.
            DirectoryDataSource = (DirectoryCollection)breadCrumb.SelectedNode.Tag;
            UpdateRootImageIndex();
            RefreshDirectoryView();
        }

        /// <summary>
        /// Returns the zero-based position of the first item whose UniqueName matches exactly, or
        /// -1 if none does. For example, names A, B, C with "B" give 1.
        /// </summary>
        private int IndexOfUniqueName(string uniqueName) {
            int i = 0;
            foreach (INamedItem item in DirectoryDataSource) {
                if (item.UniqueName == uniqueName) {
                    return i;
                }
                i++;
            }
            return -1;
        }

        private void UpdateRootImageIndex() {
            int rootImageIndex = -1;
            // First() throws on an empty sequence. A null first name leaves the root image index
            // at -1, so no root image is shown.
            string imageKey = GetFileNames(DirectoryDataSource).First();
            if (imageKey != null) {
                DevExpress.Utils.ImageCollection breadCrumbImages = breadCrumb.Properties.Images as DevExpress.Utils.ImageCollection;
                if (!(breadCrumbImages is null)) {
                    Image img = breadCrumbImages.Images[imageKey];
                    rootImageIndex = breadCrumbImages.Images.IndexOf(img);
                }
            }
            breadCrumb.Properties.RootImageIndex = rootImageIndex;
        }

        /// <summary>
        /// Merges children into a collection that must already be sorted by the same comparer. The
        /// children are sorted first, so the insert cursor only moves forward. Example: existing
        /// [b, d] with children [a, c]: a is inserted at 0, giving [a, b, d]; then the cursor
        /// passes a and b, and c is inserted at 2, giving [a, b, c, d].
        /// </summary>
        private static void InsertSorted(DevExpress.XtraEditors.BreadCrumbNodeCollection nodes, IEnumerable<DevExpress.XtraEditors.BreadCrumbNode> childNodes, IComparer<string> comparer) {
            int nextInsertIndex = 0;
            foreach (DevExpress.XtraEditors.BreadCrumbNode child in childNodes.OrderBy(node => node.GetValue(), comparer)) {
                if (nodes.Count > nextInsertIndex) {
                    while (nextInsertIndex < nodes.Count &&
                           comparer.Compare(nodes[nextInsertIndex].GetValue(), child.GetValue()) < 0)
                        nextInsertIndex++;
                    if (nextInsertIndex < nodes.Count) {
                        nodes.Insert(nextInsertIndex, child);
                    } else {
                        nodes.Add(child);
                    }
                } else {
                    // An empty or exhausted collection just gets the child appended.
                    nodes.Add(child);
                    nextInsertIndex++;
                }
            }
        }

        private DevExpress.XtraEditors.BreadCrumbNode CreateNode(DirectoryCollection currentPath) {
            // The node's image comes from the first file name of the path; First() throws on an
            // empty sequence.
            var nodePictureKey = GetImageIndex(GetFileNames(currentPath).First());
            return new BreadCrumbItem(currentPath) { ImageIndex = nodePictureKey };
        }

        /// <summary>
        /// Removes every history entry equal to or beneath the target path. Appending the sign to
        /// both sides limits matches to separator boundaries: with sign "\" and target "C:\A",
        /// "C:\A\B" matches but "C:\AB" does not. Each removal before curIndex shifts curIndex down
        /// so it keeps pointing at the same surviving entry.
        /// </summary>
        private static int RemoveNodesByPath(DevExpress.XtraEditors.BreadCrumbHistory list, string targetUniqueName, string targetUniqueSign, ref int curIndex) {
            string targetUniqueNameAugmented = targetUniqueName + targetUniqueSign;
            for (int i = 0; i < list.Count; i++) {
                if ((list[i].Path + targetUniqueSign).StartsWith(targetUniqueNameAugmented)) {
                    list.RemoveAt(i);
                    if (i < curIndex)
                        curIndex--;
                    // Stepping back re-examines the entry that shifted into the removed slot.
                    i--;
                }
            }
            return curIndex;
        }

        /// <summary>
        /// Collapses runs of adjacent equal paths by removing the earlier entry of each pair.
        /// Example: [X, X, Y] with curIndex 2 becomes [X, Y] with curIndex 1. When the current
        /// entry itself is removed, the index then points to its identical neighbour.
        /// </summary>
        private static void RemoveDuplicateHistory(DevExpress.XtraEditors.BreadCrumbHistory list, ref int curIndex) {
            for (int i = 0; i < list.Count - 1; i++) {
                if (list[i].Path == list[i + 1].Path) {
                    list.RemoveAt(i);
                    if (i < curIndex) {
                        curIndex--;
                    }
                    i--;
                }
            }
        }

        private void BindStyles() {
            styleLookUp.Properties.DataSource = listOfStyles;
            // The drop-down shows as many rows as there are styles, so it never needs scrolling.
            styleLookUp.Properties.DropDownRows = listOfStyles.Length;
        }

        private void OnStyleChanged(object sender, EventArgs e) {
            ViewAndStyle currentItem = (ViewAndStyle)styleLookUp.EditValue;
            ApplyViewAndStyle(currentItem);
        }

        private void ApplyViewAndStyle(ViewAndStyle view) {
            ColumnView targetView;
            // Only the WinExplorer view takes a style; any other view value maps to the plain grid
            // view.
            if (view.View == GridMainView.WinExplorer) {
                targetView = explorerView;
                explorerView.OptionsView.Style = view.Style;
            } else {
                targetView = gridView;
            }
            // The swap happens only when the target differs from the current main view. Picking
            // another explorer style while the explorer view is shown just restyles it.
            if (!ReferenceEquals(targetView, gridControl.MainView)) {
                ColumnView currentMainView = (ColumnView)gridControl.MainView;
                // Selection and focus are read from the outgoing view before the swap. Reusing the
                // same row handles assumes both views show the same rows.
                int[] selectedRows = currentMainView.GetSelectedRows();
                int focusedRowHandle = currentMainView.FocusedRowHandle;
                gridControl.MainView = targetView;
                targetView.FocusedRowHandle = focusedRowHandle;
                SelectRows(targetView, selectedRows);
            }
        }

        private static void SelectRows(ColumnView view, IEnumerable<int> selection) {
            // Replaces the selection rather than extending it.
            view.ClearSelection();
            foreach (var row in selection)
                view.SelectRow(row);
        }

        private void OnKeyDown(object sender, KeyEventArgs e) {
            // Enter opens the focused item in either view and stops any further key handling.
            if (e.KeyCode == Keys.Enter) {
                OpenFocusedItem();
                e.Handled = true;
                return;
            }
            // Home and End are handled here only for the grid view, and only when no modifier key
            // is held.
            if (ActiveColumnView == gridView) {
                if (e.KeyData == Keys.Home && !e.Control && !e.Alt && !e.Shift) {
                    ActiveColumnView.FocusedRowHandle = 0;
                    ActiveColumnView.ClearSelection();
                    ActiveColumnView.SelectRow(0);
                    e.Handled = true;
                    return;
                }
                if (e.KeyData == Keys.End && !e.Control && !e.Alt && !e.Shift) {
                    ActiveColumnView.FocusedRowHandle = ActiveColumnView.RowCount - 1;
                    ActiveColumnView.ClearSelection();
                    ActiveColumnView.SelectRow(ActiveColumnView.FocusedRowHandle);
                    e.Handled = true;
                    return;
                }
            }
            // In the explorer view, the Apps key opens the context menu at the grid's centre,
            // converted to screen coordinates.
            if ((e.KeyCode == Keys.Apps) && (gridControl.MainView == explorerView)) {
                ShowContextMenu(gridControl.PointToScreen(new Point(gridControl.Size.Width / 2, gridControl.Size.Height / 2)));
                e.Handled = true;
                return;
            }
        }

        private void OnKeyUp(object sender, KeyEventArgs e) {
        }

        /// <summary>
        /// Reuses an existing child whose tag equals the path; otherwise it creates one and inserts
        /// it in name order. This means repeated navigation to the same directory adds no duplicate
        /// children.
        /// </summary>
        private void NavigateToNode(DirectoryCollection currentPathRaw) {
            DevExpress.XtraEditors.BreadCrumbNode currentNodesRecord = null;
            Func<DevExpress.XtraEditors.BreadCrumbNode, bool> pred = delegate(DevExpress.XtraEditors.BreadCrumbNode node) {
                return Equals(node.Tag, currentPathRaw);
            };
            if ((currentNodesRecord = breadCrumb.SelectedNode.ChildNodes.FirstOrDefault(pred)) is null) {
                currentNodesRecord = CreateNode(currentPathRaw);
                InsertSorted(breadCrumb.SelectedNode.ChildNodes, new DevExpress.XtraEditors.BreadCrumbNode[] { currentNodesRecord }, nameComparer);
            }

            breadCrumb.SelectedNode = currentNodesRecord;
        }

        /// <summary>
        /// A null item is ignored. The list index is converted to a row handle because the view's
        /// row order can differ from the data order. Any exception is shown in a message box
        /// instead of propagating.
        /// </summary>
        private void AddHistoryItem(INamedItem currentPath) {
            int nextIndex;
            if (currentPath is null)
                return;
            try {
                DirectoryDataSource.Add(currentPath);
                nextIndex = ActiveColumnView.GetRowHandle(DirectoryDataSource.Count - 1);
                FocusRow(nextIndex);
                ((Control)gridControl).Focus();
            } catch (Exception exc) {
                DevExpress.XtraEditors.XtraMessageBox.Show(exc.Message);
            }
        }

        private void FocusRow(int rowHandle) {
            // Clearing first leaves the focused row as the only selected one.
            ActiveColumnView.ClearSelection();
            ActiveColumnView.FocusedRowHandle = rowHandle;
            ActiveColumnView.SelectRow(rowHandle);
        }

        private void OnGridMouseDown(object sender, EventArgs e) {
            DXMouseEventArgs mouse = (DXMouseEventArgs)e;
            INamedItem selectedItem = (INamedItem)GridViewExtensions.GetRowAtPoint(sender as WinExplorerView, mouse.Location);
            // Only directory rows navigate, but the event is marked handled in every case, which
            // stops the view's default mouse-down processing.
            if (selectedItem is DirectoryCollection currentPath) {
                NavigateToNode(currentPath);
            }
            mouse.Handled = true;
        }
    }
}
