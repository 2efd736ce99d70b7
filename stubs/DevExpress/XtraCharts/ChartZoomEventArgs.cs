// Stand-in for DevExpress XtraCharts (ChartZoomEventArgs): the axis zoomed and its range before and after.
using System;

namespace DevExpress.XtraCharts
{
    public class ChartZoomEventArgs : EventArgs
    {
        public ChartZoomEventArgs(AxisBase axis, Range oldRange, Range newRange)
        {
            Axis = axis;
            OldRange = oldRange;
            NewRange = newRange;
        }

        public AxisBase Axis { get; }
        public Range OldRange { get; }
        public Range NewRange { get; }
    }
}
