/*
 * Paints the element tree's footer text and node icons, and runs text search over the tree. When
 * search text is present, the toolbar is shown and the filter item is checked,
 * FindNextMatchingNode filters the tree and stores the match total in SelectedIndex. Otherwise it
 * sets SelectedIndex to -1 and makes every node visible again. DrawFooterText reads that value to
 * choose between a match summary and details of the focused node. The toolbar handlers rerun that
 * pass and refocus a visible node, while FindAndFocusMatch steps through nodes in a circle,
 * forward or backward, to the next node whose name, number, identifier or serial number contains
 * the text.
 */
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.ElementSelector;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Fills the footer cell from SelectedIndex. A negative value means no filter pass is
        /// active, so the footer describes the focused node; otherwise it shows the match total and
        /// the focused node's foundIndex.
        /// </summary>
        private void DrawFooterText(object sender, CustomDrawFooterCellEventArgs e)
        {
            string txt = string.Empty;

            if (SelectedIndex < 0)
            {
                // The do/while(false) lets each case leave with break and still reach the single
                // assignment of e.Text below; a missing TreeList or focused node returns without
                // setting it.
                do
                {
                    if (!(sender is TreeList tl)) { return; }
                    TreeListNode fNode = tl.FocusedNode;
                    if (fNode == null) { return; }
                    ElementTreeListNode tNode = (ElementTreeListNode)tl.GetDataRecordByNode(fNode);

                    if (tNode.Type == GroupNodeType.Group)
                    {
                        // Indexed by the numeric value of GroupNodeType, so every child type must
                        // convert to 0, 1 or 2. For example, a group holding 2 subgroups and 5
                        // items, 3 of them with state image 2, yields "Groups: 2, <caption> 3 of
                        // 5".
                        int[] counts = { 0, 0, 0 };
                        int chlCnt = 0;

                        foreach (TreeListNode chNode in fNode.Nodes)
                        {
                            tNode = (ElementTreeListNode)tl.GetDataRecordByNode(chNode);
                            counts[(int)tNode.Type]++;

                            if (tNode.Type != GroupNodeType.Item) { continue; }
                            // Only item children whose state image index is 2 count towards the
                            // first number of the item part.
                            if (chNode.StateImageIndex != 2) { continue; }
                            chlCnt++;
                        }

                        if (0 < counts[(int)GroupNodeType.Group])
                            txt = $"{str_Groups}: {counts[(int)GroupNodeType.Group]}";

                        if (0 < counts[(int)GroupNodeType.Item])
                        {
                            if (!string.IsNullOrWhiteSpace(txt)) { txt += ", "; }
                            txt += $"{GroupCaption} {chlCnt} {str_of} {counts[(int)GroupNodeType.Item]}";
                        }
                        break;
                    }

                    switch (elementType)
                    {
                        case ElementType.APRObjective:
                            {
                                // A legacy objective row has no details of its own to show here,
                                // so the footer describes its parent item instead.
                                if (tNode.Type == GroupNodeType.ObjectiveLegacy) { tNode = (ElementTreeListNode)tl.GetDataRecordByNode(fNode.ParentNode); }

                                // Number and serial number are added only when their columns are
                                // hidden, so the footer never repeats a value already visible in
                                // the row.
                                if (numberColumn.Visible == false)
                                {
                                    if (!string.IsNullOrWhiteSpace(tNode.Number)) { txt = $"{numberColumn.Caption}: {tNode.Number}"; }
                                }

                                if (!string.IsNullOrWhiteSpace(txt)) { txt += ", "; }

                                if (IdColumn.Visible == false && tNode.SerialNo != null)
                                {
                                    txt += $"{IdColumn.Caption}: {tNode.SerialNo}";
                                }

                                break;
                            }
                        case ElementType.ApparatusPush:
                            {
                                if (IdentifierColumn.Visible == false && !string.IsNullOrWhiteSpace(tNode.Identifier))
                                {
                                    txt = $"{IdentifierColumn.Caption}: {tNode.Identifier}";
                                }
                                break;
                            }
                    }
                } while (false);

                e.Text = txt;
                return;
            }

            // Filter mode: SelectedIndex holds the total that FilterNode returned during the last
            // pass.
            txt = $"{str_Found}: {SelectedIndex}";

            if (!(sender is TreeList senderTreeList)) { return; }
            if (!(senderTreeList.FocusedNode is TreeListNode focusedNode)) { return; }
            if (!(senderTreeList.GetDataRecordByNode(focusedNode) is ElementTreeListNode treeListNode)) { return; }
            // A foundIndex of 0 means the focused node is not a numbered match, so the current
            // position is left out.
            if (treeListNode.foundIndex > 0) { txt += $", {str_curr}: {treeListNode.foundIndex}"; }

            e.Text = txt;
        }
        /// <summary>
        /// Custom-paints the select and state images for every node except legacy objective rows
        /// and nodes without a record; those keep the tree's default drawing.
        /// </summary>
        private void DrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            if (!(sender is TreeList tl)) { return; }

            ElementTreeListNode tNode = tl.GetDataRecordByNode(e.Node) as ElementTreeListNode;

            if (tNode == null || tNode.Type == GroupNodeType.ObjectiveLegacy) { return; }

            // Set before any drawing, so default painting is suppressed even if the select image
            // list is missing and nothing is drawn below.
            e.Handled = true;

            do
            {
                if (!(ElementTree.SelectImageList is ImageCollection images)) { break; }

                // The status image wins. Failing that, a negative ImageIndex gives image 0 for
                // nodes with a non-empty GUID and no image for the rest; otherwise the indexed
                // image is used.
                Image im = tNode.statusImage ?? (tNode.ImageIndex < 0 ? (tNode.GUID == Guid.Empty ? null : images.Images[0]) : images.Images[tNode.ImageIndex]);

                switch (tNode.Type)
                {
                    case GroupNodeType.Group:
                        {
                            Image image = images.Images[8];

                            // Images are locked while drawn, so painting waits for any other code
                            // holding a lock on the same Image object.
                            lock (image) { e.Graphics.DrawImage(image, e.SelectImageLocation); }

                            if (im == null) { break; }

                            lock (im)
                            {
                                const float szImRatio = 32f;
                                // Insets scale with the image width measured against 32 px. A
                                // 32×32 image gives ratio 1 and is drawn at offset (3, 5) with
                                // size 26×26. A 16×16 image gives ratio 0.5, offsets 1.5 and 2.5
                                // truncated to (1, 2), and size 13×13.
                                float ratio = (im.Width / szImRatio);

                                // ImageAttributeSet is shared by every node, so its color matrix
                                // is reset from the node's hue right before each draw.
                                ImageAttributeSet.SetColorMatrix(tNode.hue.getColorMatrix());
                                e.Graphics.DrawImage(im, new Rectangle((int)(e.SelectImageLocation.X + 3 * ratio), (int)(e.SelectImageLocation.Y + 5 * ratio),
                                    (int)(im.Width - 6 * ratio), (int)(im.Height - 6 * ratio)), 0, 0, im.Width, im.Height, GraphicsUnit.Pixel, ImageAttributeSet);
                            }
                            break;
                        }
                    case GroupNodeType.Item:
                        {
                            if (im == null) { break; }

                            lock (im)
                            {
                                ImageAttributeSet.SetColorMatrix(tNode.hue.getColorMatrix());
                                // Item images are drawn at their natural size at the select image
                                // location, tinted by the hue matrix.
                                e.Graphics.DrawImage(im, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, im.Width, im.Height), 0, 0, im.Width, im.Height, GraphicsUnit.Pixel, ImageAttributeSet);
                            }
                            break;
                        }
                }
            } while (false);

            do
            {
                // The state image is drawn at its own location whether or not a select image was
                // painted.
                if (!(ElementTree.StateImageList is ImageCollection images)) { break; }

                Image im = e.StateImageIndex < 0 ? null : images.Images[e.StateImageIndex];

                if (im != null) { e.Graphics.DrawImage(im, e.StateImageLocation); }
            } while (false);
        }

        /// <summary>
        /// Shows or hides the search toolbar, moves keyboard focus to the search box, then reruns
        /// the filter pass so hiding the toolbar restores every node.
        /// </summary>
        private void ToggleToolbarVisibility(object sender, ItemClickEventArgs e)
        {
            ToolBar.Visible = SearchToggleItem.Checked;
            FindTextItem.Links[0].Focus();
            ElementTree.FocusedNode = FindNextMatchingNode(ElementTree.FocusedNode);
            ElementTree.MakeNodeVisible(ElementTree.FocusedNode);
        }
        private void CommitActiveEditor(object sender, EventArgs e)
        {
            // Pushes the text typed in the active bar editor into its EditValue, which
            // FindNextMatchingNode reads.
            MenuBarManager.ActiveEditItemLink.PostEditor();
        }
        private void SelectNextMatch(object sender, ItemClickEventArgs e)
        {
            ElementTree.FocusedNode = FindNextMatchingNode(ElementTree.FocusedNode);
            ElementTree.MakeNodeVisible(ElementTree.FocusedNode);
        }
        private void ClearSearchText(object sender, ButtonPressedEventArgs e) { FindTextItem.EditValue = null; }
        private void RefreshMatchSelection(object sender, EventArgs e)
        {
            ElementTree.FocusedNode = FindNextMatchingNode(ElementTree.FocusedNode);
            ElementTree.MakeNodeVisible(ElementTree.FocusedNode);
        }

        /// <summary>
        /// Rebuilds node visibility for the current search text and returns the node to focus. It
        /// returns sNode when still visible and otherwise the first visible row; an empty tree
        /// returns sNode unchanged.
        /// </summary>
        TreeListNode FindNextMatchingNode(TreeListNode sNode)
        {
            TreeListNode fNode = ElementTree.Nodes.FirstNode;

            if (fNode == null) { return sNode; }

            string sWord = FindTextItem.EditValue as string;
            bool dir = (!string.IsNullOrEmpty(sWord));

            // The previous/next match buttons are enabled only while there is text to search for.
            ExpandAllItem.Enabled = dir;
            CollapseAllItem.Enabled = dir;

            // BeginUpdate/EndUpdate batch all visibility changes into one repaint.
            ElementTree.BeginUpdate();

            if (dir && ToolBar.Visible && ActiveFilterItem.Checked)
            {
                SelectedIndex = 0;
                int opcePr = 0;

                // HandleBeforeExpand is detached while FilterNode runs and reattached afterwards,
                // so node expansion during the pass does not trigger that handler.
                ElementTree.BeforeExpand -= HandleBeforeExpand;
                foreach (TreeListNode chNode in ElementTree.Nodes) { SelectedIndex += FilterNode(ElementTree, chNode, sWord, ref opcePr); }
                ElementTree.BeforeExpand += HandleBeforeExpand;
            }
            else
            {
                SelectedIndex = -1;

                TreeListNode cNode = fNode;
                // Starts from the node after the first and ends only when FindNextVisibleNode
                // returns to the first node, so the first node is handled last. Each visited node
                // is made visible and its foundIndex is cleared.
                do
                {
                    cNode = FindNextVisibleNode(cNode);
                    cNode.Visible = true;

                    ElementTreeListNode tNode = (ElementTreeListNode)ElementTree.GetDataRecordByNode(cNode);
                    tNode.foundIndex = 0;

                    if (tNode.Type != GroupNodeType.Item) { continue; }

                    // Children of items are not visited by the walk, so they are unhidden here
                    // directly.
                    foreach (TreeListNode chNode in cNode.Nodes) { chNode.Visible = true; }
                } while (cNode != fNode);
            }

            ElementTree.EndUpdate();
            if (sNode == null || !sNode.Visible) { return ElementTree.GetNodeByVisibleIndex(0); }
            return sNode;
        }
        private void FindAndFocusMatch(object sender, ItemClickEventArgs e)
        {
            // CollapseAllItem steps forward and the other button steps backward.
            bool forward = e.Item == CollapseAllItem;
            TreeListNode sNode = ElementTree.FocusedNode;

            // Starting on a legacy objective row, one step is taken first so the search starts
            // from an item or group.
            if (((ElementTreeListNode)ElementTree.GetDataRecordByNode(sNode)).Type == GroupNodeType.ObjectiveLegacy)
            {
                sNode = forward ? FindNextVisibleNode(sNode) : FindPreviousMatchingNode(sNode);
            }

            string sWord = FindTextItem.EditValue as string;
            if (string.IsNullOrEmpty(sWord)) { return; }

            bool found = false;
            TreeListNode cNode = sNode;
            // The walk may come all the way back to sNode, and sNode is tested before the loop
            // ends. A lone match at the starting node is therefore found after a full circle, and
            // the warning appears only when nothing matches.
            do
            {
                cNode = forward ? FindNextVisibleNode(cNode) : FindPreviousMatchingNode(cNode);

                if (NodeMatchesSearch(ElementTree, cNode, sWord))
                {
                    found = true;
                    break;
                }
            } while (cNode != sNode);

            if (found)
            {
                ElementTree.FocusedNode = cNode;
                return;
            }

            XtraMessageBox.Show(str_ElementsNotFoundWarning, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        /// <summary>
        /// Case-insensitive substring test under the current culture, over name, number, identifier
        /// and serial number in that order.
        /// </summary>
        static bool NodeMatchesSearch(TreeList tl, TreeListNode fNode, string word)
        {
            ElementTreeListNode tNode = (ElementTreeListNode)tl.GetDataRecordByNode(fNode);

            if (tNode.Name.IndexOf(word, StringComparison.CurrentCultureIgnoreCase) >= 0) { return true; }
            // When Number is null the lifted comparison is false, so the check falls through to
            // the next field.
            if (tNode.Number?.IndexOf(word, StringComparison.CurrentCultureIgnoreCase) >= 0) { return true; }
            if (tNode.Identifier?.IndexOf(word, StringComparison.CurrentCultureIgnoreCase) >= 0) { return true; }
            return tNode.SerialNo.ToString().IndexOf(word, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }
        /// <summary>
        /// Steps to the node before cNode in depth-first order, wrapping to the end of the tree
        /// past the first root.
        /// </summary>
        TreeListNode FindPreviousMatchingNode(TreeListNode cNode)
        {
            GroupNodeType cType = ((ElementTreeListNode)ElementTree.GetDataRecordByNode(cNode)).Type;
            switch (cType)
            {
                case GroupNodeType.ObjectiveLegacy:
                    {
                        // Legacy objective rows step back to their parent item.
                        cNode = cNode.ParentNode;
                        break;
                    }
                default:
                    {
                        TreeListNode pNode = cNode.PrevNode;

                        if (pNode != null)
                        {
                            cNode = pNode;
                            // Descends only through groups with children, to the deepest last
                            // group or item; an item's children are never entered.
                            while (((ElementTreeListNode)ElementTree.GetDataRecordByNode(cNode)).Type == GroupNodeType.Group)
                            {
                                if (!cNode.HasChildren) { break; }
                                cNode = cNode.LastNode;
                            }
                        }
                        else { cNode = cNode.ParentNode; }

                        break;
                    }
            }

            // A null result means cNode was the first root, so the walk wraps to the last root and
            // descends the same way.
            if (cNode != null) { return cNode; }

            cNode = ElementTree.Nodes.LastNode;

            while (((ElementTreeListNode)ElementTree.GetDataRecordByNode(cNode)).Type == GroupNodeType.Group && cNode.HasChildren) { cNode = cNode.LastNode; }

            return cNode;
        }
    }
}
