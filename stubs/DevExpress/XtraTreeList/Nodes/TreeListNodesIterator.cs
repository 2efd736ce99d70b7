// Stand-in for DevExpress (TreeListNodesIterator): walks all nodes of a tree list, parents before their children.
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodesIterator
    {
        private readonly DevExpress.XtraTreeList.TreeList treeList;

        internal TreeListNodesIterator(DevExpress.XtraTreeList.TreeList treeList)
        {
            this.treeList = treeList;
        }

        /// <summary>Every node of the tree, parents before their children.</summary>
        public IEnumerable<TreeListNode> All => Walk(treeList.Nodes);

        /// <summary>Runs the operation on every node.</summary>
        public void DoOperation(TreeListOperation operation)
        {
            foreach (TreeListNode node in new List<TreeListNode>(All))
                operation.Execute(node);
        }

        private static IEnumerable<TreeListNode> Walk(TreeListNodes nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                yield return node;
                foreach (TreeListNode child in Walk(node.Nodes))
                    yield return child;
            }
        }
    }
}
