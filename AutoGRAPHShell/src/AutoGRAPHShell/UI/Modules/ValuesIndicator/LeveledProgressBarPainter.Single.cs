using System;
using System.Drawing;
using DevExpress.Utils.Drawing;

namespace AutoGRAPHShell.UI.Modules.ValuesIndicator
{
    // The one-sided drawing that DrawContent calls, missing from this copy of the painter; it is the
    // other copy's DrawSingleSided (030 LeveledProgressBarPainter.cs).
    public partial class LeveledProgressBarPainter
    {
        private static void DrawLeveledProgressBar(GraphicsInfoArgs e, Rectangle bounds, int secWidth, RepositoryItemLeveledProgressBar edit, float percent)
        {
            float rest = bounds.Width * percent;
            float segmentWidth = (bounds.Width - secWidth * _separatorWidth) / secWidth;
            float step = segmentWidth + _separatorWidth;
            float x = bounds.Left;
            for (int i = 0; rest > 0f; i++)
            {
                e.Graphics.FillRectangle(LeveledProgressBarPainter.GetBrushForIndex(i, edit.Segments), x, bounds.Y, Math.Min(rest, segmentWidth), bounds.Height);
                rest -= step;
                x += step;
            }
        }
    }
}
