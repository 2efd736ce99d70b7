// Stand-in for DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventArgs: a footer cell about to be drawn.
using System;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class FooterCellCustomDrawEventArgs : EventArgs
    {
        public FooterCellInfoArgs Info { get; } = new FooterCellInfoArgs();

        public FooterCellCustomDrawEventArgs(GridColumn column)
        {
            Column = column;
        }

        /// <summary>The column of the footer cell.</summary>
        public GridColumn Column { get; }

        /// <summary>Colours and alignment the cell is drawn with; a handler may change them.</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public bool Handled { get; set; }

        public System.Drawing.Rectangle Bounds { get; set; }

        public System.Drawing.Graphics Graphics { get; set; }
    }
}
