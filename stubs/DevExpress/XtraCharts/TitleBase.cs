// Stand-in for DevExpress XtraCharts (TitleBase): text shown by a chart element.
using System;

namespace DevExpress.XtraCharts
{
    public abstract class TitleBase
    {
        public bool Visible { get; set; } = true;
        public System.Drawing.Font Font { get; set; }
        public System.Drawing.Color TextColor { get; set; }
    }
}
