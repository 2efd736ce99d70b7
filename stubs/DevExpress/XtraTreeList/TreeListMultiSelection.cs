// Stand-in for DevExpress (TreeListMultiSelection): the nodes selected in a tree list.
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class TreeListMultiSelection : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> nodes = new List<TreeListNode>();
        private readonly TreeList treeList;

        internal TreeListMultiSelection(TreeList treeList)
        {
            this.treeList = treeList;
        }

        public int Count => nodes.Count;

        public TreeListNode this[int index] => nodes[index];

        public bool Contains(TreeListNode node)
        {
            return nodes.Contains(node);
        }

        public void Add(TreeListNode node)
        {
            if (node == null || nodes.Contains(node))
                return;
            nodes.Add(node);
            Changed();
        }

        public void Add(IEnumerable<TreeListNode> nodes)
        {
            foreach (TreeListNode node in nodes)
                Add(node);
        }

        public void Remove(TreeListNode node)
        {
            if (nodes.Remove(node))
                Changed();
        }

        public void UnselectNode(TreeListNode node)
        {
            Remove(node);
        }

        public void Clear()
        {
            if (nodes.Count == 0)
                return;
            nodes.Clear();
            Changed();
        }

        /// <summary>Makes the node the only one selected.</summary>
        public void Set(TreeListNode node)
        {
            if (nodes.Count == 1 && nodes[0] == node)
                return;
            nodes.Clear();
            if (node != null)
                nodes.Add(node);
            Changed();
        }

        internal void ClearSilently()
        {
            nodes.Clear();
        }

        private void Changed()
        {
            treeList.Invalidate();
            treeList.RaiseSelectionChanged();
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
