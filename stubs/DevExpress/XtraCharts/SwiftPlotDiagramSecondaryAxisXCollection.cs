// Stand-in for DevExpress XtraCharts (SwiftPlotDiagramSecondaryAxisXCollection): extra argument axes of a swift plot diagram.
using System;

namespace DevExpress.XtraCharts
{
    public class SwiftPlotDiagramSecondaryAxisXCollection : System.Collections.Generic.List<SwiftPlotDiagramSecondaryAxisX>
    {
        public SwiftPlotDiagramSecondaryAxisX GetAxisByName(string name)
        {
            return Find(a => a.Name == name);
        }
    }
}
