// Stand-in for DevExpress XtraCharts (AxisAlignment): side of the pane an axis is drawn on.
using System;

namespace DevExpress.XtraCharts
{
    public enum AxisAlignment
    {
        Near,
        Far,
        Zero
    }
}
