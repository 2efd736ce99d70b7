// Stand-in for DevExpress XtraCharts (CustomDrawCrosshairEventArgs): data of the CustomDrawCrosshair event.
using System;

namespace DevExpress.XtraCharts
{
    public class CustomDrawCrosshairEventArgs : EventArgs
    {
        public System.Collections.Generic.List<CrosshairElementGroup> CrosshairElementGroups { get; }

        public CustomDrawCrosshairEventArgs(System.Collections.Generic.List<CrosshairElementGroup> groups)
        {
            CrosshairElementGroups = groups;
        }
    }
}
