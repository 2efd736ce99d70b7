/*
 * Extension helpers for images used by the UI. addImageProperties adds an image entry to a list,
 * optionally only when a parameter value passes a comparison. DrawImageWithAlign and Resize fit an
 * image into a target box, shrinking it with its aspect ratio kept when it is too large.
 * AverageDownscale shrinks by an integer ratio through block averaging, and hands off to Resize
 * when the ratio does not divide the size evenly. getUniqueColorProps removes repeated values and
 * sorts what remains.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using AGInterfaces;
using AGInterfaces.Extenders;
using DevExpress.Utils;

namespace AutoGRAPHShell.UI.Extenders
{
    public static class ImageExtenders
    {
        public static void addImageProperties(this List<ImageProperties> images, ElementImageProps imageProps, SortedDictionary<string, object> finalParams, bool addAlways, AGInterfaces.Extenders.Images collection)
        {
            // The condition filter applies only when addAlways is false and a parameter name is
            // set; otherwise the image is added unconditionally.
            if (!addAlways && !string.IsNullOrWhiteSpace(imageProps.parameter))
            {
                if (finalParams == null)
                    return;
                object m;
                // The "mark" key is tried first, and the "value" key is used only when no mark
                // entry exists; if neither is found, nothing is added.
                if (!finalParams.TryGetValue(imageProps.parameter + "|" + AddValueType.mark, out m) && !finalParams.TryGetValue(imageProps.parameter + "|" + AddValueType.value, out m))
                    return;
                // DateTime and Image values are never compared, so they never produce an image.
                if (m is DateTime || m is Image)
                    return;
                // The operator enum is used as an index into the CompareOperations.compare table
                // of comparison functions; the image is added only when the function returns true
                // for the converted value and the threshold.
                if (!CompareOperations.compare[(int)imageProps.oper](m.convertValueToDouble(), imageProps.value))
                    return;
            }
            Image img = collection[imageProps.image];
            // If the named image is missing, the entry stored under the empty name is used
            // instead, while the original name is still recorded.
            if (img == null)
                img = collection[string.Empty];
            // Only MainImageProps carries a hue; every other props type gets Color.FromArgb(0).
            images.Add(new AGInterfaces.UI.ImageProperties(img, imageProps.image, imageProps.turn, imageProps.opaque, Color.FromArgb(imageProps is MainImageProps ? ((MainImageProps)imageProps).hue : 0)));
        }

        public static void DrawImageWithAlign(this Graphics g, HorzAlignment alignment, Rectangle Bounds, Image image)
        {
            // An image that fits is drawn at its own size and centred vertically; the Far and
            // centre cases leave a 2-pixel gap on the right.
            if (image.Width <= Bounds.Width && image.Height <= Bounds.Height)
            {
                int top = Bounds.Top + (Bounds.Height - image.Height) / 2;
                switch (alignment)
                {
                    case HorzAlignment.Near:
                        g.DrawImageUnscaledAndClipped(image, new Rectangle(Bounds.Left, top, image.Width, image.Height));
                        break;
                    case HorzAlignment.Far:
                        g.DrawImageUnscaledAndClipped(image, new Rectangle(Bounds.Right - image.Width - 2, top, image.Width, image.Height));
                        break;
                    default:
                        g.DrawImageUnscaledAndClipped(image, new Rectangle(Bounds.Left + (Bounds.Width - image.Width - 2) / 2, top, image.Width, image.Height));
                        break;
                }
            }
            else
            {
                int width;
                int height;
                // The cross-multiplication compares aspect ratios without division, so the
                // limiting side fills the bounds. For example, a 100x50 image in 40x40 bounds
                // gives 4000 < 2000 as false, so width is 40, height is round(40*50/100) = 20 and
                // top is Bounds.Top + 10.
                if (image.Width * Bounds.Height < Bounds.Width * image.Height)
                {
                    width = (int)Math.Round((double)(Bounds.Height * image.Width) / (double)image.Height, MidpointRounding.AwayFromZero);
                    height = Bounds.Height;
                }
                else
                {
                    width = Bounds.Width;
                    height = (int)Math.Round((double)(Bounds.Width * image.Height) / (double)image.Width, MidpointRounding.AwayFromZero);
                }
                int top = Bounds.Top + (Bounds.Height - height) / 2;
                switch (alignment)
                {
                    case HorzAlignment.Near:
                        g.DrawImage(image, new Rectangle(Bounds.Left, top, width, height));
                        break;
                    case HorzAlignment.Far:
                        g.DrawImage(image, new Rectangle(Bounds.Right - width - 2, top, width, height));
                        break;
                    default:
                        g.DrawImage(image, new Rectangle(Bounds.Left + (Bounds.Width - width - 2) / 2, top, width, height));
                        break;
                }
            }
        }

        public static bool TryGetValue(this DevExpress.Utils.Images imgs, string name, out Image img)
        {
            // The key is checked before the indexer is used, so a missing name yields false and
            // null rather than an indexer lookup.
            if (!imgs.Keys.Contains(name))
            {
                img = null;
                return false;
            }
            img = imgs[name];
            return true;
        }

        public static Image Resize(this Image bmp, int width, int height)
        {
            // If either side exceeds the target, the image is scaled to fit and centred on a
            // canvas of exactly width×height. For example, 200x100 into 50x50 gives 50x25, drawn
            // at (0,12).
            if (bmp.Width > width || bmp.Height > height)
            {
                int width2, height2;
                if (bmp.Width * height < width * bmp.Height)
                {
                    width2 = (int)Math.Round((double)(height * bmp.Width) / (double)bmp.Height, MidpointRounding.AwayFromZero);
                    height2 = height;
                }
                else
                {
                    width2 = width;
                    height2 = (int)Math.Round((double)(width * bmp.Height) / (double)bmp.Width, MidpointRounding.AwayFromZero);
                }
                Bitmap image = new Bitmap(width, height);
                Graphics g = Graphics.FromImage(image);
                g.PixelOffsetMode = PixelOffsetMode.Half;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(bmp, (width - width2) / 2, (height - height2) / 2, width2, height2);
                bmp = image;
            }
            else if (bmp.Width < width || bmp.Height < height)
            {
                Bitmap image = new Bitmap(width, height);
                Graphics g = Graphics.FromImage(image);
                g.DrawImageUnscaledAndClipped(bmp, new Rectangle((width - bmp.Width) / 2, (height - bmp.Height) / 2, bmp.Width, bmp.Height));
                bmp = image;
            }
            return bmp;
        }

        internal static Image AverageDownscale(this Image image, int ratio)
        {
            // Ratio 1 passes and produces a copy of the same size through the averaging path.
            if (ratio < 1) throw new ArgumentOutOfRangeException("ratio", "Must be at least 1.");
            Size size = image.Size;
            int width = size.Width / ratio;
            int height = size.Height / ratio;
            if (width <= 0 || height <= 0) throw new ArgumentOutOfRangeException("ratio");
            // When the sides are not multiples of ratio, a bicubic fit to the truncated size is
            // used instead of block averaging.
            if (size.Width % ratio != 0 || size.Height % ratio != 0) return Resize(image, width, height);
            int count = ratio * ratio;
            // The image is copied into a Bitmap so that GetPixel can read it whatever the original
            // Image type.
            Bitmap source = new Bitmap(image), result = new Bitmap(width, height);
            for (int x = 0, sourceX = 0; x < width; x++, sourceX += ratio)
            {
                for (int y = 0, sourceY = 0; y < height; y++, sourceY += ratio)
                    result.SetPixel(x, y, AverageColor(source, sourceX, sourceY, ratio, count));
            }
            return result;
        }

        private static Color AverageColor(this Bitmap bitmap, int left, int top, int size, int count)
        {
            int alpha = 0, red = 0, green = 0, blue = 0, x, y;
            for (x = left; x < left + size; x++)
            {
                for (y = top; y < top + size; y++)
                {
                    Color pixel = bitmap.GetPixel(x, y);
                    alpha += pixel.A;
                    red += pixel.R;
                    green += pixel.G;
                    blue += pixel.B;
                }
            }
            // Integer division truncates each channel mean toward zero.
            alpha /= count;
            red /= count;
            green /= count;
            blue /= count;
            return Color.FromArgb(alpha, red, green, blue);
        }

        private static Color AverageColor(this Bitmap bitmap, int left, int top, int size)
        {
            var count = size * size;
            return AverageColor(bitmap, left, top, size, count);
        }

        private static readonly double[] ScaleFactors = { 1, 0.85, 0.7, 0.55, 0.66, 0.77, 0.88, 1 };


        /// <summary>
        /// Возвращает новый отсортированный список цветов без дубликатов.
        /// </summary>
        /// <param name="colorProps">Исходный список.</param>
        /// <returns>Новый список без дубликатов</returns>
        public static ColorProps[] getUniqueColorProps(this List<ColorProps> colorProps)
        {
            if (colorProps == null) return null;
            List<ColorProps> result = new List<ColorProps>(colorProps.Count);
            foreach (var item in colorProps)
                if (result.All(e => item.value != e.value)) result.Add(item);
            return result.OrderBy(e => e.value).ToArray();
        }
    }
}
