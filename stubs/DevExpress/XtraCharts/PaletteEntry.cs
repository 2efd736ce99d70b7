// Stand-in for DevExpress XtraCharts (PaletteEntry): a colour of the chart palette.
using System;

namespace DevExpress.XtraCharts
{
    public class PaletteEntry
    {
        public System.Drawing.Color Color { get; }
        public System.Drawing.Color Color2 { get; }

        public PaletteEntry(System.Drawing.Color color, System.Drawing.Color color2)
        {
            Color = color;
            Color2 = color2;
        }
    }
}
