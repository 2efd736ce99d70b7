// Stand-in for DevExpress XtraCharts (Strip): a filled band between two values of an axis.
using System;

namespace DevExpress.XtraCharts
{
    public class Strip : ChartElementNamed
    {
        public System.Drawing.Color Color { get; set; }
        public RectangleFillStyle FillStyle { get; } = new RectangleFillStyle();
        public object MinValue { get; set; }
        public object MaxValue { get; set; }
        public bool Visible { get; set; } = true;

        public Strip()
        {
        }

        public Strip(string name, object minValue, object maxValue) : base(name)
        {
            MinValue = minValue;
            MaxValue = maxValue;
        }
    }
}
