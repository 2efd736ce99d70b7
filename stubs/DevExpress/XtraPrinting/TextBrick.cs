// Stand-in for DevExpress (TextBrick): a brick of text drawn in one font and colour.
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraPrinting
{
    public class TextBrick : Brick
    {
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public HorzAlignment HorzAlignment { get; set; }
    }
}
