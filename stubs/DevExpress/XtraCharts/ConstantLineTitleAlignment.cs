// Stand-in for DevExpress XtraCharts (ConstantLineTitleAlignment): where a constant line title is drawn.
using System;

namespace DevExpress.XtraCharts
{
    public enum ConstantLineTitleAlignment
    {
        Near,
        Far
    }
}
