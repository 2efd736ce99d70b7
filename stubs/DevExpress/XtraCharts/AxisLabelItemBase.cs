// Stand-in for DevExpress XtraCharts (AxisLabelItemBase): one label of an axis, offered for custom text.
using System;

namespace DevExpress.XtraCharts
{
    public class AxisLabelItemBase
    {
        public AxisBase Axis { get; }
        public object AxisValue { get; }
        public double AxisValueInternal { get; }
        public string Text { get; set; }
        public System.Drawing.Color TextColor { get; set; }

        internal AxisLabelItemBase(AxisBase axis, object axisValue, double axisValueInternal, string text)
        {
            Axis = axis;
            AxisValue = axisValue;
            AxisValueInternal = axisValueInternal;
            Text = text;
        }
    }
}
