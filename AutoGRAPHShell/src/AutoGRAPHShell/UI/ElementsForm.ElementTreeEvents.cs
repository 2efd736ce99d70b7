/*
 * Handles events from the element tree on this form: custom drawing of the flag column, node
 * images and footer, cell edits, validation, focus and collapse gating, sorting and drag-over. The
 * drawing handlers read the anchor node, the focused node and the canPaste flag, which other code
 * of the form sets, to decide what to paint. Edits in the address and value columns go to
 * ApplyRegistryProperty, and serial number edits go to ApplySerialNumber after a permission check.
 * Focus changes and collapses that would leave the focused node are allowed only when
 * ApplySettings returns true.
 */
namespace AutoGRAPHShell.UI
{
    using AGInterfaces;
    using AGInterfaces.Extenders;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Nodes;
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using TKCommon;

    public partial class ElementsForm : CustomSetupForm
    {
        /// <summary>
        /// Paints a marker in the flag column from the visible indices of the anchor, focused and
        /// drawn rows. With anchor 2 and focused 5, row 2 gets iconHot, rows 3 and 4 iconPressed
        /// and row 5 iconDisabled. iconPressed appears only when the anchor is above the focused
        /// row, so with anchor 5 and focused 2 the rows between get no icon. When anchor and focus
        /// are the same row it gets iconNormal.
        /// </summary>
        private void DrawTreeLineImage(object sender, CustomDrawNodeCellEventArgs e)
        {
            TreeList treeList = (TreeList)sender;
            if (e.Node == null)
            {
                return;
            }
            TreeListNode focusedNode = treeList.FocusedNode;
            if ((focusedNode == null) || (this.anchorNode == null))
            {
                return;
            }
            if (e.Column != this.elementFlagColumn)
            {
                return;
            }
            int drawnNodeIndex = this.elementTree.GetVisibleIndexByNode(e.Node);
            int focusedIndex = this.elementTree.GetVisibleIndexByNode(treeList.FocusedNode);
            int anchorIndex = this.elementTree.GetVisibleIndexByNode(this.anchorNode);
            Image image = null;
            if ((anchorIndex == drawnNodeIndex) && (drawnNodeIndex == focusedIndex))
            {
                image = this.iconNormal;
            }
            else if (anchorIndex == drawnNodeIndex)
            {
                image = this.iconHot;
            }
            else if ((anchorIndex < drawnNodeIndex) && (drawnNodeIndex < focusedIndex))
            {
                image = this.iconPressed;
            }
            else if (drawnNodeIndex == focusedIndex)
            {
                image = this.iconDisabled;
            }
            if (image == null)
            {
                return;
            }
            // The lock keeps two threads from drawing the same Image instance at once.
            lock (image)
            {
                Rectangle bounds = e.Bounds;
                // The image is centred horizontally and cropped to the cell height around its
                // vertical centre. For a 16x16 icon in a 40x20 cell, the destination starts at
                // Left+12 and the source starts at y = (16-20)/2 = -2.
                e.Graphics.DrawImage(image, new Rectangle(bounds.Left + ((bounds.Width - image.Width) / 2), bounds.Top, image.Width, bounds.Height), new Rectangle(0, (image.Height - bounds.Height) / 2, image.Width, bounds.Height), GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Builds the footer only when a Division node has focus, counting its direct children by
        /// type.
        /// </summary>
        private void UpdateFooterText(object sender, CustomDrawFooterCellEventArgs e)
        {
            TreeList treeList = (TreeList)sender;
            TreeListNode focusedNode = treeList.FocusedNode;
            if (focusedNode == null)
            {
                return;
            }
            ElementTreeViewNode focusedRecord = (ElementTreeViewNode)treeList.GetDataRecordByNode(focusedNode);
            if ((focusedRecord == null) || (focusedRecord.Type != GroupNodeType.Division))
            {
                return;
            }
            // Each child's Type is used as an array index, so every child type must cast to 0, 1
            // or 2. Only the counts at indices 0 and 1 are shown, and index 2 is counted but not
            // displayed.
            int[] counts = new int[3];
            foreach (TreeListNode child in focusedNode.Nodes)
            {
                ElementTreeViewNode node = (ElementTreeViewNode)treeList.GetDataRecordByNode(child);
                counts[(int)node.Type]++;
            }
            // If neither shown count is above zero the footer text is empty.
            string footerText = string.Empty;
            if (counts[0] > 0)
            {
                footerText = string.Format(StringDecoder.DecodeString("", 60764), this.str_Groups, counts[0]);
            }
            if (counts[1] > 0)
            {
                // The separator is added only when the first part was written, so a footer with
                // only the second count has no leading separator.
                if (!string.IsNullOrWhiteSpace(footerText))
                {
                    footerText += StringDecoder.DecodeString("", 57378);
                }
                footerText += string.Format(StringDecoder.DecodeString("", 60764), this.currentCaption, counts[1]);
            }
            e.Text = footerText;
        }

        private void OnRefreshButtonClick(object sender, ItemClickEventArgs e)
        {
            this.closeButton.PerformClick();
        }

        /// <summary>
        /// Each column gets its own handler. A name edit refreshes the selection state, while the
        /// address and value edits are stored as registry properties on the edited node.
        /// </summary>
        private void HandleCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column == this.nameColumn)
            {
                this.UpdateSelectionState(true, false);
                return;
            }
            if (e.Column == this.addressColumn)
            {
                this.ApplyRegistryProperty(StringDecoder.DecodeString("", 57682), e.Value, e.Node);
                return;
            }
            if (e.Column == this.elementValueColumn)
            {
                this.ApplyRegistryProperty(StringDecoder.DecodeString("", 63448), e.Value, e.Node);
                return;
            }
            if (e.Column != this.serialNoColumn)
            {
                return;
            }
            // A non-decimal value, such as a cleared editor, leaves serialNo null. decimal.ToInt32
            // truncates toward zero and throws OverflowException outside the int range.
            int? serialNo = null;
            if (e.Value is decimal)
            {
                serialNo = decimal.ToInt32((decimal)e.Value);
            }
            // Clearing the serial number is always applied. A new number is applied only if the
            // administration allows editing that device.
            if (!serialNo.HasValue || this.administration.CanEditDevice(serialNo.Value))
            {
                this.ApplySerialNumber(serialNo, e.Node);
                return;
            }
            // When editing is refused, the previous serial number is written back to the data
            // record and the event value, and the row is redrawn so the editor shows it.
            ElementTreeViewNode elementNode = this.GetElementNode(e.Node);
            int? previousSerialNo = GetSerialNumber(elementNode);
            elementNode.SerialNo = previousSerialNo;
            e.Value = previousSerialNo;
            this.elementTree.RefreshNode(e.Node);
        }

        private void HandleBeforeFocusNode(object sender, BeforeFocusNodeEventArgs e)
        {
            // When ApplySettings returns false, the focused node stays where it is.
            e.CanFocus = this.ApplySettings(false, false);
        }

        private void HandleBeforeCollapse(object sender, BeforeCollapseEventArgs e)
        {
            // The check runs only when the focused node lies inside the subtree being collapsed,
            // because only then would collapsing move the focus.
            if (this.elementTree.FocusedNode.HasAsParent(e.Node))
            {
                e.CanCollapse = this.ApplySettings(false, false);
            }
        }

        /// <summary>
        /// Orders nodes first by Type. Ties are broken by the comparer for the sorted column, then
        /// by every other comparer in CompareNodes index order, skipping the sorted column's
        /// comparer. CompareNodes needs an entry for each column AbsoluteIndex.
        /// </summary>
        private void HandleCompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            TreeList treeList = (TreeList)sender;
            ElementTreeViewNode node1 = (ElementTreeViewNode)treeList.GetDataRecordByNode(e.Node1);
            ElementTreeViewNode node2 = (ElementTreeViewNode)treeList.GetDataRecordByNode(e.Node2);
            int comparison = node1.Type.CompareTo(node2.Type);
            if (comparison != 0)
            {
                // Only the type comparison is negated for descending order, and the column
                // comparisons are passed through unchanged.
                if (e.SortOrder == SortOrder.Descending)
                {
                    comparison = -comparison;
                }
            }
            else
            {
                comparison = ElementTreeViewNode.CompareNodes[e.Column.AbsoluteIndex](node1, node2);
                if (comparison == 0)
                {
                    for (int i = 0; i < ElementTreeViewNode.CompareNodes.Length; i++)
                    {
                        if (i == e.Column.AbsoluteIndex)
                        {
                            continue;
                        }
                        comparison = ElementTreeViewNode.CompareNodes[i](node1, node2);
                        if (comparison != 0)
                        {
                            break;
                        }
                    }
                }
            }
            e.Result = comparison;
        }

