/*
 * Steps through tree nodes in pre-order. The TreeNode pair walks a WinForms TreeView, collapsing
 * each parent it climbs out of and wrapping around at both ends. The TreeListNode pair walks a
 * DevExpress tree list the same way, but it does not collapse and returns null past either end.
 */
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;

namespace AGInterfaces.UI.Extenders
{
    public static class TreeExtenders
    {
        /// <summary>
        /// получение предыдущего TreeNode'а
        /// </summary>
        /// <param name="currNode">текущий узел</param>
        /// <returns>предыдущий узел (или последний узел в текущем дереве)</returns>
        public static TreeNode getPrevTreeNode(
                this TreeNode currNode)
        {
            TreeNode retVal = currNode;
            // With no earlier sibling the predecessor is the parent, while a first root node wraps
            // to the deepest last node of the tree.
            if (retVal.PrevNode == null)
            {
                retVal = retVal.Parent;
                if (retVal == null)
                {
                    // Wrapping reads the owning TreeView, so the node must be attached to one.
                    retVal = currNode.TreeView.Nodes[currNode.TreeView.Nodes.Count - 1];
                    while (retVal.LastNode != null)
                    {
                        retVal = retVal.LastNode;
                    }
                }
                else
                {
                    // Stepping up from a first child to its parent collapses the parent.
                    retVal.Collapse();
                }
            }
            else
            {
                // Otherwise the predecessor is the deepest last descendant of the previous
                // sibling; for roots A{A1, A2{X}} and B, the node before B is X.
                retVal = retVal.PrevNode;
                while (retVal.LastNode != null)
                {
                    retVal = retVal.LastNode;
                }
            }

            return retVal;
        }

        /// <summary>
        /// получение следующего TreeNode'а
        /// </summary>
        /// <param name="currNode">текущий узел</param>
        /// <returns>следующий узел (или первый узел в текущем дереве)</returns>
        public static TreeNode getNextTreeNode(
                this TreeNode currNode)
        {
            TreeNode retVal = currNode;
            // A node with children steps into its first child; a leaf climbs until some ancestor
            // has a next sibling.
            if (retVal.FirstNode == null)
            {
                while (true)
                {
                    if (retVal.NextNode != null)
                    {
                        retVal = retVal.NextNode;
                        break;
                    }
                    retVal = retVal.Parent;
                    if (retVal == null)
                    {
                        retVal = currNode.TreeView.Nodes[0];
                        break;
                    }
                    // Every ancestor climbed out of is collapsed, and climbing past the root wraps
                    // to the first root node.
                    retVal.Collapse();
                }
            }
            else
            {
                retVal = retVal.FirstNode;
            }

            return retVal;
        }

        /// <summary>
        /// получение предыдущего TreeListNode'а
        /// </summary>
        /// <param name="currNode">текущий узел</param>
        /// <returns>предыдущий узел</returns>
        public static TreeListNode getPrevTreeListNode(
                this TreeListNode currNode)
        {
            TreeListNode retVal = currNode;
            if (retVal.PrevNode == null)
            {
                // For a first top-level node ParentNode is null, so null is returned instead of
                // wrapping.
                retVal = retVal.ParentNode;
            }
            else
            {
                retVal = retVal.PrevNode;
                while (retVal.LastNode != null)
                {
                    retVal = retVal.LastNode;
                }
            }
            return retVal;
        }

        /// <summary>
        /// получение следующего TreeListNode'а
        /// </summary>
        /// <param name="currNode">текущий узел</param>
        /// <returns>следующий узел</returns>
        public static TreeListNode getNextTreeListNode(
                this TreeListNode currNode)
        {
            TreeListNode retVal = currNode;
            if (retVal.FirstNode == null)
            {
                do
                {
                    if (retVal.NextNode != null)
                    {
                        retVal = retVal.NextNode;
                        break;
                    }
                    // After the last node the climb reaches a null parent, so the loop ends and
                    // null is returned.
                    retVal = retVal.ParentNode;
                } while (retVal != null);
            }
            else
            {
                retVal = retVal.FirstNode;
            }
            return retVal;
        }
    }
}
