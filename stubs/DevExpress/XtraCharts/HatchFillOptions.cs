// Stand-in for DevExpress XtraCharts (HatchFillOptions): hatch fill of a strip.
using System;

namespace DevExpress.XtraCharts
{
    public class HatchFillOptions : FillOptionsBase
    {
        public System.Drawing.Drawing2D.HatchStyle HatchStyle { get; set; } = System.Drawing.Drawing2D.HatchStyle.BackwardDiagonal;
        public System.Drawing.Color Color2 { get; set; }
    }
}
