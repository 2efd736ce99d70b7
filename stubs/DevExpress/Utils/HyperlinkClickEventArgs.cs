// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;

namespace DevExpress.Utils
{
    /// <summary>A click on a link of a hyperlink label: the link's target and its text.</summary>
    public class HyperlinkClickEventArgs : EventArgs
    {
        public string Link { get; set; }
        public string Text { get; set; }
    }
}
