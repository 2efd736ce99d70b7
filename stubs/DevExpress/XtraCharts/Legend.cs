// Stand-in for DevExpress XtraCharts (Legend): legend of a chart (not drawn here).
using System;

namespace DevExpress.XtraCharts
{
    public class Legend
    {
        public string Name { get; set; }
        public DevExpress.Utils.DefaultBoolean Visibility { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
    }
}
