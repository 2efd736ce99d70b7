using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace AGInterfaces
{
    /// <summary>
    /// A colour (ARGB) given to a value: a step of a one-colour gradient, or the colour of a condition.
    /// </summary>
    [Serializable]
    public class ColorProps
    {
        public int color;

        public double value;

        /// <summary>Palette for new tracks, graphs and conditions.</summary>
        public static readonly int[] normalClorArray =
        {
            Color.Red.ToArgb(), Color.Blue.ToArgb(), Color.Green.ToArgb(), Color.DarkOrange.ToArgb(),
            Color.Purple.ToArgb(), Color.Brown.ToArgb(), Color.Magenta.ToArgb(), Color.Teal.ToArgb(),
            Color.Olive.ToArgb(), Color.Navy.ToArgb()
        };

        /// <summary>Palette for backgrounds (statuses).</summary>
        public static readonly int[] lightColorArray =
        {
            Color.LightPink.ToArgb(), Color.LightBlue.ToArgb(), Color.LightGreen.ToArgb(), Color.LightYellow.ToArgb(),
            Color.Lavender.ToArgb(), Color.LightSalmon.ToArgb(), Color.LightCyan.ToArgb(), Color.Wheat.ToArgb(),
            Color.LightGray.ToArgb(), Color.MistyRose.ToArgb()
        };

        /// <summary>
        /// The first colour of the palette that none of the used colours is; when all are taken, the one
        /// used the fewest times.
        /// </summary>
        public static int getUniqueColor(IEnumerable<int> usedColors, int[] palette)
        {
            var used = (usedColors ?? Enumerable.Empty<int>()).ToList();
            int best = palette[0];
            int bestCount = int.MaxValue;
            foreach (int candidate in palette)
            {
                int count = used.Count(c => c == candidate);
                if (count < bestCount)
                {
                    best = candidate;
                    bestCount = count;
                    if (count == 0)
                        break;
                }
            }
            return best;
        }

        /// <summary>A colour of the palette not yet taken by the items (see getUniqueColor).</summary>
        public static int getUniqueColor<T>(IEnumerable<T> items, int[] palette) where T : ColorProps
        {
            return getUniqueColor((items ?? Enumerable.Empty<T>()).Where(i => i != null).Select(i => i.color), palette);
        }
    }
}
