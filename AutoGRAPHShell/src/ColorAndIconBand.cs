/*
 * Paints grid cells through handlers that each get the grid's custom-draw event arguments and draw
 * into its Graphics. Simple painters draw one thing each: a delegate, an aligned image, a padded
 * border or fill, or text. CompositePainter runs several painters in the order they were added and
 * stops once one marks the event handled. ImageStripPainter lays out a row of tinted icons plus a
 * caption and marks the event handled, except for centred or default alignment. Image painters
 * lock on their image while drawing, so drawing waits for any other code holding a lock on the
 * same Image instance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using AGInterfaces.Extenders;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
// ReSharper disable RedundantNameQualifier

internal class CellActionHandler : ICellCustomDrawHandler
{
	private readonly Action<RowCellCustomDrawEventArgs> action;

	public CellActionHandler(Action<RowCellCustomDrawEventArgs> action)
	{
		// A null delegate is rejected here, so RowCustomDraw can call it without a check.
		this.action = action ?? throw new ArgumentNullException(nameof(action));
	}

	public void RowCustomDraw(RowCellCustomDrawEventArgs e)
	{
		action(e);
	}
}

internal abstract class ImagePainterBase : ICellCustomDrawHandler
{
	private readonly Image image;

	protected ImagePainterBase(Image image)
	{
		this.image = image;
	}

	public Image Image
	{
		get { return image; }
	}

	protected abstract void DrawContent(RowCellCustomDrawEventArgs e);

	public void RowCustomDraw(RowCellCustomDrawEventArgs e)
	{
		// A null Image makes this lock throw ArgumentNullException on every draw.
		lock (Image)
		{
			DrawContent(e);
		}
	}
}

internal class AlignedImagePainter : ImagePainterBase
{
	public AlignedImagePainter(Image i) : base(i)
	{
	}

	protected override void DrawContent(RowCellCustomDrawEventArgs e)
	{
		e.Graphics.DrawImageWithAlign(e.Appearance.TextOptions.HAlignment, e.Bounds, Image);
	}
}

internal class BorderPainter : ICellCustomDrawHandler
{
	private readonly Pen pen;
	private readonly Padding padding;

	public BorderPainter(Pen pen, Padding padding)
	{
		this.pen = pen;
		this.padding = padding;
	}

	public void RowCustomDraw(RowCellCustomDrawEventArgs e)
	{
		e.Graphics.DrawRectangle(pen, e.Bounds.ApplyPadding(padding));
	}
}

internal class BackgroundFillPainter : ICellCustomDrawHandler
{
	private readonly Brush brush;
	private readonly Padding padding;

	public BackgroundFillPainter(Brush brush, Padding padding)
	{
		this.brush = brush;
		this.padding = padding;
	}

	public void RowCustomDraw(RowCellCustomDrawEventArgs e)
	{
		e.Graphics.FillRectangle(brush, e.Bounds.ApplyPadding(padding));
	}
}

internal class CompositePainter : ICellCustomDrawHandler
{
	private readonly List<ICellCustomDrawHandler> painters = new List<ICellCustomDrawHandler>();
	public List<ICellCustomDrawHandler> Painters
	{
		get { return painters; }
	}

	public void AddPainter(ICellCustomDrawHandler painter)
	{
		Painters.Add(painter);
	}

	public void RowCustomDraw(RowCellCustomDrawEventArgs e)
	{
		// Handled is checked before each painter, so an event already handled on entry draws
		// nothing, and a painter that sets Handled skips all painters after it.
		foreach (ICellCustomDrawHandler painter in Painters)
		{
			if (e.Handled)
			{
				return;
			}

			painter.RowCustomDraw(e);
		}
	}
}

internal class TextPainter : ICellCustomDrawHandler
{
	private readonly string value;

	public string Value
	{
		get { return value; }
	}

	public TextPainter(string value)
	{
		this.value = value;
	}

	public void RowCustomDraw(RowCellCustomDrawEventArgs e)
	{
		var bounds = e.Bounds;
		if (e.Cell is GridCellInfo cellInfo)
		{
			var rowsTextBounds = cellInfo.ViewInfo.GetTextBounds();
			// Keeps the cell origin offset by the text bounds' location, but takes the text
			// bounds' size, so the text lands where the grid would place its own text.
			bounds = new Rectangle(bounds.Location.WithOffset(rowsTextBounds.Location), rowsTextBounds.Size);
		}
	    e.Graphics.DrawString(Value, e.Appearance.Font, e.Appearance.GetForeBrush(e.Cache), bounds, e.Appearance.GetStringFormat());
	}

	public override string ToString()
	{
		return Value;
	}
}

internal class ImageStripPainter : ICellCustomDrawHandler
{
	private readonly Image[] images;
	private readonly int[] colors;
	private readonly string text;
	private readonly Size size;
	private readonly ImageAttributes imageAttributes = new ImageAttributes();

	public ImageStripPainter(Image[] images, int[] colors, Size size, string text)
	{
		this.images = images;
		this.colors = colors;
		this.size = size;
		this.text = text;
	}

	/// <summary>
	/// Worked case, width 100, icon width 16, three images: Far gives startPoint 100-(18*3-2)-2 =
	/// 46 and icons at 46, 64 and 82; Near gives icons at 2, 20 and 38 and then buildPoint 54.
	/// </summary>
	public void RowCustomDraw(RowCellCustomDrawEventArgs e)
	{
		var align = e.Column.AppearanceCell.TextOptions.HAlignment;
		var buildPoint = 0;
		var iconWidth = size.Width;
		int startPoint;
		if (align == HorzAlignment.Far)
		{
			startPoint = e.Bounds.Width - iconWidth - 2;
		}
		else
		{
			// Without images, startPoint for non-Far alignment is 20 when the icon width is 16,
			// leaving room for one icon before the text.
			startPoint = 2 + iconWidth + 2;
		}

		if (images != null)
		{
			if (align != HorzAlignment.Far)
			{
				startPoint = 2;
			}
			else
			{
				startPoint = e.Bounds.Width - ((iconWidth + 2) * images.Length - 2) - 2;
			}

			for (var i = 0; i < images.Length; i++)
			{
				var img = images[i];
				lock (img)
				{
					var drawPoint = buildPoint + startPoint;
					// An icon that would cross the cell edge is skipped, but buildPoint still
					// advances, so later icons keep their slots.
					if (drawPoint >= 0 && drawPoint + iconWidth <= e.Bounds.Width)
					{
						// colors is read with the same index as images, so when it is present it
						// must be at least as long as images.
						imageAttributes.SetColorMatrix((colors != null ? Color.FromArgb(colors[i]) : ColorExtenders.noHue).getColorMatrix());
						e.Graphics.DrawImage(
							img,
							new Rectangle(e.Bounds.Left + drawPoint, e.Bounds.Top + (e.Bounds.Height - img.Height) / 2,
								iconWidth, img.Height),
							0, 0, img.Width, img.Height,
							GraphicsUnit.Pixel, imageAttributes);
					}

					buildPoint += iconWidth + 2;
				}
			}
		}

		if (align == HorzAlignment.Center || align == HorzAlignment.Default)
		{
			// Returns without setting Handled, so the grid's own drawing still runs after the
			// icons.
			return;
		}

		var TextSizeF = e.Graphics.MeasureString(text, e.Appearance.Font);
		float TextPoint;
		if (align == HorzAlignment.Near)
		{
			TextPoint = buildPoint + startPoint;
		}
		else if (align == HorzAlignment.Far)
		{
			// For Far, text sits to the left of the icons, ending 2 pixels before startPoint.
			TextPoint = startPoint - TextSizeF.Width - 2;
		}
		else
		{
			TextPoint = startPoint - TextSizeF.Width;
		}

		if (TextPoint < 2)
		{
			// Clamped so text never starts left of a 2-pixel margin, which may shrink TextLength
			// to zero or less.
			TextPoint = 2;
		}

		float Length;
		if (align != HorzAlignment.Near)
		{
			Length = startPoint;
		}
		else
		{
			Length = e.Bounds.Width;
		}

		var TextLength = Length - TextPoint;

		// Nothing is drawn when no width is left for the caption.
		if (TextLength > 0)
		{
			e.Graphics.DrawString(text, e.Appearance.Font, e.Appearance.GetForeBrush(e.Cache),
				new RectangleF(e.Bounds.Left + TextPoint, e.Bounds.Top + (e.Bounds.Height - TextSizeF.Height) / 2,
					TextLength, TextSizeF.Height));
		}

		// Marks the cell handled so the grid skips its default painting and a CompositePainter
		// stops here.
		e.Handled = true;
	}
}
