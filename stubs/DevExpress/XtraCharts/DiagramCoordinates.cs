// Stand-in for DevExpress XtraCharts (DiagramCoordinates): a control point read back as diagram values.
using System;

namespace DevExpress.XtraCharts
{
    public class DiagramCoordinates
    {
        public bool IsEmpty { get; }
        public ScaleType ArgumentScaleType { get; }
        public DateTime DateTimeArgument { get; }
        public double NumericalArgument { get; }
        public AxisBase AxisX { get; }
        public AxisBase AxisY { get; }
        public XYDiagramPaneBase Pane { get; }

        /// <summary>The value on the primary value axis under the point.</summary>
        public double NumericalValue { get; internal set; }

        internal DiagramCoordinates()
        {
            IsEmpty = true;
        }

        internal DiagramCoordinates(ScaleType scaleType, double argumentInternal, AxisBase axisX, AxisBase axisY, XYDiagramPaneBase pane)
        {
            ArgumentScaleType = scaleType;
            if (scaleType == ScaleType.DateTime)
                DateTimeArgument = (DateTime)Range.FromInternal(argumentInternal, ScaleType.DateTime);
            else
                NumericalArgument = argumentInternal;
            AxisX = axisX;
            AxisY = axisY;
            Pane = pane;
        }
    }
}
