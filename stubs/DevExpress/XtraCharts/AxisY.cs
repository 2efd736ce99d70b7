// Stand-in for DevExpress XtraCharts (AxisY): primary value axis of an XY diagram.
using System;

namespace DevExpress.XtraCharts
{
    public class AxisY : Axis2D
    {
        public AxisY()
        {
            Name = "Primary AxisY";
            GridLines.Visible = true;
        }
    }
}
