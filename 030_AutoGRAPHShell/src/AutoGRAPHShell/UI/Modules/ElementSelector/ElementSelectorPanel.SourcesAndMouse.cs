/*
 * Builds the per-source child nodes under a tree node and handles the mouse gestures of the
 * element tree. PopulateElementNodes asks the shell's device selector for a node's sources, merges
 * them into one entry per source type when grouping is on, or otherwise drops those older than a
 * week-based cutoff, then rebuilds the node's children. The mouse handlers share the IsInitialized
 * flag: a qualifying left press arms it, HandleDragMove starts a copy drag while it is set and
 * clears it afterwards, and HandleContextMenuMouseDown clears it on every press.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI.DataSources;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Returns false and leaves the existing children untouched when no source would be shown;
        /// only when at least one passes does it delete the old children and append new ones. The
        /// list is indexed by tree node Id, so nodes[parentNode.Id] is the parent's record.
        /// </summary>
        private bool PopulateElementNodes(List<ElementTreeListNode> nodes, TreeListNode parentNode, bool groupBySource, bool usePeriod, int periodWeeks, AGInterfaces.IAutoGRAPHShell shell)
        {
            SourceInfo[] sources = shell.DeviceSelector.GetSourcesInfo(nodes[parentNode.Id].GUID);
            DateTime cutoffTime = DateTime.MinValue;

            // Grouping merges the sources per type, keeping a count and the database GUID of the
            // newest. For example, two sources of type 1 and one of type 3 become two entries with
            // filesCount 2 and 1. The merged entries keep the default DateTime.MinValue, so they
            // pass the MinValue cutoff and are later named with the period-mode format.
            if (groupBySource || ShowSourcesItem.Checked)
            {
                if (sources != null && sources.Length != 0)
                {
                    int[] counts = new int[sourceTypes.Length];
                    DateTime[] latest = new DateTime[sourceTypes.Length];
                    Guid[] guids = new Guid[sourceTypes.Length];
                    foreach (SourceInfo source in sources)
                    {
                        int typeIndex = (int)source.sourceType;
                        counts[typeIndex]++;
                        if (latest[typeIndex] < source.dateTime)
                        {
                            latest[typeIndex] = source.dateTime;
                            guids[typeIndex] = source.dataBaseGuid;
                        }
                    }

                    // Sized by the number of types that occurred, so the second loop fills every
                    // slot exactly once.
                    sources = new SourceInfo[counts.Count(count => count != 0)];
                    int position = 0;
                    for (int typeIndex = 0; typeIndex < counts.Length; typeIndex++)
                    {
                        if (counts[typeIndex] != 0)
                        {
                            sources[position++] = new SourceInfo
                            {
                                sourceType = (SourceType)typeIndex,
                                filesCount = counts[typeIndex],
                                dataBaseGuid = guids[typeIndex]
                            };
                        }
                    }
                }
            }
            else if (usePeriod)
            {
                // The cutoff counts back from the start of today so the period includes today.
                // With periodWeeks = 2 it is today minus 13 days.
                cutoffTime = DateTime.Today.AddDays(1 - 7 * periodWeeks);
            }

            // The same date and show filter as the loop below, checked first so the children are
            // only deleted when a replacement exists.
            if (sources == null || sources.Length == 0 || !sources.Any(source => source.dateTime >= cutoffTime && SourceParameters[(int)source.sourceType - 1].show))
            {
                return false;
            }

            DeleteChildNodes(nodes, parentNode);
            ImageCollection images = (ImageCollection)ElementTree.SelectImageList;
            int imageIndex = images.Images.IndexOf(images.Images[StringResolver.Decode("", 58303)]);
            // Sorting is suspended while nodes are appended and resumed by EndSort once all are
            // added.
            ElementTree.BeginSort();
            bool hasError = false;
            foreach (SourceInfo source in sources)
            {
                if (source.dateTime < cutoffTime)
                {
                    continue;
                }

                int paramIndex = (int)source.sourceType - 1;
                if (SourceParameters[paramIndex].show)
                {
                    // The ID is taken from the list before the new node is appended.
                    int id = nodes.Cast<ElementTreeListNode>().ToList().GetUniqueID();
                    TreeListNode treeNode = ElementTree.AppendNode(new ElementTreeListNode(), parentNode);
                    // AppendNode adds a record to the bound list, and the record at the new node's
                    // Id is then filled in.
                    ElementTreeListNode node = nodes[treeNode.Id];
                    node.sourceInfo = source;
                    // After one format failure, later nodes get str_Error without trying the
                    // format again.
                    if (!hasError)
                    {
                        try
                        {
                            // A MinValue date marks a merged entry, so its name uses the file
                            // count. Otherwise the date is written twice, once with FilterText and
                            // once with FilterPattern.
                            node.Name = source.dateTime == DateTime.MinValue ? string.Format(SourceParameters[paramIndex].formatInPeriodMode, source.filesCount) : string.Format(SourceParameters[paramIndex].formatInFilesMode, source.dateTime.ToString(FilterText), source.dateTime.ToString(FilterPattern));
                        }
                        catch
                        {
                            hasError = true;
                            node.Name = str_Error;
                        }
                    }
                    else
                    {
                        node.Name = str_Error;
                    }
                    node.ID = id;
                    node.Type = GroupNodeType.Source;
                    node.ImageIndex = imageIndex;
                }
            }

            ElementTree.EndSort();
            return true;
        }

        /// <summary>
        /// Opens the setup form only on a Ctrl+click whose hit type is one of three listed values
        /// and whose focused node is not an element. For element type 2, group nodes are also
        /// excluded.
        /// </summary>
        private void HandleSetupClick(object sender, MouseEventArgs e)
        {
            if ((Control.ModifierKeys & Keys.Control) != Keys.Control)
            {
                return;
            }

            TreeListHitInfo hitInfo = ElementTree.CalcHitInfo(e.Location);
            if (hitInfo.HitInfoType != (HitInfoType)12 && hitInfo.HitInfoType != (HitInfoType)15 && hitInfo.HitInfoType != (HitInfoType)14)
            {
                return;
            }

            ElementTreeListNode node = ElementTree.GetDataRecordByNode(ElementTree.FocusedNode) as ElementTreeListNode;
            if (node == null || node.Type == GroupNodeType.Element)
            {
                return;
            }

            if (elementType == (ElementType)2 && node.Type == GroupNodeType.Group)
            {
                return;
            }

            Shell.ShowSetupForm(elementType, ResolveNodeGuid(node));
        }

        /// <summary>
        /// For element type 3 only, a plain left press on one of the same three hit types arms
        /// IsInitialized, which HandleDragMove needs before it starts a drag.
        /// </summary>
        private void HandleColumnHeaderMouseDown(object sender, MouseEventArgs e)
        {
            if (elementType != (ElementType)3)
            {
                return;
            }

            TreeList tree = (TreeList)sender;
            // Only a regular tree state and an existing focused node can arm the drag.
            if (e.Button != MouseButtons.Left || tree.State != TreeListState.Regular || tree.FocusedNode == null)
            {
                return;
            }

            TreeListHitInfo hitInfo = tree.CalcHitInfo(e.Location);
            if (hitInfo.HitInfoType == (HitInfoType)12 || hitInfo.HitInfoType == (HitInfoType)15 || hitInfo.HitInfoType == (HitInfoType)14)
            {
                IsInitialized = true;
            }
        }

        private void HandleDragMove(object sender, MouseEventArgs e)
        {
            TreeList tree = (TreeList)sender;
            // A drag starts only with the left button down, tree state 7 and the armed flag. It
            // carries a new copy of the shell's node info.
            if (e.Button == MouseButtons.Left && tree.State == (TreeListState)7 && IsInitialized)
            {
                ElementTreeListNode node = (ElementTreeListNode)tree.GetDataRecordByNode(tree.FocusedNode);
                if (node.GUID != Guid.Empty && (node.Type == GroupNodeType.Element || node.Type == GroupNodeType.Group))
                {
                    GroupOrElementInfo info = Shell.GetElementNodeInfo(elementType, node.GUID);
                    tree.DoDragDrop(new GroupOrElementInfo
                    {
                        Type = info.Type,
                        GUID = info.GUID,
                        Name = info.Name,
                        Parent = info.Parent,
                        Children = info.Children
                    }, DragDropEffects.Copy);
                    // DoDragDrop returns once the drop ends, and clearing the flag here stops a
                    // second drag on the same press.
                    IsInitialized = false;
                }
            }

            // The column check below runs on every mouse move, armed or not, while the columns
            // edit form exists.
            if (ColumnsEditForm == null)
            {
                return;
            }

            // Control.MousePosition is in screen coordinates and is converted to tree client
            // coordinates before hit testing. Hit type 4 passes the column under the cursor, and
            // any other hit type passes null.
            Point point = ElementTree.PointToClient(Control.MousePosition);
            TreeListHitInfo hitInfo = ElementTree.CalcHitInfo(point);
            if (hitInfo.HitInfoType == (HitInfoType)4)
            {
                ColumnsEditForm.HighlightColumn(hitInfo.Column);
            }
            else
            {
                ColumnsEditForm.HighlightColumn(null);
            }
        }

        private void SetColumnHeaderHighlight(TreeListColumn column, bool restore)
        {
            if (column != null)
            {
                // Restoring copies the header panel's fore color. Otherwise the color is red at
                // alpha 50.
                column.AppearanceHeader.ForeColor = restore ? ElementTree.Appearance.HeaderPanel.ForeColor : Color.FromArgb(50, Color.Red);
            }
        }

        public void HideEditForm()
        {
            // Needs ColumnsEditForm to be set.
            ColumnsEditForm.Close();
        }

        private void HandleContextMenuMouseDown(object sender, MouseEventArgs e)
        {
            TreeList tree = (TreeList)sender;
            if (e.Button == MouseButtons.Right && tree.State == TreeListState.Regular)
            {
                TreeListHitInfo hitInfo = tree.CalcHitInfo(e.Location);
                // A right press on one of four hit types focuses the node under the cursor first,
                // so the context menu acts on that node.
                if (hitInfo.HitInfoType == (HitInfoType)12 || hitInfo.HitInfoType == (HitInfoType)13 || hitInfo.HitInfoType == (HitInfoType)15 || hitInfo.HitInfoType == (HitInfoType)1)
                {
                    tree.FocusedNode = hitInfo.Node;
                    ContextMenu.ShowPopup(tree.PointToScreen(e.Location));
                }
                else if (hitInfo.HitInfoType == (HitInfoType)4 && !ColumnsEditItem.Checked)
                {
                    // A non-string tag becomes empty. The remove item is disabled only for the one
                    // tag value compared here.
                    string tag = hitInfo.Column.Tag is string ? (string)hitInfo.Column.Tag : string.Empty;
                    // The clicked column is kept in NameColumn for the header menu's commands.
                    NameColumn = hitInfo.Column;
                    RemoveItem.Enabled = tag != StringResolver.Decode("", 60442);
                    NodeMenu.ShowPopup(tree.PointToScreen(e.Location));
                }
            }

            // Every press handled here, with any button, clears the drag flag.
            IsInitialized = false;
        }

        private void HandleCustomDrawCheckBox(object sender, CustomDrawNodeCheckBoxEventArgs e)
        {
            // Negative Ids have no record in the list.
            if (e.Node == null || e.Node.Id < 0)
            {
                return;
            }

            List<ElementTreeListNode> nodes = ElementTree.DataSource as List<ElementTreeListNode>;
            if (nodes == null)
            {
                return;
            }

            // Setting Handled skips the default check box drawing for source nodes.
            if (nodes[e.Node.Id].Type == GroupNodeType.Source)
            {
                e.Handled = true;
            }
        }
    }
}
