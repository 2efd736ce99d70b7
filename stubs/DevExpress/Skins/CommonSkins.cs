// Stand-in for DevExpress (CommonSkins): the common skin: system window colours.
using System.Drawing;

namespace DevExpress.Skins
{
    public static class CommonSkins
    {
        private static readonly Skin skin = CreateSkin();

        private static Skin CreateSkin()
        {
            var result = new Skin("Common");
            result.Colors[CommonColors.WindowText] = SystemColors.WindowText;
            result.Colors[CommonColors.Window] = SystemColors.Window;
            result.Colors[CommonColors.HighlightText] = SystemColors.HighlightText;
            result.Colors[CommonColors.Highlight] = SystemColors.Highlight;
            result.Colors[CommonColors.ControlText] = SystemColors.ControlText;
            result.Colors[CommonColors.Control] = SystemColors.Control;
            result.Colors[CommonColors.DisabledText] = SystemColors.GrayText;
            result.Colors[CommonColors.InfoText] = SystemColors.InfoText;
            return result;
        }

        public static Skin GetSkin(ISkinProvider provider)
        {
            return skin;
        }
    }
}
