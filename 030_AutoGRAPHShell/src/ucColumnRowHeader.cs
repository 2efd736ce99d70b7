/*
 * Paints custom content into DevExpress grid cells, each class supplying a Paint method that draws
 * onto a RowCellCustomDrawEventArgs. The single-purpose painters run a callback, an image, a
 * border, a fill, text, or a row of tinted images followed by text. CompositePainter runs its
 * painters in the order they were added and stops once any of them sets e.Handled.
 * ImageTextPainter sets Handled for Near and Far alignment, so painters added after it are skipped
 * in those cases.
 */
using AGInterfaces.Extenders;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils.Extensions;

internal class ActionCellPainter : CellCustomDrawer
{
    private readonly Action<RowCellCustomDrawEventArgs> callback;
    /// <summary>
    /// A null callback is rejected here, so Paint can invoke it without checking.
    /// </summary>
    public ActionCellPainter(Action<RowCellCustomDrawEventArgs> callback) { if (callback == null) throw new ArgumentNullException(); this.callback = callback; }
    public void Paint(RowCellCustomDrawEventArgs e) { callback(e); }
}

internal abstract class ImageCellPainterBase : CellCustomDrawer
{
    public Image Image { get; }
    protected ImageCellPainterBase(Image image) { this.Image = image; }
    public void Paint(RowCellCustomDrawEventArgs e)
    {
        // Drawing happens inside a lock on the Image instance, so painters that share one image
        // take turns drawing it.
        object sync = Image;
        lock (sync)
            DrawContent(e);
    }
    protected abstract void DrawContent(RowCellCustomDrawEventArgs e);
}

internal class ImageCellPainter : ImageCellPainterBase
{
    public ImageCellPainter(Image image) : base(image) { }
    protected override void DrawContent(RowCellCustomDrawEventArgs e)
    {
        e.Graphics.DrawImageWithAlign(e.Appearance.TextOptions.HAlignment, e.Bounds, Image);
    }
}
internal class BorderPainter : CellCustomDrawer
{
    private readonly Pen itemBorder;
    private readonly Padding padding;
    public BorderPainter(Pen itemBorder, Padding padding) { this.itemBorder = itemBorder; this.padding = padding; }
    public void Paint(RowCellCustomDrawEventArgs e)
    {
        e.Graphics.DrawRectangle(itemBorder, e.Bounds.ApplyPadding(padding));
    }
}
internal class FillPainter : CellCustomDrawer
{
    private readonly System.Drawing.Brush brush;
    private readonly Padding padding;
    public FillPainter(System.Drawing.Brush brush, Padding padding) { this.brush = brush; this.padding = padding; }
    public void Paint(RowCellCustomDrawEventArgs e)
    {
        e.Graphics.FillRectangle(brush, e.Bounds.ApplyPadding(padding));
    }
}
internal class CompositePainter : CellCustomDrawer
{
    private readonly List<CellCustomDrawer> painters;
    public List<CellCustomDrawer> Painters { get { return painters; } }
    public CompositePainter() { painters = new List<CellCustomDrawer>(); }
    public void Add(CellCustomDrawer painter)
    {
        Painters.Add(painter);
    }

    public void Paint(RowCellCustomDrawEventArgs e)
    {
        foreach (CellCustomDrawer painter in Painters)
        {
            // Handled is checked before each painter, so if the event arrives already handled,
            // nothing is drawn.
            if (e.Handled) break;
            painter.Paint(e);
        }
    }
}
internal class TextPainter : CellCustomDrawer
{
    public string Value { get; }
    public TextPainter(string value) { this.Value = value; }
    public void Paint(RowCellCustomDrawEventArgs e)
    {

        #region paint text
        Rectangle bounds = e.Bounds;
        GridCellInfo cellInfo = e.Cell as GridCellInfo;
        if (cellInfo != null)
        {
            // Inside a grid cell, the text rectangle reported by the view info is offset from the
            // cell's location; any other cell uses the full bounds.
            Rectangle textBounds = cellInfo.ViewInfo.GetTextBounds();
            bounds = new Rectangle(bounds.Location.WithOffset(textBounds.Location), textBounds.Size);
        }
        e.Graphics.DrawString(Value, e.Appearance.Font, e.Appearance.GetForeBrush(e.Cache), bounds, e.Appearance.GetStringFormat());
        #endregion
    }

