/*
 * Pairs a half-transparent solid brush made from the given color with the number of bar cells that
 * use it.
 */
using System.Drawing;

namespace AutoGRAPHShell.UI.Modules.ValuesIndicator
{
	public struct LeveledProgressBarSegment
	{
		public Brush Brush;

		public int Count;

		public LeveledProgressBarSegment(Color color, int count)
		{
			Brush = new SolidBrush(Color.FromArgb(128, color));
			Count = count;
		}
	}
}
