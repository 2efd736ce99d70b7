// Stand-in for DevExpress (SvgPalette): named colours of one state of a skin.
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils.Design;

namespace DevExpress.Skins
{
    public class SvgPalette : ISvgPaletteProvider
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Color this[string name]
        {
            get { return GetColor(name); }
            set { colors[name] = value; }
        }

        public Color GetColor(string name)
        {
            Color color;
            return name != null && colors.TryGetValue(name, out color) ? color : Color.Empty;
        }
    }
}
