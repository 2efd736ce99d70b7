// Stand-in for DevExpress XtraCharts (CustomDrawAxisLabelEventArgs): data of the CustomDrawAxisLabel event.
using System;

namespace DevExpress.XtraCharts
{
    public class CustomDrawAxisLabelEventArgs : EventArgs
    {
        public AxisLabelItemBase Item { get; }

        public CustomDrawAxisLabelEventArgs(AxisLabelItemBase item)
        {
            Item = item;
        }
    }
}
