using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

internal static partial class AppState
{
    /// <summary>
    /// Draws the four pieces of the bracket the element window shows beside its element tree, from the node that
    /// owns the shown settings to the focused node: the owner being the focused node (a marker), the owner's row
    /// (bracket top), a row between (bracket side) and the focused row (bracket bottom with a marker). They are
    /// drawn in the highlight colour on the given background, mirrored when the main window lays out right to left.
    /// </summary>
    internal static void LoadFlipAwareIcons(Color background, out Bitmap single, out Bitmap top, out Bitmap middle, out Bitmap bottom)
    {
        bool mirrored = MainWindow != null && MainWindow.RightToLeft == RightToLeft.Yes;
        single = DrawBracketPiece(background, mirrored, false, false, true);
        top = DrawBracketPiece(background, mirrored, false, true, false);
        middle = DrawBracketPiece(background, mirrored, true, true, false);
        bottom = DrawBracketPiece(background, mirrored, true, false, true);
    }

    private const int BracketWidth = 16;
    private const int BracketHeight = 64;

    private static Bitmap DrawBracketPiece(Color background, bool mirrored, bool lineAbove, bool lineBelow, bool marker)
    {
        Bitmap bitmap = new Bitmap(BracketWidth, BracketHeight);
        int middleY = BracketHeight / 2;
        int lineX = BracketWidth / 2 - 2;
        using (Graphics graphics = Graphics.FromImage(bitmap))
        using (Pen pen = new Pen(SystemColors.Highlight, 2))
        using (Brush brush = new SolidBrush(SystemColors.Highlight))
        {
            graphics.Clear(background);
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            if (mirrored)
            {
                graphics.TranslateTransform(BracketWidth, 0);
                graphics.ScaleTransform(-1, 1);
            }
            if (lineAbove)
                graphics.DrawLine(pen, lineX, 0, lineX, middleY);
            if (lineBelow)
                graphics.DrawLine(pen, lineX, middleY, lineX, BracketHeight);
            if (lineAbove != lineBelow)
                graphics.DrawLine(pen, lineX, middleY, BracketWidth - 2, middleY);
            if (marker)
                graphics.FillEllipse(brush, BracketWidth - 7, middleY - 3, 6, 6);
        }
        return bitmap;
    }
}
