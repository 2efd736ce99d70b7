// Stand-in for DevExpress (BrickGraphics): collects the bricks drawn into one area of a page.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.XtraPrinting
{
    public class BrickGraphics
    {
        private readonly List<Brick> bricks = new List<Brick>();

        public BrickGraphics(SizeF clientPageSize)
        {
            ClientPageSize = clientPageSize;
        }

        public SizeF ClientPageSize { get; }
        public BrickStringFormat StringFormat { get; set; } = new BrickStringFormat(StringAlignment.Near);
        public Font Font { get; set; } = SystemFonts.DefaultFont;
        public Color BackColor { get; set; } = Color.Transparent;

        public IList<Brick> Bricks => bricks;

        public TextBrick DrawString(string text, Color foreColor, RectangleF rect, BorderSide sides)
        {
            var brick = new TextBrick { Text = text, ForeColor = foreColor, BackColor = BackColor, Font = Font, Rect = rect, Sides = sides, HorzAlignment = ToHorzAlignment(StringFormat.Alignment) };
            bricks.Add(brick);
            return brick;
        }

        public PageInfoBrick DrawPageInfo(PageInfo pageInfo, string format, Color foreColor, RectangleF rect, BorderSide sides)
        {
            var brick = new PageInfoBrick { PageInfo = pageInfo, Format = format, ForeColor = foreColor, BackColor = BackColor, Font = Font, Rect = rect, Sides = sides };
            bricks.Add(brick);
            return brick;
        }

        private static DevExpress.Utils.HorzAlignment ToHorzAlignment(StringAlignment alignment)
        {
            switch (alignment)
            {
                case StringAlignment.Center: return DevExpress.Utils.HorzAlignment.Center;
                case StringAlignment.Far: return DevExpress.Utils.HorzAlignment.Far;
                default: return DevExpress.Utils.HorzAlignment.Near;
            }
        }
    }
}
