// Stand-in for DevExpress (ToolTipType): kind of tooltip.
using System;

namespace DevExpress.Utils
{
    public enum ToolTipType
    {
        Default,
        Standard,
        SuperTip,
        Flyout
    }
}
