// Stand-in for DevExpress (DrawFocusRectStyle): how the focused row is outlined.
using System;

namespace DevExpress.XtraTreeList
{
    public enum DrawFocusRectStyle
    {
        None,
        CellFocus,
        RowFocus,
        RowFullFocus
    }
}
