// Stand-in for DevExpress.XtraEditors.Controls.OpenLinkEventArgs: a hyperlink editor's link is being opened.
using System;

namespace DevExpress.XtraEditors.Controls
{
    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue)
        {
            EditValue = editValue;
        }

        public object EditValue { get; set; }

        /// <summary>True when a handler opened the link itself.</summary>
        public bool Handled { get; set; }
    }
}
