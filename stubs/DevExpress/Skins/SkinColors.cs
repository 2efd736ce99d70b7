// Stand-in for DevExpress (SkinColors): named colours of a skin.
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Skins
{
    public class SkinColors
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Color this[string name]
        {
            get
            {
                Color color;
                return colors.TryGetValue(name, out color) ? color : Color.Empty;
            }
            set { colors[name] = value; }
        }
    }
}
