// Stand-in for DevExpress XtraCharts (CrosshairGroupHeaderElement): header of a crosshair group.
using System;

namespace DevExpress.XtraCharts
{
    public class CrosshairGroupHeaderElement : CrosshairElementBase
    {
        public string Text { get; set; }
    }
}
