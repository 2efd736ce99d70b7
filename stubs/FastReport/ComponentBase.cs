// Stand-in for FastReport (reporting engine): an object placed on a page or band.
using System.Drawing;

namespace FastReport
{
    public class ComponentBase : Base
    {
        public RectangleF Bounds { get; set; }

        public float Height
        {
            get => Bounds.Height;
            set => Bounds = new RectangleF(Bounds.X, Bounds.Y, Bounds.Width, value);
        }

        public float Width
        {
            get => Bounds.Width;
            set => Bounds = new RectangleF(Bounds.X, Bounds.Y, value, Bounds.Height);
        }
    }
}
