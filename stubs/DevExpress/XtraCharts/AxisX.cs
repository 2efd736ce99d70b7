// Stand-in for DevExpress XtraCharts (AxisX): argument axis of an XY diagram.
using System;

namespace DevExpress.XtraCharts
{
    public class AxisX : Axis2D
    {
        public AxisX()
        {
            GridLines.Visible = true;
        }
    }
}
