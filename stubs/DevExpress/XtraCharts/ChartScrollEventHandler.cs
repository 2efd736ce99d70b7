// Stand-in for DevExpress XtraCharts (ChartScrollEventHandler): handler of the Scroll event.
using System;

namespace DevExpress.XtraCharts
{
    public delegate void ChartScrollEventHandler(object sender, ChartScrollEventArgs e);
}
