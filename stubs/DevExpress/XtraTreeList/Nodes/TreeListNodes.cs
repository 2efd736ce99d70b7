// Stand-in for DevExpress (TreeListNodes): child nodes of a node (or the root nodes of a tree list).
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();

        internal TreeListNodes(DevExpress.XtraTreeList.TreeList treeList, TreeListNode parentNode)
        {
            TreeList = treeList;
            ParentNode = parentNode;
        }

        public DevExpress.XtraTreeList.TreeList TreeList { get; }
        public TreeListNode ParentNode { get; }
        public int Count => nodes.Count;
        public TreeListNode this[int index] => nodes[index];
        public TreeListNode FirstNode => nodes.Count > 0 ? nodes[0] : null;
        public TreeListNode LastNode => nodes.Count > 0 ? nodes[nodes.Count - 1] : null;

        internal void AddNode(TreeListNode node)
        {
            nodes.Add(node);
        }

        internal void InsertNode(int index, TreeListNode node)
        {
            nodes.Insert(System.Math.Max(0, System.Math.Min(index, nodes.Count)), node);
        }

        internal bool RemoveNode(TreeListNode node)
        {
            return nodes.Remove(node);
        }

        internal void ClearNodes()
        {
            nodes.Clear();
        }

        public void Clear()
        {
            nodes.Clear();
        }

        /// <summary>Adds an empty node at the end of this list.</summary>
        public TreeListNode Add()
        {
            return TreeList.AppendNode(null, ParentNode);
        }

        /// <summary>Adds a node with the given data (cell values in column order when an array) at the end of this list.</summary>
        public TreeListNode Add(object nodeData)
        {
            return TreeList.AppendNode(nodeData, ParentNode);
        }

        public int IndexOf(TreeListNode node)
        {
            return nodes.IndexOf(node);
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            return nodes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return nodes.GetEnumerator();
        }
    }
}
