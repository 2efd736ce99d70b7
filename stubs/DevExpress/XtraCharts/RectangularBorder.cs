// Stand-in for DevExpress XtraCharts (RectangularBorder): border settings of a chart.
using System;

namespace DevExpress.XtraCharts
{
    public class RectangularBorder
    {
        public DevExpress.Utils.DefaultBoolean Visibility { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
    }
}
