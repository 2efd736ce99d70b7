// Stand-in for FastReport (reporting engine): the engine's text drawing helper: draws the text in the rectangle
// turned by the angle (degrees) and scaled.
using System.Drawing;

namespace FastReport.Utils
{
    public static class NoOpHolder
    {
        public static void DrawString(string text, Graphics g, Font font, Brush brush, RectangleF rect, StringFormat format, int angle, float scale)
        {
            var state = g.Save();
            g.TranslateTransform(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
            g.RotateTransform(-angle);
            g.ScaleTransform(scale, scale);
            g.DrawString(text, font, brush, new RectangleF(-rect.Width / 2, -rect.Height / 2, rect.Width, rect.Height), format);
            g.Restore(state);
        }
    }
}
