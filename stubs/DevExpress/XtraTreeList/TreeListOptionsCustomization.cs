// Stand-in for DevExpress (TreeListOptionsCustomization): what the user may rearrange (nothing here).
using System;

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsCustomization
    {
        public bool AllowBandMoving { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowBandResizing { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool ShowBandsInCustomizationForm { get; set; } = true;
    }
}
