// Stand-in for FastColoredTextBox: what a tooltip for a hovered word shows.
using System;
using System.Windows.Forms;

namespace FastColoredTextBoxNS
{
    public class ToolTipNeededEventArgs : EventArgs
    {
        public ToolTipNeededEventArgs(Place place, string hoveredWord)
        {
            Place = place;
            HoveredWord = hoveredWord;
        }

        public Place Place { get; }

        public string HoveredWord { get; }

        public string ToolTipTitle { get; set; }

        public string ToolTipText { get; set; }

        public ToolTipIcon ToolTipIcon { get; set; }
    }
}
