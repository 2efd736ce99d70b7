// Stand-in for DevExpress (RowInfo): one drawn row: its node and its cells.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class RowInfo
    {
        internal RowInfo(TreeListNode node, IEnumerable<Rectangle> cellBounds)
        {
            Node = node;
            Cells = cellBounds.Select(b => new CellInfo(b)).ToList();
        }

        public TreeListNode Node { get; }

        /// <summary>Whether the row's node is selected.</summary>
        public bool Selected => Node?.TreeList != null && Node.TreeList.Selection.Contains(Node);

        public List<CellInfo> Cells { get; }
    }
}
