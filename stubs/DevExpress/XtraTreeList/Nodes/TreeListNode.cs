// Stand-in for DevExpress (TreeListNode): one row of a tree list: values by column, check state, children.
using System.Collections.Generic;
using System.Windows.Forms;

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        private readonly Dictionary<int, object> values = new Dictionary<int, object>();
        private CheckState checkState;
        private bool expanded;
        private bool visible = true;

        internal TreeListNode(DevExpress.XtraTreeList.TreeList treeList, TreeListNode parentNode, int id)
        {
            TreeList = treeList;
            ParentNode = parentNode;
            Id = id;
            Nodes = new TreeListNodes(treeList, this);
        }

        public DevExpress.XtraTreeList.TreeList TreeList { get; }
        public TreeListNode ParentNode { get; internal set; }
        public TreeListNodes Nodes { get; }
        public int Id { get; }
        public object Tag { get; set; }
        /// <summary>Index in the tree list's image list of the image shown beside the node (-1: none).</summary>
        public int ImageIndex { get; set; } = -1;
        public int StateImageIndex { get; set; } = -1;
        /// <summary>Index of the image shown while the node is focused.</summary>
        public int SelectImageIndex { get; set; } = -1;
        public bool HasChildren => Nodes.Count > 0;
        public TreeListNode FirstNode => Nodes.FirstNode;
        public TreeListNode LastNode => Nodes.LastNode;

        /// <summary>The sibling before this node (among the parent's children, or the tree's roots); null for the first.</summary>
        public TreeListNode PrevNode
        {
            get
            {
                var siblings = ParentNode != null ? ParentNode.Nodes : TreeList?.Nodes;
                int index = siblings == null ? -1 : siblings.IndexOf(this);
                return index > 0 ? siblings[index - 1] : null;
            }
        }

        /// <summary>The sibling after this node; null for the last.</summary>
        public TreeListNode NextNode
        {
            get
            {
                var siblings = ParentNode != null ? ParentNode.Nodes : TreeList?.Nodes;
                int index = siblings == null ? -1 : siblings.IndexOf(this);
                return index >= 0 && index < siblings.Count - 1 ? siblings[index + 1] : null;
            }
        }
        public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;

        public bool IsExpanded => Expanded;

        /// <summary>The node shown below this one (its first child when expanded, else the next sibling here or above); null at the end.</summary>
        public TreeListNode NextVisibleNode
        {
            get
            {
                if (Expanded && HasChildren)
                    return FirstNode;
                for (TreeListNode node = this; node != null; node = node.ParentNode)
                {
                    if (node.NextNode != null)
                        return node.NextNode;
                }
                return null;
            }
        }

        /// <summary>The node shown above this one (the last shown node under the previous sibling, else the parent); null at the top.</summary>
        public TreeListNode PrevVisibleNode
        {
            get
            {
                TreeListNode prev = PrevNode;
                if (prev == null)
                    return ParentNode;
                while (prev.Expanded && prev.HasChildren)
                    prev = prev.LastNode;
                return prev;
            }
        }

        /// <summary>All nodes below this one, depth first.</summary>
        public System.Collections.Generic.IEnumerable<TreeListNode> TraverseNode()
        {
            foreach (TreeListNode child in Nodes)
            {
                yield return child;
                foreach (TreeListNode below in child.TraverseNode())
                    yield return below;
            }
        }

        /// <summary>True when the node is below the given node (at any depth).</summary>
        public bool HasAsParent(TreeListNode parentNode)
        {
            for (TreeListNode node = ParentNode; node != null; node = node.ParentNode)
                if (node == parentNode)
                    return true;
            return false;
        }
        /// <summary>The node is focused or in the tree list's selection; setting it adds it to or removes it from the selection.</summary>
        public bool Selected
        {
            get { return TreeList != null && (TreeList.FocusedNode == this || TreeList.Selection.Contains(this)); }
            set
            {
                if (TreeList == null)
                    return;
                if (value)
                    TreeList.Selection.Add(this);
                else
                    TreeList.Selection.Remove(this);
            }
        }
        public bool Focused => Selected;

        public bool Visible
        {
            get { return visible; }
            set { visible = value; TreeList?.Invalidate(); }
        }

        public bool Expanded
        {
            get { return expanded; }
            set { expanded = value; TreeList?.Invalidate(); }
        }

        public CheckState CheckState
        {
            get { return checkState; }
            set { checkState = value; TreeList?.Invalidate(); }
        }

        public bool Checked
        {
            get { return checkState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public object GetValue(DevExpress.XtraTreeList.Columns.TreeListColumn column)
        {
            object value;
            if (column != null && TreeList != null && TreeList.TryGetUnboundValue(this, column, out value))
                return value;
            if (column != null && values.TryGetValue(column.AbsoluteIndex, out value))
                return value;
            return TreeList?.GetRecordValue(this, column);
        }

        public object GetValue(int columnIndex)
        {
            object value;
            return values.TryGetValue(columnIndex, out value) ? value : null;
        }

        public void SetValue(DevExpress.XtraTreeList.Columns.TreeListColumn column, object value)
        {
            if (TreeList?.SetRecordValue(this, column, value) == true)
                values.Remove(column.AbsoluteIndex); // a bound row shows its record's field from now on
            else
                values[column.AbsoluteIndex] = value;
            TreeList?.Invalidate();
        }

        public void SetValue(int columnIndex, object value)
        {
            values[columnIndex] = value;
            TreeList?.Invalidate();
        }

        public string GetDisplayText(DevExpress.XtraTreeList.Columns.TreeListColumn column)
        {
            return GetValue(column)?.ToString() ?? string.Empty;
        }

        public string GetDisplayText(int columnIndex)
        {
            return GetValue(columnIndex)?.ToString() ?? string.Empty;
        }

        /// <summary>Takes the node (with its children) out of its tree list.</summary>
        public void Remove()
        {
            TreeList.DeleteNode(this);
        }

        public void Expand()
        {
            Expanded = true;
        }

        /// <summary>Checks the node and all nodes below it.</summary>
        public void CheckAll()
        {
            Checked = true;
            foreach (TreeListNode node in Nodes) node.CheckAll();
        }

        public void ExpandAll()
        {
            Expanded = true;
            foreach (TreeListNode node in Nodes) node.ExpandAll();
        }

        /// <summary>The node's value in the column given as a column, a column index or a field name.</summary>
        public object GetValue(object columnID)
        {
            if (columnID is DevExpress.XtraTreeList.Columns.TreeListColumn column)
                return GetValue(column);
            if (columnID is int index)
                return GetValue(index);
            if (columnID is string fieldName && TreeList != null)
            {
                foreach (DevExpress.XtraTreeList.Columns.TreeListColumn c in TreeList.Columns)
                    if (c.FieldName == fieldName)
                        return GetValue(c);
            }
            return null;
        }
    }
}
