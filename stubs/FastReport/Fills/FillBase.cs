// Stand-in for FastReport (reporting engine): the base of an object's fill.
using System.Drawing;

namespace FastReport
{
    public abstract class FillBase
    {
        public abstract Brush CreateBrush(RectangleF rect);

        public abstract FillBase Clone();
    }
}
