// Stand-in for DevExpress (CustomDrawNodeCellEventArgs): one cell about to be drawn.
using System;

namespace DevExpress.XtraTreeList
{
    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        public CustomDrawNodeCellEventArgs(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, DevExpress.XtraTreeList.Nodes.TreeListNode node,
            DevExpress.XtraTreeList.Columns.TreeListColumn column, DevExpress.Utils.AppearanceObject appearance, string cellText)
        {
            Graphics = graphics;
            Bounds = bounds;
            Node = node;
            Column = column;
            Appearance = appearance;
            CellText = cellText;
        }

        public System.Drawing.Graphics Graphics { get; }
        public System.Drawing.Rectangle Bounds { get; }
        public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; }
        public DevExpress.XtraTreeList.Columns.TreeListColumn Column { get; }
        public DevExpress.Utils.AppearanceObject Appearance { get; }
        public string CellText { get; set; }
        public bool Handled { get; set; }
    }
}
