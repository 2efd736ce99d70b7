/*
 * Draws overlays into a byte raster and provides geometry helpers for row-by-row polygon work.
 * DrawFrame projects the area's bounding coordinates through utm and ToAreaPoint. It then draws
 * the outline, the central parallel and the central meridian as chains of short DrawLine segments,
 * stamps labels with DrawText, and returns pixel-to-coordinate binding points. DrawText writes
 * only bit 64 of raster bytes. AddEdgePoints and TraceEdge step along a polygon edge one raster
 * row at a time with integer error terms. CheckUnitClearance, GetAngle and GetSquaredDistance test
 * a point against per-unit widths around a center.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Reflection;
using AGInterfaces;

namespace AutoGRAPHFieldsProcessing.UI
{
	public partial class FieldsProcessing
	{
		/// <summary>
		/// Returns four points, two on the central meridian and two on the central parallel, each
		/// pairing a pixel position with a latitude and longitude, passed in that order.
		/// </summary>
		private BindingPoint[] DrawFrame(Tab area)
		{
			string label = null;
			string secondLabel = null;
			SizeF secondSize = default(SizeF);
			SizeF labelSize = default(SizeF);
			SizeF noteSize = default(SizeF);
			SizeF leftSize = default(SizeF);
			SizeF rightSize = default(SizeF);
			IDataViewerFormatters formatters = this.shell.GetFormatters();
			byte[,] raster = area.Matrix.Bytes;
			Extent bounds = area.Extent;
			Scale scale = area.Scale;
			AreaPoint offset = area.Offset;
			// The value returned by each DrawLine call is passed to the next one, so the line
			// pattern continues across segments and sides instead of restarting.
			uint pattern = 858993459u;
			double columnRange = bounds.East - bounds.West;
			double rowRange = bounds.North - bounds.South;
			LatitudeParams row = this.utm.GetLatitudeParams(bounds.South);
			AreaPoint current = ToAreaPoint(scale, row, bounds.West);
			current.Move(offset);
			Point origin = current.ToPoint();
			// Every side is split into ten segments with each point projected again, so the
			// outline follows the projection rather than joining the corners directly.
			for (int i = 1; i <= 10; i++)
			{
				row = this.utm.GetLatitudeParams(bounds.South + rowRange * i / 10d);
				AreaPoint next = ToAreaPoint(scale, row, bounds.West);
				next.Move(offset);
				pattern = DrawLine(raster, current, next, pattern);
				current = next;
			}
			// row still holds the North parameters from the last iteration, so this walks the
			// north edge from west to east.
			for (int i = 1; i <= 10; i++)
			{
				AreaPoint next = ToAreaPoint(scale, row, bounds.West + columnRange * i / 10d);
				next.Move(offset);
				pattern = DrawLine(raster, current, next, pattern);
				current = next;
			}
			Point farCorner = current.ToPoint();
			// This walks the east edge from north to south; i ends at 0, leaving row at South for
			// the south edge.
			for (int i = 9; i >= 0; i--)
			{
				row = this.utm.GetLatitudeParams(bounds.South + rowRange * i / 10d);
				AreaPoint next = ToAreaPoint(scale, row, bounds.East);
				next.Move(offset);
				pattern = DrawLine(raster, current, next, pattern);
				current = next;
			}
			Point sideCorner = current.ToPoint();
			// This walks the south edge back from east to west and ends at the starting corner,
			// origin.
			for (int i = 9; i >= 0; i--)
			{
				AreaPoint next = ToAreaPoint(scale, row, bounds.West + columnRange * i / 10d);
				next.Move(offset);
				pattern = DrawLine(raster, current, next, pattern);
				current = next;
			}
			row = this.utm.GetLatitudeParams(bounds.CenterLatitude);
			current = ToAreaPoint(scale, row, bounds.West);
			current.Move(offset);
			Point lineStart = current.ToPoint();
			for (int i = 1; i <= 10; i++)
			{
				AreaPoint next = ToAreaPoint(scale, row, bounds.West + columnRange * i / 10d);
				next.Move(offset);
				pattern = DrawLine(raster, current, next, pattern);
				current = next;
			}
			// columnStart and columnEnd are the south and north ends of the central meridian and
			// anchor its labels.
			row = this.utm.GetLatitudeParams(bounds.South);
			current = ToAreaPoint(scale, row, bounds.CenterLongitude);
			current.Move(offset);
			Point columnStart = current.ToPoint();
			for (int i = 1; i <= 10; i++)
			{
				row = this.utm.GetLatitudeParams(bounds.South + rowRange * i / 10d);
				AreaPoint next = ToAreaPoint(scale, row, bounds.CenterLongitude);
				next.Move(offset);
				pattern = DrawLine(raster, current, next, pattern);
				current = next;
			}
			Point columnEnd = current.ToPoint();

			secondLabel = formatters.ToCustomString(bounds.North, global::y.pq(13080));
			secondSize = this.graphics.MeasureString(secondLabel, this.labelFont);
			label = formatters.ToCustomString(bounds.CenterLongitude, global::y.pq(13095));
			labelSize = this.graphics.MeasureString(label, this.labelFont);
			// Vertical labels sit side by side left of the point, offset by their heights plus 4.
			// DrawText ends vertical text at y, so the text width is added to place the label past
			// the point.
			this.DrawText(raster, columnEnd.X - labelSize.Height - secondSize.Height - 4f, columnEnd.Y + labelSize.Width + 8f, label, true);
			this.DrawText(raster, columnEnd.X - secondSize.Height - 4f, columnEnd.Y + secondSize.Width + 8f, secondLabel, true);
			label = formatters.ToCustomString(bounds.East, global::y.pq(13095));
			labelSize = this.graphics.MeasureString(label, this.labelFont);
			this.DrawText(raster, farCorner.X - labelSize.Height - secondSize.Height - 4f, farCorner.Y + labelSize.Width + 8f, label, true);
			this.DrawText(raster, farCorner.X - secondSize.Height - 4f, farCorner.Y + secondSize.Width + 8f, secondLabel, true);
			label = global::y.pq(13106);
			noteSize = this.graphics.MeasureString(label, this.labelFont);
			float noteHeight = noteSize.Height;
			this.DrawText(raster, columnStart.X - noteHeight - 4f, columnStart.Y - 8, label, true);

			secondLabel = formatters.ToCustomString(bounds.West, global::y.pq(13095));
			leftSize = this.graphics.MeasureString(secondLabel, this.labelFont);
			label = formatters.ToCustomString(bounds.CenterLatitude, global::y.pq(13080));
			rightSize = this.graphics.MeasureString(label, this.labelFont);
			// Both labels are right-aligned to the wider one. For example, widths 50 and 60 give a
			// width of 60, so they are drawn at X+18 and X+8 and both end at X+68.
			float width = leftSize.Width >= rightSize.Width ? leftSize.Width : rightSize.Width;
			this.DrawText(raster, lineStart.X + width - leftSize.Width + 8f, lineStart.Y - leftSize.Height - rightSize.Height - 4f, secondLabel, false);
			this.DrawText(raster, lineStart.X + width - rightSize.Width + 8f, lineStart.Y - rightSize.Height - 4f, label, false);
			label = formatters.ToCustomString(bounds.South, global::y.pq(13080));
			rightSize = this.graphics.MeasureString(label, this.labelFont);
			// The west label drawn at origin also uses this possibly widened width, so it may
			// shift right relative to its position above.
			if (width < rightSize.Width)
			{
				width = rightSize.Width;
			}
			this.DrawText(raster, origin.X + width - leftSize.Width + 8f, origin.Y - leftSize.Height - rightSize.Height - 4f, secondLabel, false);
			this.DrawText(raster, origin.X + width - rightSize.Width + 8f, origin.Y - rightSize.Height - 4f, label, false);

			// The label at the south-east corner embeds the executing assembly's major version and
			// is right-aligned to 8 pixels left of the corner.
			int major = Assembly.GetExecutingAssembly().GetName().Version.Major;
			secondLabel = global::y.pq(12940) + major.ToString() + global::y.pq(12969);
			leftSize = this.graphics.MeasureString(secondLabel, this.labelFont);
			label = global::y.pq(13150);
			rightSize = this.graphics.MeasureString(label, this.labelFont);
			this.DrawText(raster, sideCorner.X - leftSize.Width - 8f, sideCorner.Y - leftSize.Height - rightSize.Height - 4f, secondLabel, false);
			this.DrawText(raster, sideCorner.X - rightSize.Width - 8f, sideCorner.Y - rightSize.Height - 4f, label, false);

			// The second point takes its Y from origin and the fourth takes its Y from lineStart,
			// rather than from their own drawn ends.
			return new BindingPoint[]
			{
				new BindingPoint(columnEnd.X, columnEnd.Y, bounds.North, bounds.CenterLongitude),
				new BindingPoint(columnEnd.X, origin.Y, bounds.South, bounds.CenterLongitude),
				new BindingPoint(lineStart.X, lineStart.Y, bounds.CenterLatitude, bounds.West),
				new BindingPoint(farCorner.X, lineStart.Y, bounds.CenterLatitude, bounds.East)
			};
		}

		/// <summary>
		/// Renders text to a temporary bitmap and copies it into bit 64 of the raster. Every pixel
		/// of the text box overwrites that bit, so text also clears set bits around its glyphs.
		/// </summary>
		private void DrawText(byte[,] raster, float x, float y, string text, bool vertical = false)
		{
			SizeF size = this.graphics.MeasureString(text, this.labelFont);
			// The bitmap size is the measured size truncated to whole pixels.
			Bitmap bitmap = new Bitmap((int)size.Width, (int)size.Height, PixelFormat.Format32bppArgb);
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				// Single-bit hinting avoids antialiased grey pixels, so each pixel is either the
				// brush colour or the white background.
				graphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
				graphics.Clear(Color.White);
				graphics.DrawString(text, this.labelFont, this.labelBrush, 0f, 0f);
			}
			if (vertical)
			{
				bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
			}
			int rowCount = raster.GetLength(0);
			int columnCount = raster.GetLength(1);
			int width = bitmap.Width;
			int height = bitmap.Height;
			int pixelX = 0;
			// The first raster index follows x and the second follows y. Pixels that fall outside
			// the raster are skipped but still advance the counters, so text is clipped rather
			// than shifted.
			int rowIndex = (int)x;
			while (pixelX < width)
			{
				if (0 <= rowIndex && rowIndex < rowCount)
				{
					int columnIndex = (int)y;
					if (vertical)
					{
						// For vertical text, the rotated box occupies the height columns just
						// before y.
						columnIndex -= height;
					}
					int pixelY = 0;
					while (pixelY < height)
					{
						if (0 <= columnIndex && columnIndex < columnCount)
						{
							byte value = raster[rowIndex, columnIndex];
							// Only opaque black pixels set bit 64; any other colour, including the
							// white background, clears it, leaving the other bits unchanged.
							int result = bitmap.GetPixel(pixelX, pixelY) == Color.FromArgb(255, 0, 0, 0) ? value | 64 : value & -65;
							raster[rowIndex, columnIndex] = (byte)result;
						}
						pixelY++;
						columnIndex++;
					}
				}
				pixelX++;
				rowIndex++;
			}
			bitmap.Dispose();
		}

		private static void Swap(ref int first, ref int second)
		{
			int temp = first;
			first = second;
			second = temp;
		}

		/// <summary>
		/// Rotates a 32-bit value right by one bit, moving bit 0 to bit 31. For example, 6 becomes
		/// 3, and 1 becomes 2147483648.
		/// </summary>
		private static uint RotateRight(uint value)
		{
			bool lowBit = (value & 1u) != 0u;
			value >>= 1;
			if (lowBit)
			{
				value |= 2147483648u;
			}
			return value;
		}

		/// <summary>
		/// Records one crossing per row on a non-horizontal edge: x goes into
		/// columns[counts[y]][y], and counts[y] is then incremented. columns needs an array for
		/// every crossing a row can receive, each with at least rowCount entries.
		/// </summary>
		private static void AddEdgePoints(int rowCount, IList<byte> counts, IList<int[]> columns, Point start, Point end)
		{
			if (start.Y == end.Y)
			{
				return;
			}
			int dx;
			int dy;
			int error;
			int direction;
			int x;
			int y;
			int lastY;
			byte count;
			// Removing the upper end's row makes the covered rows half-open, from the lower Y
			// inclusive to the higher Y exclusive, so a vertex shared by two edges is counted
			// once.
			if (start.Y < end.Y)
			{
				dy = end.Y - start.Y;
				end.Y--;
				direction = 1;
			}
			else
			{
				dy = start.Y - end.Y;
				start.Y--;
				direction = -1;
			}
			// Stepping always starts from the left endpoint so x only grows; direction is flipped
			// when that endpoint is the other end.
			if (start.X < end.X)
			{
				dx = end.X - start.X;
				x = start.X;
				y = start.Y;
				lastY = end.Y;
			}
			else
			{
				dx = start.X - end.X;
				x = end.X;
				y = end.Y;
				lastY = start.Y;
				direction = -direction;
			}
			// A shallow edge advances x by a whole step per row, starting half a step in. For
			// example, (0,0) to (10,2) gives step 5, with rows 0 and 1 getting x values 2 and 7,
			// the middle of each run.
			if (dy < dx)
			{
				error = dy - dx;
				dx <<= 1;
				dy <<= 1;
				int step = dx / dy;
				// correction equals step times the doubled dy, so each row adds only the negative
				// remainder of the doubled dx modulo the doubled dy to error.
				int correction = dx - dx % dy;
				error += (step >> 1) * dy;
				x += step >> 1;
				if (error < 0)
				{
					x++;
					error += dy;
				}
				if (0 <= y && y < rowCount)
				{
					count = counts[y];
					counts[y] = (byte)(count + 1);
					columns[count][y] = x;
				}
				while (y != lastY)
				{
					y += direction;
					x += step;
					error -= dx;
					if ((error += correction) < 0)
					{
						x++;
						error += dy;
					}
					if (0 <= y && y < rowCount)
					{
						count = counts[y];
						counts[y] = (byte)(count + 1);
						columns[count][y] = x;
					}
				}
				return;
			}
			// A steep edge moves x by at most one per row. For example, (0,0) to (2,4) gives x
			// values 0, 1, 1 and 2 for rows 0 to 3.
			error = dx - dy;
			dx <<= 1;
			dy <<= 1;
			if (0 <= y && y < rowCount)
			{
				count = counts[y];
				counts[y] = (byte)(count + 1);
				columns[count][y] = x;
			}
			while (y != lastY)
			{
				y += direction;
				if ((error += dx) > 0)
				{
					x++;
					error -= dy;
				}
				if (0 <= y && y < rowCount)
				{
					count = counts[y];
					counts[y] = (byte)(count + 1);
					columns[count][y] = x;
				}
			}
		}

		/// <summary>
		/// Uses the same stepping as AddEdgePoints, but writes x straight into one of two arrays,
		/// so a later edge overwrites an earlier one in the same row.
		/// </summary>
		private static void TraceEdge(int rowCount, IList<int[]> bounds, Point start, Point end)
		{
			if (start.Y == end.Y)
			{
				return;
			}
			int[] columns;
			int dx;
			int dy;
			int error;
			int direction;
			int x;
			int y;
			int lastY;
			// The array is chosen by the edge's original direction: increasing Y goes to
			// bounds[1], and decreasing Y goes to bounds[0].
			if (start.Y < end.Y)
			{
				dy = end.Y - start.Y;
				end.Y--;
				columns = bounds[1];
				direction = 1;
			}
			else
			{
				dy = start.Y - end.Y;
				start.Y--;
				columns = bounds[0];
				direction = -1;
			}
			if (start.X < end.X)
			{
				dx = end.X - start.X;
				x = start.X;
				y = start.Y;
				lastY = end.Y;
			}
			else
			{
				dx = start.X - end.X;
				x = end.X;
				y = end.Y;
				lastY = start.Y;
				direction = -direction;
			}
			if (dy < dx)
			{
				error = dy - dx;
				dx <<= 1;
				dy <<= 1;
				int step = dx / dy;
				int correction = dx - dx % dy;
				error += (step >> 1) * dy;
				x += step >> 1;
				if (error < 0)
				{
					x++;
					error += dy;
				}
				if (0 <= y && y < rowCount)
				{
					columns[y] = x;
				}
				while (y != lastY)
				{
					y += direction;
					x += step;
					error -= dx;
					if ((error += correction) < 0)
					{
						x++;
						error += dy;
					}
					if (0 <= y && y < rowCount)
					{
						columns[y] = x;
					}
				}
				return;
			}
			error = dx - dy;
			dx <<= 1;
			dy <<= 1;
			if (0 <= y && y < rowCount)
			{
				columns[y] = x;
			}
			while (y != lastY)
			{
				y += direction;
				if ((error += dx) > 0)
				{
					x++;
					error -= dy;
				}
				if (0 <= y && y < rowCount)
				{
					columns[y] = x;
				}
			}
		}

		/// <summary>
		/// Returns true if any unit passes its test, and false for an empty list.
		/// </summary>
		private static bool CheckUnitClearance(int factor, AreaPoint point, double direction, double limit, AreaPoint center, IList<Unit> units)
		{
			double distance = FieldsProcessing.GetSquaredDistance(point, center);
			// Angles above π are shifted down by one full turn. The sign of the result selects the
			// unit's left or right widths.
			double angle = Math.PI - (direction - FieldsProcessing.GetAngle(point, center));
			if (angle > Math.PI)
			{
				angle -= 2 * Math.PI;
			}
			bool result = false;
			int count = units.Count;
			for (int i = 0; i < count; i++)
			{
				Unit unit = units[i];
				double width;
				double width2;
				if (angle >= 0d)
				{
					width = unit.LeftWidth;
					width2 = unit.LeftWidth2;
				}
				else
				{
					width = unit.RightWidth;
					width2 = unit.RightWidth2;
				}
				// Squared distances are compared with the squared reach, which avoids a square
				// root.
				double reach = width * factor / 4d;
				reach *= reach;
				if (distance > reach)
				{
					result = true;
					continue;
				}
				if (angle.Equals(Math.PI))
				{
					result = true;
					continue;
				}
				double halfAngle = angle / 2d;
				if (halfAngle < 0d)
				{
					halfAngle = -halfAngle;
				}
				// An angle of zero gives an infinite radius for a nonzero width, so that unit
				// fails the final test.
				double radius = width / Math.Sin(halfAngle);
				if ((limit < distance ? limit : distance) > radius * radius - width2)
				{
					result = true;
				}
			}
			return result;
		}

		private static double GetSquaredDistance(AreaPoint first, AreaPoint second)
		{
			double deltaX = first.X - second.X;
			double deltaY = first.Y - second.Y;
			return deltaX * deltaX + deltaY * deltaY;
		}

		/// <summary>
		/// Returns the direction from first toward second, in the range from -π/2 up to 3π/2. For
		/// example, from (1,0) to (0,0), Atan gives 0 and adding π gives π.
		/// </summary>
		private static double GetAngle(AreaPoint first, AreaPoint second)
		{
			double angle;
			if (first.X.Equals(second.X))
			{
				angle = first.Y > second.Y ? -Math.PI / 2 : Math.PI / 2;
			}
			else
			{
				angle = Math.Atan((first.Y - second.Y) / (first.X - second.X));
				if (first.X > second.X)
				{
					angle += Math.PI;
				}
			}
			return angle;
		}
	}
}
