// Stand-in for FastReport (reporting engine): an object's border: which lines, their colour and width.
using System.Drawing;

namespace FastReport
{
    public class Border
    {
        public BorderLines Lines { get; set; }
        public Color Color { get; set; } = Color.Black;
        public float Width { get; set; } = 1f;
    }
}
