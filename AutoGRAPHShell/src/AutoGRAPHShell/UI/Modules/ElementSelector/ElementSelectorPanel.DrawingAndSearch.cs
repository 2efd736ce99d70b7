/*
 * Drives the element tree's footer, draws its node icons, and runs the text search that filters
 * the tree. FindNextMatchingNode is the only place that sets SelectedIndex and each record's
 * foundIndex. The footer handler then reads them: SelectedIndex of -1 means no filter is active,
 * and a value of zero or more is the number of matches. The search handlers all funnel into
 * FindNextMatchingNode, which walks the tree through ApplyFilterToNode and NodeMatchesFilter. The
 * icon handler paints group and object icons itself, tinted by each record's hue, and leaves
 * property rows to the control.
 */
using System;
using System.Drawing;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.ElementSelector;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Builds the footer text from the focused node while no filter is active, and from the
        /// match counts while one is. If the focused node is null, it returns before e.Text is
        /// assigned, so the footer keeps the text the event arguments already carried.
        /// </summary>
        private void OnCustomDrawFooterCell(object sender, CustomDrawFooterCellEventArgs e)
        {
            var footerText = string.Empty;

            if (SelectedIndex < 0)
            {
                TreeList treeList = (TreeList) sender;

                TreeListNode focusedNode = treeList.FocusedNode;

                if (focusedNode == null) return;

                var elementTreeListNode = (ElementTreeListNode) treeList.GetDataRecordByNode(focusedNode);

                if (elementTreeListNode.Type == GroupNodeType.Group)
                {
                    // Slots are indexed by the child's Type cast to int, so every child type must
                    // map to 0, 1 or 2. Slot 0 is reported as groups and slot 1 as objects.
                    var countsByType = new int[3];

                    var checkedCount = 0;

                    foreach (TreeListNode childNode in focusedNode.Nodes)
                    {
                        elementTreeListNode = (ElementTreeListNode) treeList.GetDataRecordByNode(childNode);

                        countsByType[(int) elementTreeListNode.Type]++;

                        if (elementTreeListNode.Type != GroupNodeType.Object) continue;

                        // Only object children whose state image index is 2 count toward the first
                        // number in the "N of M" part.
                        if (childNode.StateImageIndex != 2) continue;

                        checkedCount++;
                    }

                    // Example: a focused group with 2 subgroups and 5 objects, 3 of them at state
                    // index 2, gives "<groups>: 2, <objects label> 3 <of> 5".
                    if (countsByType[0] > 0) footerText = string.Format("{0}: {1}", str_Groups, countsByType[0]);

                    if (countsByType[1] > 0)
                    {
                        // The separator is added only when the groups part was written, so a group
                        // holding only objects gets no leading comma.
                        if (!string.IsNullOrWhiteSpace(footerText)) footerText += ", ";

                        footerText += $"{(ElementKind == ElementType.GeoFence ? str_GeoFences : str_MonitoringObjects)} {checkedCount} {str_of} {countsByType[1]}";
                    }
                }
                else
                {
                    switch (ElementKind)
                    {
                        case ElementType.Article:

                            // A property row has no number or serial of its own, so the footer
                            // shows those of its parent article.
                            if (elementTreeListNode.Type == GroupNodeType.Property)
                                elementTreeListNode =
                                    (ElementTreeListNode) treeList.GetDataRecordByNode(focusedNode.ParentNode);

                            // The number and serial appear in the footer only when their columns
                            // are hidden, so the values stay visible somewhere.
                            if (!numberColumn.Visible && !string.IsNullOrWhiteSpace(elementTreeListNode.Number))
                                footerText = string.Format("{0}: {1}", numberColumn.Caption,
                                    elementTreeListNode.Number);

                            if (!serialNoColumn.Visible && elementTreeListNode.SerialNo != null)
                            {
                                if (!string.IsNullOrWhiteSpace(footerText)) footerText += ", ";

                                footerText += string.Format("{0} - {1}",
                                    serialNoColumn.Caption, elementTreeListNode.SerialNo);
                            }

                            break;

                        case ElementType.Device:

                            if (!ElementColumn.Visible && !string.IsNullOrWhiteSpace(elementTreeListNode.Identifier))
                                footerText = string.Format("{0}: {1}", ElementColumn.Caption, elementTreeListNode.Identifier);

                            break;
                    }
                }
            }
            else
            {
                // SelectedIndex holds the total match count summed by ApplyFilterToNode.
                footerText = string.Format("{0}: {1}", str_Found, SelectedIndex);

                TreeListNode focusedNode = ((TreeList) sender).FocusedNode;

                if (focusedNode == null) return;

                ElementTreeListNode elementTreeListNode =
                    (ElementTreeListNode) ((TreeList) sender).GetDataRecordByNode(focusedNode);

                if (elementTreeListNode == null) return;

                // foundIndex is the 1-based position of this node among the matches, and 0 means
                // it did not match. So a count of 4 with the third match focused reads "<found>:
                // 4, <curr> 3".
                if (elementTreeListNode.foundIndex > 0)
                    footerText += $", {str_curr} {elementTreeListNode.foundIndex}";
            }

            e.Text = footerText;
        }

        /// <summary>
        /// Paints the select image for group and object rows and then the state image. It sets
        /// e.Handled so the tree does not draw its own images over them. Property rows and rows
        /// without an ElementTreeListNode return early and keep the default drawing.
        /// </summary>
        private void OnCustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            var traceListNode = ((TreeList) sender).GetDataRecordByNode(e.Node) as ElementTreeListNode;

            if (traceListNode == null || traceListNode.Type == GroupNodeType.Property) return;

            e.Handled = true;

            var selectImageList = (DevExpress.Utils.ImageCollection) treeList.SelectImageList;

            if (selectImageList != null)
            {
                var image = traceListNode.statusImage;

                // Image priority: the record's statusImage, then the collection image at
                // ImageIndex, then image 0. A record with an empty GUID and no index gets no image
                // at all.
                if (image == null)
                    image = traceListNode.ImageIndex >= 0
                        ? selectImageList.Images[traceListNode.ImageIndex]
                        : traceListNode.GUID == Guid.Empty
                            ? null
                            : selectImageList.Images[0];

                var drawnImage = image;
                switch (traceListNode.Type)
                {
                    case GroupNodeType.Group:
                    {
                        var unknownImage = selectImageList.Images["unknown.png"];

                        // The collection's Image instances are shared, so each draw locks on the
                        // image it uses to serialize access with any other code that locks on the
                        // same instance.
                        lock (unknownImage)
                        {
                            e.Graphics.DrawImage(unknownImage, e.SelectImageLocation);
                        }

                        if (drawnImage == null) break;

                        lock (drawnImage)
                        {
                            // Insets are scaled from a 32-pixel design. A 32-pixel image is drawn
                            // at (x+3, y+5) at 26x26 over the placeholder. A 16-pixel image gives
                            // a scale of 0.5, so it lands at (x+1, y+2) at 13x13 after truncation.
                            var scaleUnit = drawnImage.Width / 32f;

                            // TintAttributes is one shared object, so its color matrix is reset
                            // from this record's hue right before every draw.
                            TintAttributes.SetColorMatrix(ColorExtenders.getColorMatrix(traceListNode.hue));

                            var graphics = e.Graphics;

                            var point = e.SelectImageLocation;

                            var innerLeft = (int) (point.X + 3f * scaleUnit);

                            point = e.SelectImageLocation;

                            var innerTop = (int) (point.Y + 5f * scaleUnit);

                            var innerWidth = drawnImage.Width - 6f * scaleUnit;

                            var innerHeight = drawnImage.Height - 6f * scaleUnit;

                            graphics.DrawImage(drawnImage, new Rectangle(innerLeft, innerTop, (int) innerWidth, (int) innerHeight), 0, 0,
                                drawnImage.Width, drawnImage.Height, GraphicsUnit.Pixel, TintAttributes);
                        }

                        break;
                    }
                    case GroupNodeType.Object:
                    {
                        if (drawnImage == null) break;

                        lock (drawnImage)
                        {
                            TintAttributes.SetColorMatrix(ColorExtenders.getColorMatrix(traceListNode.hue));

                            var graphics = e.Graphics;

                            var point = e.SelectImageLocation;

                            var drawRectangle = new Rectangle(point.X, point.Y, drawnImage.Width, drawnImage.Height);

                            graphics.DrawImage(drawnImage, drawRectangle, 0, 0, drawnImage.Width, drawnImage.Height,
                                GraphicsUnit.Pixel, TintAttributes);
                        }

                        break;
                    }
                }
            }

            var imageCollection = (DevExpress.Utils.ImageCollection) treeList.StateImageList;

            if (imageCollection == null) return;

            // The state image is drawn after the select image, and only for a non-negative index
            // that resolves to an image.
            var stateImage = e.StateImageIndex >= 0 ? imageCollection.Images[e.StateImageIndex] : null;

            if (stateImage == null) return;

            e.Graphics.DrawImage(stateImage, e.StateImageLocation);
        }

        private void OnSearchBarItemClick(object sender, ItemClickEventArgs e)
        {
            // Shows or hides the search toolbar to match the find button, then focuses the search
            // box. It reapplies the filter, because FindNextMatchingNode only filters while the
            // toolbar is visible.
            ToolBar.Visible = FindItem.Checked;

            SearchItem.Links[0].Focus();

            treeList.FocusedNode = FindNextMatchingNode(treeList.FocusedNode);

            treeList.MakeNodeVisible(treeList.FocusedNode);
        }

        private void OnSearchEditPostEditor(object sender, EventArgs e)
        {
            // Commits the text being edited in the active bar editor so that SearchItem.EditValue
            // holds it.
            barManager.ActiveEditItemLink.PostEditor();
        }

        private void OnFindNextItemClick(object sender, ItemClickEventArgs e)
        {
            treeList.FocusedNode = FindNextMatchingNode(treeList.FocusedNode);

            treeList.MakeNodeVisible(treeList.FocusedNode);
        }

        private void OnSearchClearButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // With EditValue null, the next FindNextMatchingNode call takes the non-filter path
            // and makes every node visible again.
            SearchItem.EditValue = null;
        }

        private void OnFindNextEvent(object sender, EventArgs e)
        {
            treeList.FocusedNode = FindNextMatchingNode(treeList.FocusedNode);

            treeList.MakeNodeVisible(treeList.FocusedNode);
        }

        /// <summary>
        /// Recomputes the filter from the current search text rather than stepping to another
        /// match. It returns startNode if that node is still visible, otherwise the first visible
        /// node. An empty tree returns startNode untouched.
        /// </summary>
        private TreeListNode FindNextMatchingNode(TreeListNode startNode)
        {
            var firstNode = treeList.Nodes.FirstNode;

            if (firstNode == null) return startNode;

            var searchText = SearchItem.EditValue as string;

            var hasText = !string.IsNullOrEmpty(searchText);

            // Expand and collapse commands are enabled only while there is search text.
            ExpandAllItem.Enabled = hasText;

            CollapseAllItem.Enabled = hasText;

            // BeginUpdate and EndUpdate batch all visibility and expansion changes into one
            // repaint.
            treeList.BeginUpdate();

            // Filtering runs only when there is text, the toolbar is shown and the check-box mode
            // item is checked. Otherwise, the tree is fully restored.
            if (hasText && ToolBar.Visible && ShowCheckBoxesItem.Checked)
            {
                SelectedIndex = 0;

                var foundCounter = 0;

                // Detached while the filter expands groups itself, so those expansions do not run
                // HandleBeforeExpand. It is reattached right after.
                treeList.BeforeExpand -= HandleBeforeExpand;

                foreach (TreeListNode node in treeList.Nodes)
                    SelectedIndex += ApplyFilterToNode(treeList, node, searchText, ref foundCounter);

                treeList.BeforeExpand += HandleBeforeExpand;
            }
            else
            {
                SelectedIndex = -1;

                var node = firstNode;

                // The loop starts at the node after firstNode and processes firstNode last. It
                // ends only when FindNextSelectableNode returns firstNode again.
                do
                {
                    node = FindNextSelectableNode(node);

                    node.Visible = true;

                    var elementTreeListNode = (ElementTreeListNode) treeList.GetDataRecordByNode(node);

                    elementTreeListNode.foundIndex = 0;

                    if (elementTreeListNode.Type != GroupNodeType.Object) continue;

                    // Property rows under objects were hidden by a non-matching filter pass, so
                    // they are shown again here.
                    foreach (TreeListNode subNode in node.Nodes)
                        subNode.Visible = true;
                } while (node != firstNode);
            }

            treeList.EndUpdate();

            if (startNode == null || !startNode.Visible)
                startNode = treeList.GetNodeByVisibleIndex(0);

            return startNode;
        }

        /// <summary>
        /// Returns the number of matches in this node's subtree. It numbers each match through
        /// foundCounter in depth-first order, with a group numbered before its children. A node
        /// stays visible exactly when its own subtree count is above zero.
        /// </summary>
        private int ApplyFilterToNode(TreeList tree, TreeListNode node, string searchText, ref int foundCounter)
        {
            var foundCount = 0;

            var elementTreeListNode = (ElementTreeListNode) tree.GetDataRecordByNode(node);

            switch (elementTreeListNode.Type)
            {
                case GroupNodeType.Group:
                {
                    if (NodeMatchesFilter(tree, node, searchText))
                    {
                        foundCount++;

                        elementTreeListNode.foundIndex = ++foundCounter;
                    }
                    else
                    {
                        elementTreeListNode.foundIndex = 0;
                    }

                    var subNodesFound = 0;

                    foreach (TreeListNode item in node.Nodes)
                        subNodesFound += ApplyFilterToNode(tree, item, searchText, ref foundCounter);

                    // A group with matching descendants is expanded and its key is added to
                    // PanelItems. A group that was already expanded is left unchanged and not
                    // added.
                    if (subNodesFound > 0 && !node.Expanded)
                    {
                        node.Expanded = true;

                        PanelItems.Add(new ElementKey(elementTreeListNode));
                    }

                    // Example: for "bus", a group "Buses" matches (foundIndex 1) with children
                    // "Bus 7" (foundIndex 2) and "Van" (hidden). The group returns 2.
                    foundCount += subNodesFound;

                    break;
                }
                case GroupNodeType.Object:
                {
                    if (NodeMatchesFilter(tree, node, searchText))
                    {
                        foundCount++;

                        elementTreeListNode.foundIndex = ++foundCounter;

                        // Children of an object are not searched themselves: they are shown or
                        // hidden together with their object.
                        foreach (TreeListNode item in node.Nodes)
                            item.Visible = true;

                        break;
                    }

                    elementTreeListNode.foundIndex = 0;

                    foreach (TreeListNode item in node.Nodes)
                        item.Visible = false;

                    break;
                }
                case GroupNodeType.Property:

                    // Returns before the visibility assignment below, so property rows keep
                    // whatever visibility their object gave them.
                    return 0;
            }

            node.Visible = foundCount > 0;

            return foundCount;
        }

        /// <summary>
        /// Case-insensitive substring test under the current culture. It checks Name, then Number,
        /// then Identifier, then the text of SerialNo, and stops at the first hit. Name is used
        /// without a null check, while Number and Identifier are skipped when null.
        /// </summary>
        private static bool NodeMatchesFilter(TreeList tree, TreeListNode node, string searchText)
        {
            var elementTreeListNode =
                (ElementTreeListNode) tree.GetDataRecordByNode(node);

            if (elementTreeListNode.Name.IndexOf(searchText, StringComparison.CurrentCultureIgnoreCase) >= 0)
                return true;

            if (elementTreeListNode.Number != null &&
                elementTreeListNode.Number.IndexOf(searchText, StringComparison.CurrentCultureIgnoreCase) >= 0)
                return true;

            if (elementTreeListNode.Identifier != null &&
                elementTreeListNode.Identifier.IndexOf(searchText, StringComparison.CurrentCultureIgnoreCase) >= 0)
                return true;

            return elementTreeListNode.SerialNo.ToString()
                       .IndexOf(searchText, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }
    }
}
