// Stand-in for FastReport (reporting engine): what an object paints on: the graphics and its scale.
using System.Drawing;

namespace FastReport.Utils
{
    public class FRPaintEventArgs
    {
        public FRPaintEventArgs(Graphics g, float scaleX, float scaleY, object cache)
        {
            Graphics = g;
            ScaleX = scaleX;
            ScaleY = scaleY;
            Cache = cache;
        }

        public Graphics Graphics { get; }
        public float ScaleX { get; }
        public float ScaleY { get; }
        public object Cache { get; }
    }
}
