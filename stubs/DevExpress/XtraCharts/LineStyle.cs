// Stand-in for DevExpress XtraCharts (LineStyle): thickness and dash of a drawn line.
using System;

namespace DevExpress.XtraCharts
{
    public class LineStyle
    {
        public int Thickness { get; set; } = 1;
        public DashStyle DashStyle { get; set; } = DashStyle.Solid;

        internal System.Drawing.Pen CreatePen(System.Drawing.Color color)
        {
            var pen = new System.Drawing.Pen(color, Math.Max(1, Thickness));
            switch (DashStyle)
            {
                case DashStyle.Dash: pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash; break;
                case DashStyle.Dot: pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot; break;
                case DashStyle.DashDot: pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot; break;
                case DashStyle.DashDotDot: pen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot; break;
            }
            return pen;
        }

        public System.Drawing.Drawing2D.LineJoin LineJoin { get; set; } = System.Drawing.Drawing2D.LineJoin.Miter;
    }
}
