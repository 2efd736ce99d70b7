// Stand-in for DevExpress XtraCharts (SwiftPlotDiagramSecondaryAxisY): extra value axis of a swift plot diagram.
using System;

namespace DevExpress.XtraCharts
{
    public class SwiftPlotDiagramSecondaryAxisY : SwiftPlotDiagramAxisYBase
    {
        public SwiftPlotDiagramSecondaryAxisY()
        {
        }

        public SwiftPlotDiagramSecondaryAxisY(string name) : base(name)
        {
        }
    }
}
