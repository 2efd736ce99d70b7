// Stand-in for DevExpress (GridSkins): the grid skin: rows in window colours.
using System.Drawing;

namespace DevExpress.Skins
{
    public static class GridSkins
    {
        public const string SkinGridRow = "GridRow";
        public const string SkinGridLine = "GridLine";

        private static readonly Skin skin = CreateSkin();

        private static Skin CreateSkin()
        {
            var result = new Skin("Grid");
            result[SkinGridRow].Color.ForeColor = SystemColors.WindowText;
            result[SkinGridRow].Color.BackColor = SystemColors.Window;
            result[SkinGridLine].Color.BackColor = SystemColors.ControlDark;
            return result;
        }

        public static Skin GetSkin(ISkinProvider provider)
        {
            return skin;
        }
    }
}
