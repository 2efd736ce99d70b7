// Stand-in for DevExpress document docking (DevExpress WinForms suite): the context menu of a view about to be shown.
using System;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking2010.Views;

namespace DevExpress.XtraBars.Docking2010.Customization
{
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(BaseViewHitInfo hitInfo, DXPopupMenu menu)
        {
            HitInfo = hitInfo;
            Menu = menu;
        }

        /// <summary>What was clicked in the view.</summary>
        public BaseViewHitInfo HitInfo { get; }

        /// <summary>The menu; handlers add their items to it.</summary>
        public DXPopupMenu Menu { get; }
    }
}
