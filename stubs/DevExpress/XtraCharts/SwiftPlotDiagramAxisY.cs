// Stand-in for DevExpress XtraCharts (SwiftPlotDiagramAxisY): primary value axis of a swift plot diagram.
using System;

namespace DevExpress.XtraCharts
{
    public class SwiftPlotDiagramAxisY : SwiftPlotDiagramAxisYBase
    {
        public SwiftPlotDiagramAxisY()
        {
            Name = "Primary AxisY";
            GridLines.Visible = true;
        }
    }
}
