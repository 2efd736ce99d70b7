using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace AGInterfaces.Extenders
{
    /// <summary>
    /// Fitting pictures into the places they are shown in.
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>
        /// A copy of the image inscribed into size: scaled down (never up) so it fits, centred on a
        /// transparent canvas of exactly that size when onCanvas is set, else as large as the scaled
        /// picture. Null stays null.
        /// </summary>
        public static Image Inscribe(Image image, Size size, bool onCanvas)
        {
            if (image == null)
                return null;

            var scale = Math.Min(1.0, Math.Min((double)size.Width / image.Width, (double)size.Height / image.Height));
            var width = Math.Max(1, (int)Math.Round(image.Width * scale));
            var height = Math.Max(1, (int)Math.Round(image.Height * scale));

            var result = onCanvas ? new Bitmap(size.Width, size.Height) : new Bitmap(width, height);
            using (var graphics = Graphics.FromImage(result))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(image, onCanvas
                    ? new Rectangle((size.Width - width) / 2, (size.Height - height) / 2, width, height)
                    : new Rectangle(0, 0, width, height));
            }
            return result;
        }

        /// <summary>
        /// A rectangle of the given size (not scaled) centred in the bounds; it may reach past them.
        /// </summary>
        public static Rectangle GetCenteredRectangleUnscale(this Rectangle bounds, int width, int height)
        {
            return new Rectangle(bounds.X + (bounds.Width - width) / 2, bounds.Y + (bounds.Height - height) / 2, width, height);
        }
    }
}
