// Stand-in for DevExpress XtraCharts (ControlCoordinatesVisibility): whether a mapped point lies inside its pane.
using System;

namespace DevExpress.XtraCharts
{
    public enum ControlCoordinatesVisibility
    {
        Visible,
        Hidden,
        Undefined
    }
}
