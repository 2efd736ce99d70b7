// Stand-in for DevExpress XtraCharts (CrosshairElementGroup): crosshair parts shown together.
using System;

namespace DevExpress.XtraCharts
{
    public class CrosshairElementGroup
    {
        public CrosshairGroupHeaderElement HeaderElement { get; } = new CrosshairGroupHeaderElement();
        public System.Collections.Generic.List<CrosshairElement> CrosshairElements { get; } = new System.Collections.Generic.List<CrosshairElement>();
    }
}
