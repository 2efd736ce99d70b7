// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    public static class RectangleHelper
    {
        /// <summary>The largest square centred in the rectangle.</summary>
        public static Rectangle GetCenteredSquare(Rectangle bounds)
        {
            int side = Math.Min(bounds.Width, bounds.Height);
            return new Rectangle(bounds.X + (bounds.Width - side) / 2, bounds.Y + (bounds.Height - side) / 2, side, side);
        }
    }
}
