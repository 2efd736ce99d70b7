// Stand-in for DevExpress (the SVG palettes of a skin): one palette per object state, made on first use.
using System.Collections.Generic;
using DevExpress.Utils.Drawing;

namespace DevExpress.Skins
{
    public class SvgPaletteCollection
    {
        private readonly Dictionary<ObjectState, SvgPalette> palettes = new Dictionary<ObjectState, SvgPalette>();

        public SvgPalette this[ObjectState state]
        {
            get
            {
                SvgPalette palette;
                if (!palettes.TryGetValue(state, out palette))
                    palettes[state] = palette = new SvgPalette();
                return palette;
            }
        }
    }
}
