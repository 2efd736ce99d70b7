// Stand-in for DevExpress XtraCharts (SwiftPlotDiagramAxisX): argument axis of a swift plot diagram.
using System;

namespace DevExpress.XtraCharts
{
    public class SwiftPlotDiagramAxisX : Axis2D
    {
        public SwiftPlotDiagramAxisX()
        {
            GridLines.Visible = true;
        }
    }
}
