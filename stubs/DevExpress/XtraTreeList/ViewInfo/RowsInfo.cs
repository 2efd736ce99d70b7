// Stand-in for DevExpress (RowsInfo): the drawn rows of a tree list, by node.
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class RowsInfo
    {
        private readonly TreeList treeList;

        internal RowsInfo(TreeList treeList)
        {
            this.treeList = treeList;
        }

        /// <summary>The row of the node as drawn now (no cells when the node isn't shown).</summary>
        public RowInfo this[TreeListNode node] => new RowInfo(node, treeList.GetCellBounds(node));
    }
}
