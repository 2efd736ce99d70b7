/*
 * Handles the element tree's events: choosing an editor per cell, custom-drawing indicator
 * markers, footer counts and node icons, and turning cell edits into name, comment or
 * serial-number updates. Serial edits the admin may not make are rolled back by reading the stored
 * value back into the node and cell. Focus moves, and collapses that would hide the focused node,
 * go ahead only if SaveSettings succeeds. Sorting ranks nodes by type first, then by the sorted
 * column and the remaining comparers. The drawing handlers share highlightedNode, the
 * showStateImages flag and one colorMatrixAttributes object that is re-tinted before every tinted
 * draw.
 */
using AGInterfaces;
using AGInterfaces.Extenders;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI
{
    public partial class ElementsForm : CustomSetupForm {
        /// <summary>
        /// Only the group, serial-number and identifier columns get a custom editor; other columns
        /// keep whatever the tree assigns.
        /// </summary>
        private void OnGetCustomNodeCellEdit(object e, GetCustomNodeCellEditEventArgs f) {
            if (f.Column == this.groupColumn || f.Column == this.serialNoColumn || f.Column == this.identifierColumn) {
                ElementTreeViewNode elementTreeViewNode = this.GetElementNode(f.Node);
                // Non-Data or unresolved nodes get defaultEditor; for Data nodes the name and
                // identifier columns use nameEditor, and the serial column uses serialNoEditor
                // only when the node is not allowed and already has a serial, otherwise
                // groupSerialEditor.
                f.RepositoryItem = ((elementTreeViewNode != null && elementTreeViewNode.Type == GroupNodeType.Data) ? ((f.Column != this.serialNoColumn) ? this.nameEditor : ((!this.IsNodeAllowed(elementTreeViewNode) && elementTreeViewNode.SerialNo != null) ? this.serialNoEditor : this.groupSerialEditor)) : this.defaultEditor);
            }
        }
        private void OnCustomDrawNodeCell(object e, CustomDrawNodeCellEventArgs f) {
            TreeList treeList = (TreeList)e;
            TreeListNode node = f.Node;
            if (node != null) {
                TreeListNode focusedNode = treeList.FocusedNode;
                // Markers are drawn only when both a focused and a highlighted node exist, and
                // only in the indicator column.
                if (focusedNode != null && this.highlightedNode != null) {
                    if (f.Column == this.indicatorColumn) {
                        int visibleIndexByNode = this.elementTree.GetVisibleIndexByNode(node);
                        Image image = null;
                        int visibleIndexByNode2 = this.elementTree.GetVisibleIndexByNode(this.highlightedNode);
                        int visibleIndexByNode3 = this.elementTree.GetVisibleIndexByNode(focusedNode);
                        // Rows are compared by visible index, so a row matching both highlighted
                        // and focused gets focusedNodeIcon, a row matching only the highlight gets
                        // equalIndexIcon, and rows strictly between them get betweenIndexIcon,
                        // which can only happen when the highlight sits above the focus.
                        if (visibleIndexByNode2 == visibleIndexByNode && visibleIndexByNode == visibleIndexByNode3) {
                            image = this.focusedNodeIcon;
                        } else {
                            if (visibleIndexByNode2 == visibleIndexByNode) {
                                image = this.equalIndexIcon;
                            } else {
                                if (visibleIndexByNode2 < visibleIndexByNode && visibleIndexByNode < visibleIndexByNode3) {
                                    image = this.betweenIndexIcon;
                                } else {
                                    if (visibleIndexByNode == visibleIndexByNode3) {
                                        image = this.skinBitmapFourth;
                                    }
                                }
                            }
                        }
                        if (image != null) {
                            lock (image) {
                                // The image is centred horizontally and its source is cropped to
                                // the cell height around its middle; for a 16x20 image in a cell
                                // at left 100, width 24 and height 16, it draws at x 104 from
                                // source rows 2 to 18.
                                f.Graphics.DrawImage(image, new Rectangle(f.Bounds.Left + (f.Bounds.Width - image.Width) / 2, f.Bounds.Top, image.Width, f.Bounds.Height), new Rectangle(0, (image.Height - f.Bounds.Height) / 2, image.Width, f.Bounds.Height), GraphicsUnit.Pixel);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The footer text is set only when the focused record is a Directory; otherwise the footer
        /// keeps its default text.
        /// </summary>
        private void OnCustomDrawFooterCell(object e, CustomDrawFooterCellEventArgs f) {
            TreeListNode focusedNode = ((TreeList)e).FocusedNode;
            if (focusedNode != null) {
                ElementTreeViewNode elementTreeViewNode = (ElementTreeViewNode)((TreeList)e).GetDataRecordByNode(focusedNode);
                if (elementTreeViewNode != null && elementTreeViewNode.Type == GroupNodeType.Directory) {
                    // Each direct child's Type is used as an index into this array, so any Type
                    // value outside 0 to 2 would throw here.
                    int[] array = new int[3];
                    foreach (object obj in focusedNode.Nodes) {
                        TreeListNode treeListNode = (TreeListNode)obj;
                        ElementTreeViewNode elementTreeViewNode2 = (ElementTreeViewNode)((TreeList)e).GetDataRecordByNode(treeListNode);
                        array[(int)elementTreeViewNode2.Type]++;
                    }
                    string text = string.Empty;
                    // Only the counts at indexes 0 and 1 are shown; with 2 and 3 children they
                    // read as the groups caption (2), then the element caption (3), and the text
                    // stays empty when neither is present.
                    if (array[0] > 0) {
                        text = string.Format("{0} ({1})", this.str_Groups, array[0]);
                    }
                    if (array[1] > 0) {
                        if (!string.IsNullOrWhiteSpace(text)) {
                            text += ", ";
                        }
                        text += string.Format("{0} ({1})", this.elementCaption, array[1]);
                    }
                    f.Text = text;
                }
            }
        }
        /// <summary>
        /// The refresh command reuses the click handling of copyButton2.
        /// </summary>
        private void OnRefreshItemClick(object e, ItemClickEventArgs f) {
            this.copyButton2.PerformClick();
        }
        /// <summary>
        /// Each edited column is routed to exactly one update, and the early returns stop any
        /// further column checks.
        /// </summary>
        private void OnCellValueChanged(object e, CellValueChangedEventArgs f) {
            if (f.Column == this.focusedColumn) {
                this.UpdateSettingsView(true, false);
                return;
            }
            if (f.Column == this.groupColumn) {
                this.ApplyRegistryProperty("Name", f.Value, f.Node);
                return;
            }
            if (f.Column == this.identifierColumn) {
                this.ApplyRegistryProperty("Comment", f.Value, f.Node);
                return;
            }
            if (f.Column == this.serialNoColumn) {
                int? num;
                // decimal.ToInt32 truncates toward zero and throws OverflowException outside the
                // Int32 range, while any non-decimal value, such as a cleared cell, becomes a null
                // serial.
                if (f.Value is decimal) {
                    num = new int?(decimal.ToInt32((decimal)f.Value));
                } else {
                    num = null;
                }
                // Clearing the serial is always applied; a new number is applied only when
                // adminAccess allows editing that device.
                if (num == null || this.adminAccess.CanEditDevice(num.Value)) {
                    this.ApplySerialNumber(num, f.Node);
                    return;
                }
                // A denied edit is undone by reading the serial back from the node, writing it
                // into both the node and the cell value, and redrawing the row.
                ElementTreeViewNode elementTreeViewNode = this.GetElementNode(f.Node);
                int? newValue = this.GetSerialNumber(elementTreeViewNode);
                elementTreeViewNode.SerialNo = newValue;
                f.Value = newValue;
                this.elementTree.RefreshNode(f.Node);
            }
        }
        /// <summary>
        /// Returning false from SaveSettings keeps focus on the current node, so unsaved settings
        /// are never dropped by a focus change.
        /// </summary>
        private void OnBeforeFocusNode(object e, BeforeFocusNodeEventArgs f) {
            f.CanFocus = this.SaveSettings(false, false);
        }
        private void OnBeforeCollapse(object e, BeforeCollapseEventArgs f) {
            // Saving is required only when the node being collapsed is an ancestor of the focused
            // node, since only then would focus be hidden.
            if (this.elementTree.FocusedNode.HasAsParent(f.Node)) {
                f.CanCollapse = this.SaveSettings(false, false);
            }
        }
        private void OnCompareNodeValues(object e, CompareNodeValuesEventArgs f) {
            TreeList treeList = (TreeList)e;
            ElementTreeViewNode elementTreeViewNode = (ElementTreeViewNode)treeList.GetDataRecordByNode(f.Node1);
            ElementTreeViewNode elementTreeViewNode2 = (ElementTreeViewNode)treeList.GetDataRecordByNode(f.Node2);
            // Node type is the primary key, so nodes of different types never interleave, whatever
            // column is sorted.
            int num = elementTreeViewNode.Type.CompareTo(elementTreeViewNode2.Type);
            if (num == 0) {
                num = ElementTreeViewNode.CompareNodes[f.Column.AbsoluteIndex](elementTreeViewNode, elementTreeViewNode2);
                if (num == 0) {
                    int num2 = 0;
                    // Ties on the sorted column fall through the remaining comparers in array
                    // order, skipping the sorted column; sorting by column 2 tries 0, 1, 3 and so
                    // on until one differs.
                    while (num == 0 && num2 < ElementTreeViewNode.CompareNodes.Length) {
                        if (num2 != f.Column.AbsoluteIndex) {
                            num = ElementTreeViewNode.CompareNodes[num2](elementTreeViewNode, elementTreeViewNode2);
                        }
                        num2++;
                    }
                }
            } else {
                // Only the type result is negated for descending order; results within one type
                // are returned unchanged.
                if (f.SortOrder == SortOrder.Descending) {
                    num = -num;
                }
            }
            f.Result = num;
        }
        private void OnCustomDrawNodeImages(object e, CustomDrawNodeImagesEventArgs f) {
            if (!this.showStateImages) {
                return;
            }
            ElementTreeViewNode elementTreeViewNode = ((TreeList)e).GetDataRecordByNode(f.Node) as ElementTreeViewNode;
            // Face nodes and records that are not ElementTreeViewNode fall back to default
            // drawing; all other nodes set Handled and draw both their select and state images
            // here.
            if (elementTreeViewNode != null && elementTreeViewNode.Type != GroupNodeType.Face) {
                f.Handled = true;
                ImageCollection imageCollection = (ImageCollection)this.elementTree.SelectImageList;
                if (imageCollection != null) {
                    Image image = (f.SelectImageIndex >= 0) ? imageCollection.Images[f.SelectImageIndex] : null;
                    switch (elementTreeViewNode.Type) {
                    case GroupNodeType.Directory: {
                        // Directory nodes draw the lock_open image as a 16x16 base and overlay the
                        // tinted node image only when that base image exists.
                        Image image2 = imageCollection.Images["lock_open.png"];
                        if (image2 != null) {
                            lock (image2) {
                                f.Graphics.DrawImage(image2, new Rectangle(f.SelectImageLocation.X, f.SelectImageLocation.Y, 16, 16), 0, 0, image2.Width, image2.Height, GraphicsUnit.Pixel);
                                if (image != null) {
                                    lock (image) {
                                        // The shared attributes are re-tinted with this node's hue
                                        // immediately before each draw, so a tint never carries
                                        // over from a previous node.
                                        this.colorMatrixAttributes.SetColorMatrix(ColorExtenders.getColorMatrix(elementTreeViewNode.hue));
                                        // After int truncation the overlay lands 1 pixel right and
                                        // 2 pixels down, at 13x13, inside the 16x16 base.
                                        f.Graphics.DrawImage(image, new Rectangle((int)(f.SelectImageLocation.X + 3f * 0.5f), (int)(f.SelectImageLocation.Y + 5f * 0.5f), (int)(16f - 6f * 0.5f), (int)(16f - 6f * 0.5f)), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, this.colorMatrixAttributes);
                                    }
                                }
                            }
                        }
                        break;
                    }
                    case GroupNodeType.Data:
                        if (image != null) {
                            lock (image) {
                                this.colorMatrixAttributes.SetColorMatrix(ColorExtenders.getColorMatrix(elementTreeViewNode.hue));
                                f.Graphics.DrawImage(image, new Rectangle(f.SelectImageLocation.X, f.SelectImageLocation.Y, 16, 16), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, this.colorMatrixAttributes);
                            }
                        }
                        break;
                    }
                }
                // The state image is drawn for every handled node whatever its type, and a
                // negative index means none.
                ImageCollection imageCollection2 = (ImageCollection)this.elementTree.StateImageList;
                if (imageCollection2 != null) {
                    Image image3 = (f.StateImageIndex >= 0) ? imageCollection2.Images[f.StateImageIndex] : null;
                    if (image3 != null) {
                        lock (image3) {
                            f.Graphics.DrawImage(image3, f.StateImageLocation);
                        }
                    }
                }
            }
        }
        private void OnCustomDrawColumnHeader(object e, CustomDrawColumnHeaderEventArgs f) {
        }
        private void OnValidateNameEditor(object e, BaseContainerValidateEditorEventArgs f) {
            // Validation applies only while focusedColumn is the tree's focused column.
            if (((TreeList)e).FocusedColumn != this.focusedColumn) {
                return;
            }
            // A null, empty, whitespace-only or non-string value fails validation with
            // str_EmptyNameError.
            if (string.IsNullOrWhiteSpace(f.Value as string)) {
                f.Valid = false;
                f.ErrorText = this.str_EmptyNameError;
            }
        }
        /// <summary>
        /// The node filter is reapplied on every tree refresh.
        /// </summary>
        private void OnTreeRefresh(object e, EventArgs f) {
            this.ApplyFilterToNodes((TreeList)e);
        }
        private void OnTreeDragEnter(object e, DragEventArgs f) {
            // The effect starts as None, so drops are refused unless the node under the cursor is
            // a Directory.
            f.Effect = DragDropEffects.None;
            TreeListNode treeListNode = this.GetHitNode((TreeList)e, f.KeyState);
            if (treeListNode != null && this.GetElementNode(treeListNode).Type == GroupNodeType.Directory) {
                // Dragged tree nodes are checked first, so when both tree nodes and files are
                // present the effect is Move rather than Copy.
                if (f.Data.GetDataPresent(typeof(TreeListNode))) {
                    f.Effect = DragDropEffects.Move;
                    return;
                }
                if (f.Data.GetDataPresent(DataFormats.FileDrop)) {
                    f.Effect = DragDropEffects.Copy;
                }
            }
        }
    }
}
