// Stand-in for DevExpress.Utils.Drawing.GraphicsCache: draws on a Graphics (the stand-in caches no pens or brushes).
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils.Drawing
{
    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics)
        {
            Graphics = graphics;
        }

        public Graphics Graphics { get; }

        /// <summary>Drawing helpers on the cache's graphics.</summary>
        public DevExpress.Utils.Paint.XPaint Paint { get; } = new DevExpress.Utils.Paint.XPaint();

        private readonly System.Collections.Generic.Dictionary<Color, Pen> pens = new System.Collections.Generic.Dictionary<Color, Pen>();

        /// <summary>A pen of the colour, made once per cache.</summary>
        public Pen GetPen(Color color)
        {
            if (!pens.TryGetValue(color, out Pen pen))
                pens[color] = pen = new Pen(color);
            return pen;
        }

        /// <summary>The font in the given style (the font itself when it has that style already).</summary>
        public Font GetFont(Font font, FontStyle style)
        {
            if (font == null)
                font = System.Windows.Forms.Control.DefaultFont;
            return font.Style == style ? font : new Font(font, style);
        }

        /// <summary>Ends the cache's use; the graphics belong to the caller and stay open.</summary>
        public void Dispose()
        {
        }

        public SmoothingMode SmoothingMode
        {
            get { return Graphics.SmoothingMode; }
            set { Graphics.SmoothingMode = value; }
        }

        public void FillRectangle(Brush brush, Rectangle rectangle)
        {
            Graphics.FillRectangle(brush, rectangle);
        }

        public void FillPath(Brush brush, GraphicsPath path)
        {
            Graphics.FillPath(brush, path);
        }

        public void DrawString(string text, Font font, Brush brush, Rectangle bounds, StringFormat format)
        {
            Graphics.DrawString(text, font, brush, bounds, format);
        }

        public void FillRectangle(Color color, Rectangle rectangle)
        {
            using (var brush = new SolidBrush(color))
                Graphics.FillRectangle(brush, rectangle);
        }

        public void DrawRectangle(Rectangle rectangle, Color color, int thickness)
        {
            using (var pen = new Pen(color, thickness))
                Graphics.DrawRectangle(pen, rectangle);
        }

        public void DrawLine(Point from, Point to, Color color, int thickness)
        {
            using (var pen = new Pen(color, thickness))
                Graphics.DrawLine(pen, from, to);
        }

        public void DrawLine(Pen pen, Point from, Point to)
        {
            Graphics.DrawLine(pen, from, to);
        }

        /// <summary>Draws the image (nothing when null).</summary>
        public void DrawImage(Image image, Rectangle bounds)
        {
            if (image != null)
                Graphics.DrawImage(image, bounds);
        }

        public void DrawImage(Image image, Point location)
        {
            if (image != null)
                Graphics.DrawImage(image, location);
        }

        public void DrawImage(Image image, int x, int y, int width, int height)
        {
            if (image != null)
                Graphics.DrawImage(image, x, y, width, height);
        }
    }
}
