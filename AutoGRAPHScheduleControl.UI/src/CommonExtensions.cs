/*
 * Builds a color with opacity alpha × 255 and RGB scaled, e.g. 0.5 gives 127.
 */
using System.Drawing;

internal static class CommonExtensions
{
    public static Color ShadeWithAlpha(this Color color, double alpha, double multiplierRGB)
    {
        return Color.FromArgb((int)(alpha * 255), (int)(color.R * multiplierRGB), (int)(color.G * multiplierRGB), (int)(color.B * multiplierRGB));
    }
}
