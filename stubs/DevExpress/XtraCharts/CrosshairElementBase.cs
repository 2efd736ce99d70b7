// Stand-in for DevExpress XtraCharts (CrosshairElementBase): a part of the crosshair that can be hidden.
using System;

namespace DevExpress.XtraCharts
{
    public abstract class CrosshairElementBase
    {
        public bool Visible { get; set; } = true;
    }
}
