using System;
using System.Drawing;

namespace AGInterfaces.Extenders
{
    /// <summary>
    /// Colour arithmetic used for drawing: mixing, darkening and inverting.
    /// </summary>
    public static class ColorExtenders
    {
        /// <summary>
        /// The "no tint" value: a colour without alpha, which getColorMatrix leaves untinted.
        /// </summary>
        public static readonly Color noHue = Color.FromArgb(0);

        /// <summary>
        /// Mixes other into color: percent is the share of other (0 keeps color, 100 gives other).
        /// Alpha is taken from color.
        /// </summary>
        public static Color mixedColor(this Color color, Color other, int percent)
        {
            double k = Math.Max(0, Math.Min(100, percent)) / 100d;
            return Color.FromArgb(color.A,
                (int)Math.Round(color.R + (other.R - color.R) * k),
                (int)Math.Round(color.G + (other.G - color.G) * k),
                (int)Math.Round(color.B + (other.B - color.B) * k));
        }

        /// <summary>
        /// The weighted mean of two colours: weight (0..1) is the share of first, the rest the share of second.
        /// Alpha is taken from first.
        /// </summary>
        public static Color GetAverageColor(Color first, Color second, float weight)
        {
            float k = Math.Max(0f, Math.Min(1f, weight));
            return Color.FromArgb(first.A,
                (int)Math.Round(first.R * k + second.R * (1 - k)),
                (int)Math.Round(first.G * k + second.G * (1 - k)),
                (int)Math.Round(first.B * k + second.B * (1 - k)));
        }

        /// <summary>
        /// Scales the colour channels by factor (0..1); alpha is replaced when given.
        /// </summary>
        public static Color darker(this Color color, double factor, int? alpha = null)
        {
            double k = Math.Max(0d, Math.Min(1d, factor));
            return Color.FromArgb(alpha ?? color.A, (int)(color.R * k), (int)(color.G * k), (int)(color.B * k));
        }

        /// <summary>
        /// Black for light colours and white for dark ones, so text drawn over the colour stays
        /// readable.
        /// </summary>
        /// <summary>The colour made opaque (a skin colour may come with any alpha).</summary>
        public static Color normalizedColor(this Color color)
        {
            return Color.FromArgb(255, color.R, color.G, color.B);
        }

        public static Color getInverted(this Color color)
        {
            double brightness = 0.299 * color.R + 0.587 * color.G + 0.114 * color.B;
            return brightness > 127.5 ? Color.Black : Color.White;
        }

        /// <summary>
        /// Colour matrix that tints an image with color: each pixel's brightness scales the colour's
        /// channels. A colour with no alpha (the "no tint" value) gives the identity matrix.
        /// </summary>
        public static System.Drawing.Imaging.ColorMatrix getColorMatrix(this Color color)
        {
            if (color.A == 0)
                return new System.Drawing.Imaging.ColorMatrix();
            float r = color.R / 255f, g = color.G / 255f, b = color.B / 255f;
            return new System.Drawing.Imaging.ColorMatrix(new[]
            {
                new[] { 0.299f * r, 0.299f * g, 0.299f * b, 0f, 0f },
                new[] { 0.587f * r, 0.587f * g, 0.587f * b, 0f, 0f },
                new[] { 0.114f * r, 0.114f * g, 0.114f * b, 0f, 0f },
                new[] { 0f, 0f, 0f, 1f, 0f },
                new[] { 0f, 0f, 0f, 0f, 1f }
            });
        }
    }
}
