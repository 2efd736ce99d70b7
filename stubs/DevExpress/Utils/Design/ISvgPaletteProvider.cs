// Stand-in for DevExpress (ISvgPaletteProvider): colours an SVG image is painted with, by name.
using System.Drawing;

namespace DevExpress.Utils.Design
{
    public interface ISvgPaletteProvider
    {
        /// <summary>The colour named in the palette; Color.Empty when the palette has none.</summary>
        Color GetColor(string name);
    }
}
