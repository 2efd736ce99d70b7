// Stand-in for DevExpress XtraCharts (ChartScrollEventArgs): data of the Scroll event.
using System;

namespace DevExpress.XtraCharts
{
    public class ChartScrollEventArgs : EventArgs
    {
        public Range OldXRange { get; }
        public Range NewXRange { get; }

        public ChartScrollEventArgs(Range oldXRange, Range newXRange)
        {
            OldXRange = oldXRange;
            NewXRange = newXRange;
        }
    }
}
