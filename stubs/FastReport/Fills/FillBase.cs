// Stand-in for FastReport (reporting engine): the base of an object's fill.
using System.Drawing;

namespace FastReport
{
    public abstract class FillBase
    {
        public abstract Brush CreateBrush(RectangleF rect);

        public abstract FillBase Clone();

        /// <summary>Fills the rectangle with the fill's brush.</summary>
        public virtual void Draw(Utils.FRPaintEventArgs e, RectangleF rect)
        {
            using (var brush = CreateBrush(rect))
                e.Graphics.FillRectangle(brush, rect);
        }
    }
}
