// Stand-in for DevExpress XtraCharts (Diagram): base of chart diagrams.
using System;

namespace DevExpress.XtraCharts
{
    public abstract class Diagram
    {
    }
}
