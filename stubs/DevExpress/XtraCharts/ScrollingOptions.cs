// Stand-in for DevExpress XtraCharts (ScrollingOptions): which inputs scroll a diagram.
using System;

namespace DevExpress.XtraCharts
{
    public class ScrollingOptions
    {
        public bool UseMouse { get; set; } = true;
        public bool UseTouchDevice { get; set; } = true;
        public bool UseKeyboard { get; set; } = true;
    }
}
