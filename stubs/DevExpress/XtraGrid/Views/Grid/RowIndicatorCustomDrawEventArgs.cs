// Stand-in for DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs: the row indicator cell a grid is about to draw.
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class RowIndicatorCustomDrawEventArgs : System.EventArgs
    {
        public RowIndicatorCustomDrawEventArgs(int rowHandle, Graphics graphics, IndicatorObjectInfoArgs info)
        {
            RowHandle = rowHandle;
            Graphics = graphics;
            Info = info;
        }

        public int RowHandle { get; }

        public Graphics Graphics { get; }

        public IndicatorObjectInfoArgs Info { get; }

        public bool Handled { get; set; }
    }
}
