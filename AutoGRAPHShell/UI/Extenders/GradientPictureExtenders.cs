using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Extenders
{
    /// <summary>
    /// The preview of a track colouring: the value colours side by side as a gradient, or the
    /// default colour alone when there are none.
    /// </summary>
    public static class GradientPictureExtenders
    {
        /// <summary>
        /// Fills the picture with a left-to-right gradient through the colours (ordered by value); with
        /// no colours, fills it with the default colour (an ARGB int or a Color; empty when neither).
        /// </summary>
        public static void drawGradientPicture(this Bitmap bmp, object defaultColor, ColorProps[] colors)
        {
            if (bmp == null || bmp.Width <= 0 || bmp.Height <= 0)
                return;

            using (Graphics g = Graphics.FromImage(bmp))
            {
                var rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
                ColorProps[] ordered = (colors ?? new ColorProps[0]).Where(c => c != null).OrderBy(c => c.value).ToArray();
                if (ordered.Length == 0)
                {
                    Color fill = defaultColor is int argb ? Color.FromArgb(argb) : defaultColor is Color color ? color : Color.Empty;
                    g.Clear(fill);
                    return;
                }
                if (ordered.Length == 1)
                {
                    g.Clear(Color.FromArgb(ordered[0].color));
                    return;
                }
                using (var brush = new LinearGradientBrush(rect, Color.Black, Color.Black, LinearGradientMode.Horizontal))
                {
                    var blend = new ColorBlend(ordered.Length)
                    {
                        Colors = ordered.Select(c => Color.FromArgb(c.color)).ToArray(),
                        Positions = ordered.Select((c, i) => (float)i / (ordered.Length - 1)).ToArray()
                    };
                    brush.InterpolationColors = blend;
                    g.FillRectangle(brush, rect);
                }
            }
        }
    }
}
