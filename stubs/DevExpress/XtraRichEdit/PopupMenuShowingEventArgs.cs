// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraRichEdit
{
    /// <summary>The context menu about to be shown; a handler may change its items or cancel it.</summary>
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(DXPopupMenu menu)
        {
            Menu = menu;
        }

        public DXPopupMenu Menu { get; set; }
    }
}
