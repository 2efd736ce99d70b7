using System;

namespace AGInterfaces.Classes
{
    /// <summary>
    /// A value band drawn across a graph: its bounds (either may be open), fill colour,
    /// opacity in percent, hatch style (negative means solid) and whether its edges are drawn as
    /// lines.
    /// </summary>
    [Serializable]
    public class DisplaySettingsStripe
    {
        public string Name { get; set; }
        public double? ValueFrom { get; set; }
        public double? ValueTo { get; set; }
        public int FillColor { get; set; }
        public int Opacity { get; set; }
        public int HatchStyle { get; set; } = -1;
        public bool ShowLines { get; set; }
    }
}
