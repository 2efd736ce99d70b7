// Stand-in for DevExpress XtraCharts (CustomDrawCrosshairEventHandler): handler of the CustomDrawCrosshair event.
using System;

namespace DevExpress.XtraCharts
{
    public delegate void CustomDrawCrosshairEventHandler(object sender, CustomDrawCrosshairEventArgs e);
}
