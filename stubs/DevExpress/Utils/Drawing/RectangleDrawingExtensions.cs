// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    /// <summary>Rectangles centred in another.</summary>
    public static class RectangleDrawingExtensions
    {
        /// <summary>The largest square centred in the rectangle.</summary>
        public static Rectangle GetCenteredSquare(this Rectangle r)
        {
            int side = Math.Min(r.Width, r.Height);
            return GetCenteredRectangle(r, side, side);
        }

        public static Rectangle GetCenteredRectangle(this Rectangle r, int width, int height)
        {
            return new Rectangle(r.Left + (r.Width - width) / 2, r.Top + (r.Height - height) / 2, width, height);
        }
    }
}
