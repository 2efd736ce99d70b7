/*
 * Handles drag-and-drop reordering, new-name generation and cell drawing for the parameter tree,
 * whose nodes carry DeviceParametersGroup tags; a tag that is a DeviceParameter marks a parameter,
 * and any other tag marks a group. The drop handler either moves the selected nodes under a new
 * parent or reorders them by index. RemoveEmptyGroups then deletes top-level groups left without
 * children. The name helpers pick the first free "New …" caption for new items.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.DeviceDataHandler;

namespace AutoGRAPHShell.UI.Modules.DeviceDataHandler
{   public partial class DeviceDataHandlerGrpComOptPrmsPropsSheet : ModuleControl, AGInterfaces.IWebLookups 
    {   private void OnParamTreeDragDrop(object sender, DragEventArgs e)
        {   if (e.Effect == DragDropEffects.Move)
            {   TreeList tree = (TreeList)sender;
                // Only a drop that lands on a node does anything, but the effect is still cleared
                // below.
                TreeListNode targetNode = GetNodeAtMouse(tree);
                if (targetNode != null)
                {   int index = -1;
                    // If nothing is selected or any selected node has children, the selection is
                    // treated as groups and may change parent; otherwise it holds only leaves,
                    // which are just reordered.
                    if (tree.Selection.Count <= 0 || tree.Selection.Cast<TreeListNode>().Any(node => node.HasChildren))
                    {   if ((e.KeyState & 0x04) == 0x04) // key is Shift
                        {   index = tree.GetNodeIndex(targetNode);
                            // With Shift held (KeyState bit 0x04), the nodes go to the root level
                            // at the target's position.
                            targetNode = null;
                        }
                        else
                        {   if (!(targetNode.Tag is DeviceParameter))
                            {   index = tree.GetNodeIndex(targetNode);
                                // Dropping on a group inserts the selection as its siblings,
                                // before it. Dropping on a parameter leaves index at -1, so the
                                // nodes become the parameter's children with no set position.
                                targetNode = targetNode.ParentNode;
                            }
                        }
                        // Skipping the target stops a node being moved into itself. Ordering by
                        // current index keeps the selection's relative order.
                        foreach (TreeListNode t in tree.Selection.Cast<TreeListNode>().Where(cur => targetNode != cur).OrderBy(node => tree.GetNodeIndex(node)))
                        {   int curPos = tree.GetNodeIndex(t);
                            bool fromOtherParent = (t.ParentNode != targetNode);
                            tree.MoveNode(t, targetNode);
                            if (index == -1)
                                continue;
                            tree.SetNodeIndex(t, index);
                            // index advances only when the target slot moves down. For example,
                            // siblings at 5 and 6 moved to 2 end up at 2 and 3. A sibling at 1
                            // moved to 4 leaves the next node also at 4, because the slot already
                            // shifted up when it left.
                            if (fromOtherParent || curPos > index)
                                index += 1;
                        }
                    }
                    else
                    {   int parent = (targetNode.Tag is DeviceParameter) ? tree.GetNodeIndex(targetNode.ParentNode ?? targetNode) : tree.GetNodeIndex(targetNode);
                        index = parent;
                        foreach (TreeListNode w in tree.Selection.Cast<TreeListNode>().OrderBy(tree.GetNodeIndex))
                        {   int curPos = tree.GetNodeIndex(w);
                            tree.SetNodeIndex(w, index);
                            if (curPos > index)
                                index += 1;
                        }
                    }
                    if (tree.FocusedNode != null)
                        tree.MakeNodeVisible(tree.FocusedNode);
                }
                // The effect is cleared so that only the moves made above take effect.
                e.Effect = DragDropEffects.None;
            }
        }
        private void RemoveEmptyGroups()
        {   TreeListNode node;
            // i is not advanced after a delete, because the next node shifts into slot i. Only
            // top-level nodes are checked.
            for (int i = 0; i < ParamTree.Nodes.Count; )
            {   node = ParamTree.Nodes[i];
                if (!(node.Tag is DeviceParameter) && node.Nodes.Count <= 0)
                    ParamTree.DeleteNode(node);
                else
                    i++;
            }
        }
        private string GetNewGroupName()
        {   for (int i = 1; i < 1000; i++)
            {   string text = "New Group" + ((i > 1) ? i.ToString() : "");
                // Tries "New Group", then "New Group2" and so on up to 999, comparing only with
                // top-level group captions. Returns null if all are taken.
                if (ParamTree.Nodes.Where(node => !(node.Tag is DeviceParameter)).All(node => node.GetValue(captionColumn).ToString() != text))
                    return text;
            }
            return null;
        }
        private string GetNewNestedGroupName()
        {   for (int i = 1; i < 1000; i++)
            {   string text = "New Group" + ((i > 1) ? i.ToString() : "");
                // Compares captions of parameter nodes at the top two levels, not group nodes.
                if (ParamTree.Nodes.Concat(ParamTree.Nodes.SelectMany(node => node.Nodes)).Where(node => node.Tag is DeviceParameter).All(node => node.GetValue(captionColumn).ToString() != text))
                    return text;
            }
            return null;
        }
        private static string GetNewParameterName(List<DeviceParametersGroup> parentPrmCollection)
        {   for (int i = 1; i < 1000; i++)
            {   string text = "New Parameter" + ((i > 1) ? i.ToString() : "");
                // Compares only entries that are not DeviceParameter.
                if (parentPrmCollection.FirstOrDefault(prm => prm != null && !(prm is DeviceParameter) && prm.Name == text) == null)
                    return text;
            }
            return null;
        }
        private static string GetNewProcessingParameterName(List<DeviceParametersGroup> parentPrmCollection)
        {   for (int i = 1; i < 1000; i++)
            {   string text = "New Processing Parameter" + ((i > 1) ? i.ToString() : "");
                // Compares only DeviceParameter entries.
                if (parentPrmCollection.OfType<DeviceParameter>().FirstOrDefault(prm => prm != null && prm.Name == text) == null)
                    return text;
            }
            return null;
        }
        private void OnParamTreeCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {   TreeListNode node = e.Node;
            if (node == null)
                return;
            // Every node's Tag is assumed to be a DeviceParametersGroup; any other type throws
            // here.
            DeviceParametersGroup pr = (DeviceParametersGroup)e.Node.Tag;
            if (e.Column == captionColumn)
            {   if (!(pr is DeviceParameter)) 
                    e.Appearance.FontStyleDelta = FontStyle.Bold;
                Color color = Color.FromArgb(pr.graphColor);
                // A zero-alpha graphColor leaves the background alone. Otherwise the color is
                // drawn at alpha 50 as a light tint.
                if (color.A != 0)
                {   e.Appearance.BackColor = Color.FromArgb(50, color);
                    e.Appearance.BackColor2 = Color.Transparent;
                }
            }
            else if (e.Column == nameColumn &&(pr is DeviceParameter) && DeviceDataHandlerSynchronizer.requiredPrmNames.Contains(e.CellText))
                e.Appearance.FontStyleDelta = FontStyle.Bold;
            // This runs last, so italic for designer-made parameters replaces any bold set above.
            if ((pr is DeviceParameter) && ((DeviceParameter)pr).byDesigner)
                e.Appearance.FontStyleDelta = FontStyle.Italic;
        }
        private void OnParamTreeMouseUp(object sender, MouseEventArgs e)
        {   if (e.Button == MouseButtons.Right)
            {   TreeList treeList = (TreeList)sender;
                // The mouse location is relative to the tree and must be converted to screen
                // coordinates for the popup.
                contextMenu.ShowPopup(treeList.PointToScreen(e.Location));
            }
        }
    }
}
