using System.Drawing;

namespace AGInterfaces
{
    public static partial class ArrayOperations
    {
        /// <summary>
        /// The colour of value on a scale of values with their colours (sorted by value): a value
        /// between two gets the colour between theirs, a value outside the scale the colour of its end.
        /// </summary>
        public static Color gradient(double value, ColorProps[] sortedColors)
        {
            if (sortedColors == null || sortedColors.Length == 0)
                return Color.Empty;
            if (value <= sortedColors[0].value)
                return Color.FromArgb(sortedColors[0].color);
            for (int i = 1; i < sortedColors.Length; i++)
            {
                ColorProps low = sortedColors[i - 1], high = sortedColors[i];
                if (value > high.value)
                    continue;
                double k = high.value == low.value ? 1 : (value - low.value) / (high.value - low.value);
                Color a = Color.FromArgb(low.color), b = Color.FromArgb(high.color);
                return Color.FromArgb((int)(a.A + (b.A - a.A) * k), (int)(a.R + (b.R - a.R) * k), (int)(a.G + (b.G - a.G) * k), (int)(a.B + (b.B - a.B) * k));
            }
            return Color.FromArgb(sortedColors[sortedColors.Length - 1].color);
        }
    }
}
