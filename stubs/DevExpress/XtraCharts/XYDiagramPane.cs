// Stand-in for DevExpress XtraCharts (XYDiagramPane): an added pane of a 2D diagram.
using System;

namespace DevExpress.XtraCharts
{
    public class XYDiagramPane : XYDiagramPaneBase
    {
        public XYDiagramPane()
        {
        }

        public XYDiagramPane(string name) : base(name)
        {
        }
    }
}
