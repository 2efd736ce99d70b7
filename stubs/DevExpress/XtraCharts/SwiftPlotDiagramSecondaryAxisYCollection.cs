// Stand-in for DevExpress XtraCharts (SwiftPlotDiagramSecondaryAxisYCollection): extra value axes of a swift plot diagram.
using System;

namespace DevExpress.XtraCharts
{
    public class SwiftPlotDiagramSecondaryAxisYCollection : System.Collections.Generic.List<SwiftPlotDiagramSecondaryAxisY>
    {
        internal XYDiagram2D Diagram;

        public new void Add(SwiftPlotDiagramSecondaryAxisY axis)
        {
            Diagram?.BindAxis(axis, false);
            base.Add(axis);
        }

        public SwiftPlotDiagramSecondaryAxisY GetAxisByName(string name)
        {
            return Find(a => a.Name == name);
        }
    }
}
