// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using DevExpress.XtraRichEdit.API.Native;

namespace DevExpress.XtraRichEdit
{
    /// <summary>A hyperlink of the editor was clicked; Control tells whether the Ctrl key was held.</summary>
    public class HyperlinkClickEventArgs : EventArgs
    {
        public HyperlinkClickEventArgs(Hyperlink hyperlink, bool control)
        {
            Hyperlink = hyperlink;
            Control = control;
        }

        public Hyperlink Hyperlink { get; }

        public bool Control { get; }
    }
}
