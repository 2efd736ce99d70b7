// Stand-in for DevExpress XtraCharts (SwiftPlotDiagram): the diagram of swift plot series, with its primary and
// secondary axes; layout, mapping and painting come from XYDiagram2D.
using System;
using System.Collections.Generic;

namespace DevExpress.XtraCharts
{
    public class SwiftPlotDiagram : XYDiagram2D
    {
        public SwiftPlotDiagram()
        {
            SecondaryAxesY.Diagram = this;
            BindAxis(AxisX, true);
            BindAxis(AxisY, false);
        }

        public SwiftPlotDiagramAxisX AxisX { get; } = new SwiftPlotDiagramAxisX();
        public SwiftPlotDiagramAxisY AxisY { get; } = new SwiftPlotDiagramAxisY();
        public SwiftPlotDiagramSecondaryAxisYCollection SecondaryAxesY { get; } = new SwiftPlotDiagramSecondaryAxisYCollection();
        public SwiftPlotDiagramSecondaryAxisXCollection SecondaryAxesX { get; } = new SwiftPlotDiagramSecondaryAxisXCollection();

        internal override Axis2D PrimaryAxisX => AxisX;

        internal override Axis2D PrimaryAxisY => AxisY;

        public override List<Axis2D> GetAllAxesX()
        {
            var axes = new List<Axis2D> { AxisX };
            axes.AddRange(SecondaryAxesX);
            return axes;
        }

        public override List<Axis2D> GetAllAxesY()
        {
            var axes = new List<Axis2D> { AxisY };
            foreach (SwiftPlotDiagramSecondaryAxisY axis in SecondaryAxesY)
            {
                if (axis.Diagram != this) BindAxis(axis, false);
                axes.Add(axis);
            }
            return axes;
        }
    }
}
