// Stand-in for DevExpress (TreeListOptionsView): what a tree list draws.
using System;

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsView
    {
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
        public bool ShowCheckBoxes { get; set; }
        public bool ShowButtons { get; set; } = true;
        public bool ShowFirstLines { get; set; } = true;
        /// <summary>Column headers grow to fit their captions.</summary>
        public DevExpress.Utils.DefaultBoolean ColumnHeaderAutoHeight { get; set; }
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowVertLines { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
        public bool AutoWidth { get; set; } = true;
        public bool ShowColumns { get; set; } = true;
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public bool ShowSummaryFooter { get; set; }

        /// <summary>Whether a node's indent is painted as part of its row.</summary>
        public bool ShowIndentAsRowStyle { get; set; }

        /// <summary>Whether the tree shows a row for typing column filters.</summary>
        public bool ShowAutoFilterRow { get; set; }
    }
}
