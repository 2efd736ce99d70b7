// Stand-in for DevExpress XtraCharts (XYDiagram): the 2D diagram of line series, with its primary and secondary
// axes; layout, mapping and painting come from XYDiagram2D.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public class XYDiagram : XYDiagram2D, ISupportInitialize
    {
        public XYDiagram()
        {
            SecondaryAxesY.Diagram = this;
            BindAxis(AxisX, true);
            BindAxis(AxisY, false);
        }

        public AxisX AxisX { get; } = new AxisX();
        public AxisY AxisY { get; } = new AxisY();
        public SecondaryAxisYCollection SecondaryAxesY { get; } = new SecondaryAxisYCollection();

        internal override Axis2D PrimaryAxisX => AxisX;

        internal override Axis2D PrimaryAxisY => AxisY;

        public override List<Axis2D> GetAllAxesX()
        {
            return new List<Axis2D> { AxisX };
        }

        public override List<Axis2D> GetAllAxesY()
        {
            var axes = new List<Axis2D> { AxisY };
            foreach (SecondaryAxisY axis in SecondaryAxesY)
            {
                if (axis.Diagram != this) BindAxis(axis, false);
                axes.Add(axis);
            }
            return axes;
        }

        /// <summary>Reads the argument and the primary axis value under a control point; empty outside every visible pane.</summary>
        public new DiagramCoordinates PointToDiagram(Point point)
        {
            DiagramCoordinates coordinates = base.PointToDiagram(point);
            if (coordinates.IsEmpty || !coordinates.Pane.LayoutBounds.HasValue)
                return coordinates;
            Rectangle bounds = coordinates.Pane.LayoutBounds.Value;
            double min = AxisY.VisualRange.MinValueInternal, max = AxisY.VisualRange.MaxValueInternal;
            if (!double.IsNaN(min) && !double.IsNaN(max) && bounds.Height > 0)
                coordinates.NumericalValue = min + (double)(bounds.Bottom - point.Y) / bounds.Height * (max - min);
            return coordinates;
        }

        /// <summary>Shows the whole ranges again: the visual ranges follow the data.</summary>
        public void ResetZoom(XYDiagramPaneBase pane)
        {
            AxisX.VisualRange.Auto = true;
            AxisY.VisualRange.Auto = true;
            Chart?.Invalidate();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
