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
        /// <summary>The value the node holds in the column.</summary>
        public object CellValue => Node?.GetValue(Column);
        public bool Handled { get; set; }

        /// <summary>Draws the cell as the tree list would: its background and its text.</summary>
        public void DefaultDraw()
        {
            if (Appearance != null && !Appearance.BackColor.IsEmpty)
                using (var brush = new System.Drawing.SolidBrush(Appearance.BackColor))
                    Graphics.FillRectangle(brush, Bounds);
            System.Windows.Forms.TextRenderer.DrawText(Graphics, CellText, Appearance?.Font ?? System.Drawing.SystemFonts.DefaultFont, Bounds,
                Appearance == null || Appearance.ForeColor.IsEmpty ? System.Drawing.SystemColors.ControlText : Appearance.ForeColor,
                System.Windows.Forms.TextFormatFlags.VerticalCenter | System.Windows.Forms.TextFormatFlags.EndEllipsis | System.Windows.Forms.TextFormatFlags.NoPrefix);
        }

        /// <summary>Draws on Graphics.</summary>
        public DevExpress.Utils.Drawing.GraphicsCache Cache => cache ?? (cache = new DevExpress.Utils.Drawing.GraphicsCache(Graphics));
        private DevExpress.Utils.Drawing.GraphicsCache cache;

        /// <summary>Where the cell's editor shows its content: the cell's bounds.</summary>
        public DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo EditViewInfo => editViewInfo ?? (editViewInfo = new DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo(Column?.ColumnEdit) { ContentRect = Bounds });
        private DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo editViewInfo;
    }
}