    public override string ToString()
    {
        return Value;
    }
}
internal class ImageTextPainter : CellCustomDrawer
{
    private readonly Image[] images;
    private readonly int[] tintValues;
    private readonly string text;
    private readonly System.Drawing.Size imageSize;
    /// <summary>
    /// One ImageAttributes object is reused for every image and every call, and its colour matrix
    /// is replaced before each draw.
    /// </summary>
    private readonly ImageAttributes imageAttribute = new ImageAttributes();
    public ImageTextPainter(Image[] images, int[] tintValues, System.Drawing.Size imageSize, string text)
    {
        this.images = images;
        this.tintValues = tintValues;
        this.imageSize = imageSize;
        this.text = text;
    }
    public void Paint(RowCellCustomDrawEventArgs e)
    {
        int xOffset = 0, len = imageSize.Width;
        int imagesOffset = 0;
        var horzAlign = e.Column.AppearanceCell.TextOptions.HAlignment;
        // This start position only matters when there are no images, where it places the text.
        // With a Width of 100 and an image width of 16, Far gives 100-16-2=82 and any other
        // alignment gives 20.
        xOffset = horzAlign == DevExpress.Utils.HorzAlignment.Far ? e.Bounds.Width - len - 2 : 2 + len + 2;
        if (images != null)
        {
            // For Far, the image strip is right-aligned with 2-pixel gaps and a 2-pixel margin.
            // Three 16-pixel images in a width of 100 span 18*3-2=52 pixels, so they start at
            // 100-52-2=46.
            xOffset = horzAlign == DevExpress.Utils.HorzAlignment.Far ? e.Bounds.Width - ((len + 2) * images.Length - 2) - 2 : 2;
            for (int i = 0; i < images.Length; i++)
            {
                var img = images[i];
                lock (img)
                {
                    int imageX = imagesOffset + xOffset;
                    // An image that would cross either cell edge is not drawn, but it still
                    // advances imagesOffset, so later images keep their slots.
                    if (imageX + len <= e.Bounds.Width && 0 <= imageX)
                    {
                        // tintValues is indexed in step with images and must be at least as long
                        // whenever it is not null.
                        imageAttribute.SetColorMatrix((tintValues != null ? Color.FromArgb(tintValues[i]) : ColorExtenders.noHue).getColorMatrix());
                        // The image is stretched to imageSize.Width but keeps its own height,
                        // which is centred vertically.
                        e.Graphics.DrawImage(img, new Rectangle(e.Bounds.Left + imageX, e.Bounds.Top + (e.Bounds.Height - img.Height) / 2, len, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, imageAttribute);
                    }
                    imagesOffset += len + 2;
                }
            }
        }
        if (horzAlign == DevExpress.Utils.HorzAlignment.Near || horzAlign == DevExpress.Utils.HorzAlignment.Far)
        {
            SizeF textSize = e.Graphics.MeasureString(text, e.Appearance.Font);
            // Near text starts after the last image slot, and Far text ends 2 pixels left of
            // xOffset. Both are clamped to at least 2 pixels from the left edge.
            float xString = horzAlign == DevExpress.Utils.HorzAlignment.Near ? imagesOffset + xOffset : xOffset - textSize.Width - 2;
            if (xString < 2) xString = 2;
            float width = (horzAlign == DevExpress.Utils.HorzAlignment.Near) ? e.Bounds.Width - xString : xOffset - xString;
            // Text is skipped when no width remains, yet Handled is still set. Center and Default
            // alignment draw no text and leave Handled false.
            if (width > 0)
                e.Graphics.DrawString(text, e.Appearance.Font, e.Appearance.GetForeBrush(e.Cache), new RectangleF(e.Bounds.Left + xString, e.Bounds.Top + (e.Bounds.Height - textSize.Height) / 2, width, textSize.Height));
            e.Handled = true;
        }
    }
}
