// Stand-in for DevExpress XtraCharts (PaneSizeMode): how a pane height is chosen.
using System;

namespace DevExpress.XtraCharts
{
    public enum PaneSizeMode
    {
        UseWeight,
        UseSizeInPixels
    }
}
