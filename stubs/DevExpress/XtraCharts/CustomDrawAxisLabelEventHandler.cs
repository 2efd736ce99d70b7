// Stand-in for DevExpress XtraCharts (CustomDrawAxisLabelEventHandler): handler of the CustomDrawAxisLabel event.
using System;

namespace DevExpress.XtraCharts
{
    public delegate void CustomDrawAxisLabelEventHandler(object sender, CustomDrawAxisLabelEventArgs e);
}
