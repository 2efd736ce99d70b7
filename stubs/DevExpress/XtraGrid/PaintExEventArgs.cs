// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraGrid
{
    /// <summary>The grid has painted itself; a handler draws over it through Cache.</summary>
    public class PaintExEventArgs : EventArgs
    {
        public PaintExEventArgs(GraphicsCache cache)
        {
            Cache = cache;
        }

        public GraphicsCache Cache { get; }
    }
}
