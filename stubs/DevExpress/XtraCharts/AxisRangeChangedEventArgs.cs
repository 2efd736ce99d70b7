// Stand-in for DevExpress XtraCharts (AxisRangeChangedEventArgs): the axis whose range changed.
using System;

namespace DevExpress.XtraCharts
{
    public class AxisRangeChangedEventArgs : EventArgs
    {
        public AxisRangeChangedEventArgs(AxisBase axis)
        {
            Axis = axis;
        }

        public AxisBase Axis { get; }
    }
}
