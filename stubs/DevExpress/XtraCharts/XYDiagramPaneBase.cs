// Stand-in for DevExpress XtraCharts (XYDiagramPaneBase): a pane of a 2D diagram; the chart lays panes out one under another.
using System;

namespace DevExpress.XtraCharts
{
    public abstract class XYDiagramPaneBase : ChartElementNamed
    {
        protected XYDiagramPaneBase()
        {
        }

        protected XYDiagramPaneBase(string name) : base(name)
        {
        }

        public bool Visible { get; set; } = true;
        public System.Drawing.Color BackColor { get; set; }
        public System.Drawing.Color BorderColor { get; set; }
        public PaneSizeMode SizeMode { get; set; } = PaneSizeMode.UseWeight;
        public int SizeInPixels { get; set; } = 100;
        public ScrollBarOptions ScrollBarOptions { get; } = new ScrollBarOptions();

        /// <summary>Rectangle of the pane after the last layout; unset before it. The chart code reads it by reflection
        /// (a non-public field holding a nullable rectangle), as it does with the real control.</summary>
        internal System.Drawing.Rectangle? LayoutBounds;
    }
}
