// Stand-in for DevExpress (TreeListOptionsView): what a tree list draws.
using System;

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsView
    {
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
        public bool ShowCheckBoxes { get; set; }
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
        public bool ShowColumns { get; set; } = true;
    }
}
