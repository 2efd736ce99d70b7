// Stand-in for DevExpress (CloseUpEventArgs): the value a closing drop-down offers and whether the editor takes it.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(object value, bool acceptValue, DevExpress.XtraEditors.PopupCloseMode closeMode)
        {
            Value = value;
            AcceptValue = acceptValue;
            CloseMode = closeMode;
        }

        public object Value { get; set; }
        public bool AcceptValue { get; set; }
        public DevExpress.XtraEditors.PopupCloseMode CloseMode { get; }
    }
}
