// Stand-in for DevExpress XtraCharts (CustomPaintEventHandler): handler of the CustomPaint event.
using System;

namespace DevExpress.XtraCharts
{
    public delegate void CustomPaintEventHandler(object sender, CustomPaintEventArgs e);
}
