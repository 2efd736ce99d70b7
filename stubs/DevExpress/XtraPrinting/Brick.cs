// Stand-in for DevExpress (Brick): one piece of a printed page: its place and its text.
using System.Drawing;

namespace DevExpress.XtraPrinting
{
    public abstract class Brick
    {
        public RectangleF Rect { get; set; }
        public string Text { get; set; }
        public BorderSide Sides { get; set; }
    }
}
