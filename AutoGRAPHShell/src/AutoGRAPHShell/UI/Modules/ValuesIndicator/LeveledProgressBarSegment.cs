/*
 * Mutable value pair of a drawing Brush and an integer Count. Copying the struct copies the Brush
 * reference, not the brush itself.
 */
using System.Drawing;

namespace AutoGRAPHShell.UI.Modules.ValuesIndicator
{
    public struct LeveledProgressBarSegment
    {
        public Brush Brush;
        public int Count;
    }
}
