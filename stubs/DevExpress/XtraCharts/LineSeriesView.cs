// Stand-in for DevExpress XtraCharts (LineSeriesView): a series drawn as a line (drawn like a swift plot polyline),
// with its marker, animation and the name of the value axis it is shown against.
using System;
using System.ComponentModel;

namespace DevExpress.XtraCharts
{
    public class LineSeriesView : SwiftPlotSeriesView, ISupportInitialize
    {
        public SeriesAggregateFunction AggregateFunction { get; set; } = SeriesAggregateFunction.Default;

        public MarkerOptions LineMarkerOptions { get; } = new MarkerOptions();

        public DevExpress.Utils.DefaultBoolean MarkerVisibility { get; set; } = DevExpress.Utils.DefaultBoolean.Default;

        public XYMarkerWidenAnimation SeriesPointAnimation { get; set; }

        /// <summary>Name of the value axis the series is shown against; empty for the primary one.</summary>
        public string AxisYName { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
