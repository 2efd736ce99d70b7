// Stand-in for DevExpress XtraCharts (ConstantLine): a line at one value of an axis.
using System;

namespace DevExpress.XtraCharts
{
    public class ConstantLine : ChartElementNamed, DevExpress.Charts.Native.IConstantLine, DevExpress.Charts.Native.IAxisValueContainer
    {
        public object AxisValue { get; set; }
        public System.Drawing.Color Color { get; set; }
        public ConstantLineTitle Title { get; } = new ConstantLineTitle();
        public LineStyle LineStyle { get; } = new LineStyle();
        public bool Visible { get; set; } = true;

        public ConstantLine()
        {
        }

        public ConstantLine(string name) : base(name)
        {
            Title.Text = name;
        }

        public ConstantLine(string name, object axisValue) : this(name)
        {
            AxisValue = axisValue;
        }

        double DevExpress.Charts.Native.IAxisValueContainer.Value => Range.ToInternal(AxisValue);
    }
}
