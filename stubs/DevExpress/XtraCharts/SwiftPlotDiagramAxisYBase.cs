// Stand-in for DevExpress XtraCharts (SwiftPlotDiagramAxisYBase): value axis of a swift plot diagram.
using System;

namespace DevExpress.XtraCharts
{
    public abstract class SwiftPlotDiagramAxisYBase : Axis2D
    {
        protected SwiftPlotDiagramAxisYBase()
        {
        }

        protected SwiftPlotDiagramAxisYBase(string name) : base(name)
        {
        }
    }
}
