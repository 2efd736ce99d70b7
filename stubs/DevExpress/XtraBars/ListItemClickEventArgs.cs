// Stand-in for DevExpress XtraBars (a plain replacement over Windows Forms): only what the code calls.
using System;

namespace DevExpress.XtraBars
{
    public class ListItemClickEventArgs : EventArgs
    {
        public ListItemClickEventArgs(BarItem item, int index)
        {
            Item = item;
            Index = index;
        }

        public BarItem Item { get; }

        /// <summary>Index of the clicked entry of the list.</summary>
        public int Index { get; }
    }
}
