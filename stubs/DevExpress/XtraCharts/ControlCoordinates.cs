// Stand-in for DevExpress XtraCharts (ControlCoordinates): a diagram point mapped to the control.
using System;

namespace DevExpress.XtraCharts
{
    public class ControlCoordinates
    {
        public System.Drawing.Point Point { get; }
        public ControlCoordinatesVisibility Visibility { get; }

        public ControlCoordinates(System.Drawing.Point point, ControlCoordinatesVisibility visibility)
        {
            Point = point;
            Visibility = visibility;
        }
    }
}
