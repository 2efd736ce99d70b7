// Stand-in for DevExpress XtraCharts (AxisBase): common part of chart axes: ranges, grid and title.
using System;

namespace DevExpress.XtraCharts
{
    public abstract class AxisBase : ChartElementNamed
    {
        protected AxisBase()
        {
        }

        protected AxisBase(string name) : base(name)
        {
        }

        public Range WholeRange { get; } = new Range();
        public Range VisualRange { get; } = new Range();
        public NumericScaleOptions NumericScaleOptions { get; } = new NumericScaleOptions();
        public DateTimeScaleOptions DateTimeScaleOptions { get; } = new DateTimeScaleOptions();
        public int MinorCount { get; set; } = 4;
        public object Tag { get; set; }
        public AxisLabel Label { get; } = new AxisLabel();
        public GridLines GridLines { get; } = new GridLines();
        public AxisTitle Title { get; } = new AxisTitle();
        public DevExpress.Utils.DefaultBoolean Visibility { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
        public System.Drawing.Color Color { get; set; }

        /// <summary>The diagram the axis belongs to.</summary>
        internal XYDiagram2D Diagram { get; set; }
    }
}
