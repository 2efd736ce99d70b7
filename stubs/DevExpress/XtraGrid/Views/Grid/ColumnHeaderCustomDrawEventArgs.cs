// Stand-in for DevExpress (ColumnHeaderCustomDrawEventArgs): a column header about to be drawn; a handler may draw it itself.
using System;
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class ColumnHeaderCustomDrawEventArgs : EventArgs
    {
        public ColumnHeaderCustomDrawEventArgs(Graphics graphics, Rectangle bounds, GridColumn column)
        {
            Graphics = graphics;
            Bounds = bounds;
            Column = column;
            Info = new ObjectInfoArgs { Graphics = graphics, Bounds = bounds, Caption = column?.Caption };
        }

        public GridColumn Column { get; }
        public Graphics Graphics { get; }
        public Rectangle Bounds { get; }
        public ObjectInfoArgs Info { get; }
        public ObjectPainter Painter { get; } = new ObjectPainter();

        /// <summary>True: the handler drew the header; the grid draws nothing more.</summary>
        public bool Handled { get; set; }
    }
}
