// Stand-in for DevExpress XtraCharts (SwiftPlotDiagramSecondaryAxisX): extra argument axis of a swift plot diagram.
using System;

namespace DevExpress.XtraCharts
{
    public class SwiftPlotDiagramSecondaryAxisX : Axis2D
    {
        public SwiftPlotDiagramSecondaryAxisX()
        {
        }

        public SwiftPlotDiagramSecondaryAxisX(string name) : base(name)
        {
        }
    }
}
