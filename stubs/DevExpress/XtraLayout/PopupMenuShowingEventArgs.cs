// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using DevExpress.Utils.Menu;
using DevExpress.XtraLayout.HitInfo;

namespace DevExpress.XtraLayout
{
    /// <summary>The layout control's context menu is about to open at the item under the mouse.</summary>
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(DXPopupMenu menu, BaseLayoutItemHitInfo hitInfo)
        {
            Menu = menu;
            HitInfo = hitInfo;
        }

        public DXPopupMenu Menu { get; }
        public BaseLayoutItemHitInfo HitInfo { get; }
        public bool Allow { get; set; } = true;
    }
}
