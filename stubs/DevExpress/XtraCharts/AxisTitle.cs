// Stand-in for DevExpress XtraCharts (AxisTitle): title of an axis.
using System;

namespace DevExpress.XtraCharts
{
    public class AxisTitle : TitleBase
    {
        public string Text { get; set; }
        public DevExpress.Utils.DefaultBoolean Visibility { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
    }
}
