// Stand-in for DevExpress XtraCharts (GridLines): grid lines of an axis.
using System;

namespace DevExpress.XtraCharts
{
    public class GridLines
    {
        public bool MinorVisible { get; set; }
        public bool Visible { get; set; }
        public System.Drawing.Color Color { get; set; }
    }
}
