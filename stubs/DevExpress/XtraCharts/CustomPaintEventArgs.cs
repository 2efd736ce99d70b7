// Stand-in for DevExpress XtraCharts (CustomPaintEventArgs): data of the CustomPaint event.
using System;

namespace DevExpress.XtraCharts
{
    public class CustomPaintEventArgs : EventArgs
    {
        public System.Drawing.Graphics Graphics { get; }
        public System.Drawing.Rectangle Bounds { get; }

        public CustomPaintEventArgs(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds)
        {
            Graphics = graphics;
            Bounds = bounds;
        }
    }
}
