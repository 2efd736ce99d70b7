/*
 * Paints a progress bar as a row of colored cells, where each configured segment colors Count
 * consecutive cells. DrawContent shrinks the progress area by a border pixel and passes it to the
 * single-sided or double-sided routine, chosen by the repository item's DoubleSided flag. It then
 * draws the text, all between BeginPaint and EndPaint. Both routines step cell by cell, drawing
 * full cells and a partial last one, and pick each cell's brush through GetSegmentBrush.
 */
using System;
using System.Drawing;
using System.Linq;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;

namespace AutoGRAPHShell.UI.Modules.ValuesIndicator
{
	public class LeveledProgressBarPainter : ProgressBarPainter
	{
		private const float BorderWidth = 1f;

		protected override void DrawContent(ControlGraphicsInfoArgs info)
		{
			ProgressBarBaseViewInfo progressBarBaseViewInfo = (ProgressBarBaseViewInfo)info.ViewInfo;
			RepositoryItemLeveledProgressBar repositoryItemLeveledProgressBar = (RepositoryItemLeveledProgressBar)progressBarBaseViewInfo.Item;
			// Total cell count across all segments; with the default three segments of three cells
			// each, this is 9.
			int num = repositoryItemLeveledProgressBar.Segments.Sum((LeveledProgressBarSegment x) => x.Count);
			Rectangle rectangle = progressBarBaseViewInfo.ProgressBounds;
			Rectangle rectangle2 = rectangle;
			// When the progress area starts within one pixel of the control's left edge, it is
			// also shifted right by a pixel to clear the border; the top and bottom always lose a
			// pixel.
			if (rectangle.X - progressBarBaseViewInfo.Bounds.X <= 1)
			{
				rectangle2 = new Rectangle(rectangle.X + 1, rectangle.Y + 1, rectangle.Width - 1, rectangle.Height - 2);
			}
			else
			{
				rectangle2 = new Rectangle(rectangle.X, rectangle.Y + 1, rectangle.Width, rectangle.Height - 2);
			}
			info.ViewInfo.BeginPaint();
			if (repositoryItemLeveledProgressBar.DoubleSided)
			{
				DrawDoubleSided(info, rectangle2, num, repositoryItemLeveledProgressBar, progressBarBaseViewInfo.ProgressInfo.Percent);
			}
			else
			{
				DrawSingleSided(info, rectangle2, num, repositoryItemLeveledProgressBar, progressBarBaseViewInfo.ProgressInfo.Percent);
			}
			DrawString(info, TextOrientation.Horizontal);
			info.ViewInfo.EndPaint();
		}

		private static void DrawSingleSided(GraphicsInfoArgs e, Rectangle rectangle, int segmentCount, RepositoryItemLeveledProgressBar p, float percent)
		{
			float val = (float)rectangle.Width * percent;
			// Each cell is (width minus one gap pixel per cell) / count wide, with a one-pixel gap
			// after it; e.g. width 100 and 9 cells give cells 10.11 wide and an 11.11 step, so
			// percent 0.5 (val 50) draws four full cells and a fifth 5.56 wide.
			float num = (float)(rectangle.Width - segmentCount * 1) / (float)segmentCount;
			float num2 = num + 1f;
			float num3 = (float)rectangle.Left;
			Rectangle rectangle2 = rectangle;
			int num4 = 0;
			while (val > 0f)
			{
				float num5 = Math.Min(val, num);
				e.Graphics.FillRectangle(GetSegmentBrush(num4, p.Segments), num3, rectangle2.Y, num5, rectangle2.Height);
				val -= num2;
				num3 += num2;
				num4++;
			}
		}

		private static void DrawDoubleSided(GraphicsInfoArgs e, Rectangle rectangle, int segmentCount, RepositoryItemLeveledProgressBar p, float percent)
		{
			int min = p.Min;
			int max = p.Max;
			int range = max - min;
			// A zero or inverted range draws nothing, not even the center line.
			if (range <= 0)
			{
				return;
			}
			int num = rectangle.Width / 2;
			float num2 = (float)rectangle.X + (float)num - 0.5f;
			// Percent is mapped back into Min..Max; with Min -10, Max 10 and percent 0.25 the
			// value is -5, so cells grow leftward from the center.
			float value = (float)min + (float)range * percent;
			float num3;
			float num4;
			if (value < 0f)
			{
				num3 = num2 - (float)rectangle.Left;
			}
			else
			{
				num3 = (float)rectangle.Right - num2;
			}
			num4 = (num3 - 1f * (float)segmentCount - 1f) / (float)segmentCount;
			// The center line is black when the skin's window color is white, and dim gray
			// otherwise.
			Color color = (CommonSkins.GetSkin(p.LookAndFeel).Colors[CommonColors.Window] == Color.White) ? Color.Black : Color.DimGray;
			int num5 = ((max > -min) ? max : (-min));
			// Fill length scales |value| against the larger of Max and -Min, so with a range of
			// -10 to 10, a value of -5 fills half of the left half.
			float num6 = Math.Abs(value) * num3 / (float)num5;
			Pen pen = new Pen(color, 1f);
			e.Graphics.DrawLine(pen, num2, rectangle.Y - 1, num2, rectangle.Y + rectangle.Height);
			if (value > 0f)
			{
				num2 += 1f;
			}
			else
			{
				num2 -= 1f;
			}
			int num9 = 0;
			while (num6 > 0f)
			{
				float num7 = Math.Min(num6, num4);
				float num8 = num7 + 1f;
				// Going left, the start moves before drawing so each cell ends where the previous
				// one began; going right, it moves after drawing.
				if (value < 0f)
				{
					num2 -= num8;
				}
				e.Graphics.FillRectangle(GetSegmentBrush(num9, p.Segments), num2, rectangle.Y, num7, rectangle.Height);
				if (value > 0f)
				{
					num2 += num8;
				}
				num6 -= num8;
				num9++;
			}
		}

		private static Brush GetSegmentBrush(int pos, LeveledProgressBarSegment[] segments)
		{
			int num = 0;
			int num2 = 0;
			while (num2 < segments.Length)
			{
				LeveledProgressBarSegment segment = segments[num2];
				if (pos < segment.Count + num)
				{
					return segment.Brush;
				}
				num += segment.Count;
				num2++;
			}
			// Cells past the total of all segment counts get a transparent brush.
			return Brushes.Transparent;
		}
	}
}
