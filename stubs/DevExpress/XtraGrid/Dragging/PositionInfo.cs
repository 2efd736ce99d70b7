// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System.Drawing;

namespace DevExpress.XtraGrid.Dragging
{
    /// <summary>Where a dragged header would drop: the place it would take and whether it may drop there.</summary>
    public class PositionInfo
    {
        public Rectangle Bounds { get; set; }

        public bool Valid { get; set; } = true;
    }
}
