// Stand-in for DevExpress XtraCharts (SwiftPlotSeriesView): a series drawn as a plain polyline.
using System;

namespace DevExpress.XtraCharts
{
    public class SwiftPlotSeriesView : SeriesViewBase
    {
        private SwiftPlotDiagramAxisYBase axisY;
        private XYDiagramPaneBase pane;

        public bool Antialiasing { get; set; }
        public LineStyle LineStyle { get; } = new LineStyle();
        public System.Drawing.Color Color { get; set; }

        /// <summary>The value axis; the diagram's primary one until another is set.</summary>
        public SwiftPlotDiagramAxisYBase AxisY
        {
            get { return axisY ?? (Owner?.Chart?.Diagram as SwiftPlotDiagram)?.AxisY; }
            set { axisY = value; }
        }

        /// <summary>The pane; the diagram's default one until another is set.</summary>
        public XYDiagramPaneBase Pane
        {
            get { return pane ?? (Owner?.Chart?.Diagram as SwiftPlotDiagram)?.DefaultPane; }
            set { pane = value; }
        }
    }
}
