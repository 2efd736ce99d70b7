/*
 * Derives the chart's text, highlight and selection colors from the current DevExpress skin. The
 * constructor reads common and grid-row skin colors once into read-only fields.
 */
using System.Drawing;

using AGInterfaces.Extenders;
using DevExpress.Skins;

internal sealed class ChartSkinColors
{
    internal readonly Color ForegroundColor;
    internal readonly Color BaseForeColor;
    internal readonly Color RowForeColor;
    internal readonly Color HighlightColor;
    internal readonly Color SelectionColor;

    internal readonly bool  IsDarkBackground;
    /// <summary>
    /// Passed to mixedColor when blending with DeepSkyBlue for the highlight and selection colors.
    /// </summary>
    internal readonly int   MixRatio = 40;               // mixing up color;

    internal ChartSkinColors(ISkinProvider skinProvider, Color chartBackColor = new Color()) {

        DevExpress.Skins.Skin skinDevEx = CommonSkins.GetSkin(skinProvider);
        ForegroundColor = skinDevEx.Colors[CommonColors.WindowText];
        Color skinColorHighlightText = skinDevEx.Colors[CommonColors.HighlightText];
        DevExpress.Skins.Skin skinDevExGrid = DevExpress.Skins.GridSkins.GetSkin(skinProvider);
        RowForeColor = skinDevExGrid[DevExpress.Skins.GridSkins.SkinGridRow].Color.ForeColor;
        Color colorSkinBackground = skinDevExGrid[DevExpress.Skins.GridSkins.SkinGridRow].Color.BackColor;

        // Unless the grid row text is white, window text and window background replace the grid
        // row colors, so IsDarkBackground follows the window background.
        if (RowForeColor != Color.White) {
            RowForeColor        = skinDevEx.Colors[CommonColors.WindowText];
            colorSkinBackground = skinDevEx.Colors[CommonColors.Window];
        }
        BaseForeColor = ForegroundColor;
        // A non-empty chart back color replaces ForegroundColor with its inverse, while
        // BaseForeColor keeps the skin's text color.
        if (!chartBackColor.IsEmpty) ForegroundColor = chartBackColor.getInverted();
        IsDarkBackground = colorSkinBackground.GetBrightness() < 0.5f;
        HighlightColor            = skinColorHighlightText.mixedColor( Color.DeepSkyBlue, MixRatio );
        SelectionColor            = RowForeColor.mixedColor( Color.DeepSkyBlue, MixRatio );
    }
}