        /// <summary>
        /// Replaces the default node images only while canPaste is set, and never for the root node
        /// or a node without an ElementTreeViewNode record.
        /// </summary>
        private void HandleCustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            if (!this.canPaste)
            {
                return;
            }
            ElementTreeViewNode tag = ((TreeList)sender).GetDataRecordByNode(e.Node) as ElementTreeViewNode;
            if ((tag == null) || (tag.Type == GroupNodeType.Root))
            {
                return;
            }
            // Setting Handled stops the tree from drawing its own images, so this method must also
            // draw the state image below.
            e.Handled = true;
            DevExpress.Utils.ImageCollection selectImageList = (DevExpress.Utils.ImageCollection)this.elementTree.SelectImageList;
            if (selectImageList != null)
            {
                Image nodeImage = (e.SelectImageIndex >= 0) ? selectImageList.Images[e.SelectImageIndex] : null;
                switch (tag.Type)
                {
                    case GroupNodeType.Division:
                    {
                        Image divisionImage = selectImageList.Images[StringDecoder.DecodeString("", 63292)];
                        if (divisionImage != null)
                        {
                            lock (divisionImage)
                            {
                                // The division image fills a 16x16 box, and the node's own image
                                // is drawn over it as a smaller tinted inset.
                                e.Graphics.DrawImage(divisionImage, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, 0x10, 0x10), 0, 0, divisionImage.Width, divisionImage.Height, GraphicsUnit.Pixel);
                                if (nodeImage != null)
                                {
                                    lock (nodeImage)
                                    {
                                        float scale = 0.5f;
                                        this.grayImageAttributes.SetColorMatrix(ColorExtenders.getColorMatrix(tag.hue));
                                        // With scale 0.5 the inset offset is 1.5 and its size is
                                        // 16-3 = 13. At X=10 the inset starts at x=(int)11.5=11
                                        // and is 13x13 pixels.
                                        e.Graphics.DrawImage(nodeImage, new Rectangle((int)(e.SelectImageLocation.X + (3f * scale)), (int)(e.SelectImageLocation.Y + (5f * scale)), (int)(0x10 - (6f * scale)), (int)(0x10 - (6f * scale))), 0, 0, nodeImage.Width, nodeImage.Height, GraphicsUnit.Pixel, this.grayImageAttributes);
                                    }
                                }
                            }
                        }
                        break;
                    }
                    case GroupNodeType.Device:
                        if (nodeImage != null)
                        {
                            lock (nodeImage)
                            {
                                // The shared grayImageAttributes is reset to this node's hue
                                // before each draw, so its colour matrix always comes from the
                                // last node painted.
                                this.grayImageAttributes.SetColorMatrix(ColorExtenders.getColorMatrix(tag.hue));
                                e.Graphics.DrawImage(nodeImage, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, 0x10, 0x10), 0, 0, nodeImage.Width, nodeImage.Height, GraphicsUnit.Pixel, this.grayImageAttributes);
                            }
                        }
                        break;
                }
            }
            DevExpress.Utils.ImageCollection stateImageList = (DevExpress.Utils.ImageCollection)this.elementTree.StateImageList;
            if (stateImageList == null)
            {
                return;
            }
            Image stateImage = (e.StateImageIndex >= 0) ? stateImageList.Images[e.StateImageIndex] : null;
            if (stateImage == null)
            {
                return;
            }
            lock (stateImage)
            {
                // The state image is drawn at its natural size at the location the tree supplies.
                e.Graphics.DrawImage(stateImage, e.StateImageLocation);
            }
        }

        private void HandleCustomDrawColumnHeader(object sender, CustomDrawColumnHeaderEventArgs e)
        {
        }

        /// <summary>
        /// Applies only while the name column has focus. A value that is not a string is treated as
        /// null and rejected like an empty or whitespace name.
        /// </summary>
        private void HandleValidateName(object sender, BaseContainerValidateEditorEventArgs e)
        {
            if (((TreeList)sender).FocusedColumn != this.nameColumn)
            {
                return;
            }
            if (!string.IsNullOrWhiteSpace(e.Value as string))
            {
                return;
            }
            e.Valid = false;
            e.ErrorText = this.str_EmptyNameError;
        }

        private void HandleRefreshRequested(object sender, EventArgs e)
        {
            // Reapplies the find filter to the tree that raised the refresh.
            ApplyFindFilter((TreeList)sender);
        }

        /// <summary>
        /// Drops are accepted only onto Division nodes. Dragged tree nodes are moved and dropped
        /// files are copied, and anything else keeps the None effect set first.
        /// </summary>
        private void HandleDragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            TreeListNode node = this.GetNodeUnderCursor((TreeList)sender, e.KeyState);
            if (node == null)
            {
                return;
            }
            if (this.GetElementNode(node).Type != GroupNodeType.Division)
            {
                return;
            }
            if (e.Data.GetDataPresent(typeof(TreeListNode)))
            {
                e.Effect = DragDropEffects.Move;
                return;
            }
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }
    }
}
