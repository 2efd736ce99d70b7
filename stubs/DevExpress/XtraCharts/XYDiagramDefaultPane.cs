// Stand-in for DevExpress XtraCharts (XYDiagramDefaultPane): the main pane of a 2D diagram.
using System;

namespace DevExpress.XtraCharts
{
    public class XYDiagramDefaultPane : XYDiagramPaneBase
    {
        public XYDiagramDefaultPane() : base("Default Pane")
        {
        }
    }
}
