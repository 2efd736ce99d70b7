// Stand-in for the maker's Maler library (vector maps): the vector map's catalogue of object kinds and the fonts
// their names are written in. The vector map renderer can't be had here; this plain one knows no object kinds and
// no scale ranges; the fonts are the ones installed on this machine.
using System.Drawing;
using System.Drawing.Text;

namespace Maler
{
    public static class PaletteInfoArray
    {
        public static PaletteInfo[] PolygonePalItems = new PaletteInfo[0];
        public static PaletteInfo[] PolylinePalItems = new PaletteInfo[0];
        public static PaletteInfo[] PointPalItems = new PaletteInfo[0];
        public static MalerZoomType[] arrayMalerZoomType = new MalerZoomType[0];
        public static MalerZoomType[] arrayMalerZoomTypeEngl = new MalerZoomType[0];

        private static FontFamily[] Fonts => new InstalledFontCollection().Families;

        public static int VHLFontsLength => Fonts.Length;

        public static string GetItemVHLFonts(int index)
        {
            return Fonts[index].Name;
        }
    }
}
