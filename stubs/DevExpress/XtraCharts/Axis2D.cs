// Stand-in for DevExpress XtraCharts (Axis2D): an axis of a 2D diagram: constant lines, strips and per-pane visibility.
using System;

namespace DevExpress.XtraCharts
{
    public abstract class Axis2D : AxisBase
    {
        private readonly System.Collections.Generic.Dictionary<XYDiagramPaneBase, bool> paneVisibility =
            new System.Collections.Generic.Dictionary<XYDiagramPaneBase, bool>();

        protected Axis2D()
        {
        }

        protected Axis2D(string name) : base(name)
        {
        }

        public ConstantLineCollection ConstantLines { get; } = new ConstantLineCollection();
        public StripCollection Strips { get; } = new StripCollection();
        public AxisAlignment Alignment { get; set; } = AxisAlignment.Near;

        /// <summary>An axis shows in a pane unless hidden there.</summary>
        public bool GetVisibilityInPane(XYDiagramPaneBase pane)
        {
            bool visible;
            if (pane != null && paneVisibility.TryGetValue(pane, out visible)) return visible;
            return Visibility != DevExpress.Utils.DefaultBoolean.False;
        }

        public void SetVisibilityInPane(bool visible, XYDiagramPaneBase pane)
        {
            if (pane != null) paneVisibility[pane] = visible;
        }

        /// <summary>The panes the axis is shown in, as the designer stores them.</summary>
        public string VisibleInPanesSerializable { get; set; }

        /// <summary>The axis value of a number the axis computes with (a date for a date-time axis).</summary>
        public object GetScaleValueFromInternal(double value)
        {
            return Range.FromInternal(value, VisualRange.MinValue is DateTime || WholeRange.MinValue is DateTime ? ScaleType.DateTime : ScaleType.Numerical);
        }
    }
}
