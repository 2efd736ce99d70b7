using System.Drawing;
using System.Drawing.Drawing2D;

/// <summary>
/// The pictures the constructor window draws its two link columns with: for each installed module,
/// lines that join the focused module to the modules it is linked with (one picture per row, a
/// vertical line that runs from row to row, a branch to each linked row).
/// </summary>
internal static partial class AppState
{
    private const int LinkIconWidth = 16;
    private const int LinkIconHeight = 48;

    /// <summary>
    /// Draws the link pictures in a colour that shows on the window colour. Each array by the
    /// index the constructor gives: [0] before the line starts, [1] once it runs; the focused
    /// row's arrays by the bit mask 1 (a link from above), 2 (a link to itself), 4 (a link from below).
    /// arrow/error: rows the line passes or not; hoverArrow/info: linked rows above the focused
    /// one; check/disabled: linked rows below it; link/enabled: the focused row.
    /// </summary>
    internal static void LoadIconSets(Color windowColor, out Bitmap[] arrowIcons, out Bitmap[] hoverArrowIcons, out Bitmap[] checkIcons,
        out Bitmap[] linkIcons, out Bitmap[] errorIcons, out Bitmap[] infoIcons, out Bitmap[] disabledIcons, out Bitmap[] enabledIcons)
    {
        bool darkWindow = windowColor.GetBrightness() < 0.5f;
        Color linkedByColor = darkWindow ? Color.FromArgb(120, 170, 255) : Color.FromArgb(30, 80, 180);
        Color linkToColor = darkWindow ? Color.FromArgb(120, 220, 140) : Color.FromArgb(20, 130, 50);

        arrowIcons = new[] { DrawLinkIcon(linkedByColor, false, false, false, false, false), DrawLinkIcon(linkedByColor, true, true, false, false, false) };
        hoverArrowIcons = new[] { DrawLinkIcon(linkedByColor, false, true, true, false, false), DrawLinkIcon(linkedByColor, true, true, true, false, false) };
        checkIcons = new[] { DrawLinkIcon(linkedByColor, true, false, true, false, false), DrawLinkIcon(linkedByColor, true, true, true, false, false) };
        linkIcons = new Bitmap[8];
        for (int mask = 0; mask < 8; mask++)
            linkIcons[mask] = DrawLinkIcon(linkedByColor, (mask & 1) != 0, (mask & 4) != 0, mask != 0, true, (mask & 2) != 0);

        errorIcons = new[] { DrawLinkIcon(linkToColor, false, false, false, false, false), DrawLinkIcon(linkToColor, true, true, false, false, false) };
        infoIcons = new[] { DrawLinkIcon(linkToColor, false, true, true, true, false), DrawLinkIcon(linkToColor, true, true, true, true, false) };
        disabledIcons = new[] { DrawLinkIcon(linkToColor, true, false, true, true, false), DrawLinkIcon(linkToColor, true, true, true, true, false) };
        enabledIcons = new Bitmap[8];
        for (int mask = 0; mask < 8; mask++)
            enabledIcons[mask] = DrawLinkIcon(linkToColor, (mask & 1) != 0, (mask & 4) != 0, mask != 0, false, (mask & 2) != 0);
    }

    /// <summary>
    /// One picture: a line from the top and/or to the bottom through the middle, a branch from the
    /// middle to the left edge, an arrow head on the branch, and a small loop for a link to itself.
    /// </summary>
    private static Bitmap DrawLinkIcon(Color color, bool up, bool down, bool branch, bool arrowHead, bool self)
    {
        var bitmap = new Bitmap(LinkIconWidth, LinkIconHeight);
        int centerX = LinkIconWidth / 2;
        int middleY = LinkIconHeight / 2;
        using (Graphics g = Graphics.FromImage(bitmap))
        using (var pen = new Pen(color, 2f))
        using (var brush = new SolidBrush(color))
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            if (up)
                g.DrawLine(pen, centerX, 0, centerX, middleY);
            if (down)
                g.DrawLine(pen, centerX, middleY, centerX, LinkIconHeight);
            if (branch)
                g.DrawLine(pen, 0, middleY, centerX, middleY);
            if (arrowHead)
                g.FillPolygon(brush, new[] { new Point(0, middleY), new Point(5, middleY - 4), new Point(5, middleY + 4) });
            if (self)
                g.DrawEllipse(pen, centerX, middleY - 4, 6, 8);
        }
        return bitmap;
    }
}
