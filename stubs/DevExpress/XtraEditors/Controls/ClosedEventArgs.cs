// Stand-in for DevExpress (ClosedEventArgs): how a drop-down that has closed was closed.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class ClosedEventArgs : EventArgs
    {
        public ClosedEventArgs(DevExpress.XtraEditors.PopupCloseMode closeMode)
        {
            CloseMode = closeMode;
        }

        public DevExpress.XtraEditors.PopupCloseMode CloseMode { get; }
    }
}
