// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.LookAndFeel;
using DevExpress.Utils.Design;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils.Svg
{
    public static class SvgPaletteHelper
    {
        /// <summary>The skin's colours for vector images in the state: the one light skin has no palette of its own (empty).</summary>
        public static ISvgPaletteProvider GetSvgPalette(UserLookAndFeel lookAndFeel, ObjectState state) => new DevExpress.Skins.SvgPalette();
    }
}
