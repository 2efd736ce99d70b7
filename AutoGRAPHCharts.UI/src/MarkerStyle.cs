/*
 * Holds the brushes, pens, small images and description used to paint the markers of one status.
 * Every brush and pen is derived from a single base colour, and all fields are readonly once the
 * constructor has set them.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using AGInterfaces.Extenders;

internal sealed class MarkerStyle
{
    private const int ID_LEVEL_RESERVATION = 0x11;
    private const int SAME_POINT_OFFSET_VERT = 8;

    internal readonly System.Drawing.Brush FillBrush;
    internal readonly System.Drawing.Pen OutlinePen;
    internal readonly System.Drawing.Pen ThickPen;
    internal readonly Image[] SmallImages;
    internal readonly Brush ShadowBrush;
    internal readonly Pen ShadowPen;
    internal readonly Color BaseColor;
    internal readonly Brush TextBrush;
    internal readonly string Description;

    internal MarkerStyle(Color baseColor, int baseY, Image[] smallImages, bool useGradient, string description)
    {
        this.BaseColor = baseColor;

        // The gradient runs vertically from baseY-9 to baseY+9, one pixel beyond the 8-pixel
        // half-height on each side. With baseY = 100 it spans y = 91..109, shading from the base
        // colour to its darker variant.
        if (useGradient)
            FillBrush = new LinearGradientBrush(new Point(0, baseY - SAME_POINT_OFFSET_VERT - 1),
                                                new Point(0, baseY + SAME_POINT_OFFSET_VERT + 1),
                                                baseColor, baseColor.darker(0.5, null));
        else
            FillBrush = new SolidBrush(baseColor.darker(0.5, 160));

        OutlinePen = new Pen(baseColor.mixedColor(Color.Black, 70));
        ThickPen = new Pen(baseColor.mixedColor(Color.Black, 70), 2.5f);
        SmallImages = smallImages;
        // The shadow brush keeps the base hue at a fixed alpha of 35.
        ShadowBrush = new SolidBrush(Color.FromArgb(35, baseColor));
        ShadowPen = new Pen(baseColor.darker(0.6, null));
        TextBrush = new SolidBrush(baseColor.getInverted());
        Description = description;
    }
}
