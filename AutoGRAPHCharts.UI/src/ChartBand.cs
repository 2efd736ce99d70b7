/*
 * Draws one band marking a range on a chart's X axis, either a time range or a numeric range. The
 * band is a fixed-height strip with optional marker images and a caption. The constructors fix the
 * pixel geometry and build a caption from the length of the range. Draw paints the strip itself.
 * DrawDiagram shades each pane under the band, draws a thicker frame and passes both range ends to
 * a function supplied by the caller. The three hit-test methods compare an X pixel with the band's
 * edges.
 */
using AGInterfaces;
using DevExpress.XtraCharts;
using System;
using System.Drawing;

sealed partial class ChartBand
{
    /// <summary>
    /// The strip is always 17 px tall, and any width below 2 px is raised to 2, so a zero-length or
    /// reversed range still gets a rectangle.
    /// </summary>
    private const int BandHeight = 17,
                      MinWidth = 2;

    /// <summary>
    /// Each image takes a 16 px slot plus a 3 px gap, so every image moves the caption 19 px to the
    /// right.
    /// </summary>
    private const int TextIndent = 1,
                      ItemSize = 16,
                      ImageIndent = 3;

    private readonly IAutoGRAPHShell shell;
    /// <summary>
    /// left and right come from the clamped width and are used for hit tests, while width keeps the
    /// raw value that DrawRange uses for the end edge.
    /// </summary>
    private readonly int left,
                         right,
                         width;
    /// <summary>
    /// Only one of the two internal constructors sets this, and only its matching start/end pair is
    /// filled; the other pair keeps default values.
    /// </summary>
    private readonly ScaleType scaleType;
    private readonly DateTime startDate,
                              endDate;
    private readonly double startValue,
                            endValue;
    private readonly MarkerStyle style;
    private readonly IDataViewerFormatters formatters;
    internal readonly string Caption;
    private readonly string name;
    private readonly Rectangle bounds;
    private readonly int imageTop;
    private readonly int textTop;
    /// <summary>
    /// NoWrap keeps the caption on one line, clipped to its layout rectangle.
    /// </summary>
    private readonly StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap);

    private ChartBand(IAutoGRAPHShell autoGraphShell,
                      MarkerStyle markerStyle,
                      string name,
                      int left,
                      int top,
                      int imageTop,
                      int textTop,
                      int width)
    {
        shell = autoGraphShell;
        // The formatters are fetched once here because the internal constructors need them to
        // build Caption after this constructor returns.
        formatters = shell.GetFormatters();
        style = markerStyle;
        this.name = name;
        this.width = width;

        // Example: width 0 or -5 gives bandWidth 2, and width 40 stays 40.
        int bandWidth = this.width >= MinWidth ? this.width : MinWidth;

        this.left = left;
        right = left + bandWidth;
        this.imageTop = imageTop;
        this.textTop = textTop;
        bounds = new Rectangle(this.left, top, bandWidth, BandHeight);
    }

    internal ChartBand(IAutoGRAPHShell autoGraphShell,
                       MarkerStyle markerStyle,
                       string name,
                       int left,
                       int top,
                       int imageTop,
                       int textTop,
                       DateTime bandStart,
                       DateTime bandEnd,
                       int width) : this(autoGraphShell, markerStyle, name, left, top, imageTop, textTop, width)
    {
        scaleType = ScaleType.DateTime;
        startDate = bandStart;
        endDate = bandEnd;
        // The caption is the TimeSpan from bandEnd minus bandStart, formatted as days, hours,
        // minutes and seconds; a reversed range gives a negative span.
        Caption = formatters.ToCustomString(bandEnd.Subtract(bandStart), "d:hh:mm:ss");
    }

    internal ChartBand(IAutoGRAPHShell autoGraphShell,
                       MarkerStyle markerStyle,
                       string name,
                       int left,
                       int top,
                       int imageTop,
                       int textTop,
                       double bandStartValue,
                       double bandEndValue,
                       int width) : this(autoGraphShell, markerStyle, name, left, top, imageTop, textTop, width)
    {
        scaleType = ScaleType.Numerical;
        startValue = bandStartValue;
        endValue = bandEndValue;
        // The caption is the numeric length of the range, with up to three decimals.
        Caption = formatters.ToCustomString(bandEndValue - bandStartValue, "0.###");
    }

    internal void Draw(Graphics graphics,
                       Font font,
                       bool showImages,
                       bool showCaption)
    {
        // Any exception from filling or outlining the strip is discarded, so the images and the
        // caption are still drawn.
        try
        {
            CreateImgBackGround(graphics);
            CreateImgBorder(graphics);
        }
        catch
        {
        }

        // offset is the width taken by the drawn images, so the caption starts right after them.
        int offset = 0;
        if (showImages)
        {
            offset += DrawImages(graphics);
        }

        if (showCaption)
        {
            CreateImgLegend(graphics, font, offset);
        }
    }

    private void CreateImgBackGround(Graphics graphics)
    {
        graphics.FillRectangle(style.FillBrush,
                               bounds);
    }

    private void CreateImgBorder(Graphics graphics)
    {
        graphics.DrawRectangle(style.OutlinePen,
                               bounds);
    }

    private int DrawImages(Graphics graphics)
    {
        int offset = 0;
        // With no images the offset stays 0 and the caption starts at the left edge.
        if (style.SmallImages == null)
        {
            return offset;
        }

        Image[] images = style.SmallImages;
        for (int i = 0; i < images.Length; i++)
        {
            Image image = images[i];
            // Stops before an image whose slot would pass the band width. Example: width 40 draws
            // two images (19, then 38) and stops at the third (57), returning 38.
            if (offset + ItemSize + ImageIndent > bounds.Width)
            {
                return offset;
            }

            // Locks on the image itself, so other code that locks the same Image instance can't
            // use it at the same time.
            lock (image)
            {
                // Every image is drawn at its own size on the shared imageTop row.
                graphics.DrawImageUnscaled(image, bounds.Left + ImageIndent + offset, imageTop, 0, 0);
            }

            offset += ItemSize + ImageIndent;
        }

        return offset;
    }

    private void CreateImgLegend(Graphics g,
                                 Font f,
                                 int left)
    {
        // The caption is skipped when 16 px or less remain after the images. Example: width 40
        // with offset 38 leaves 2.
        if (bounds.Width - left <= ItemSize)
        {
            return;
        }

        // Shows the style description, with ": name" added when a name was given.
        string legendText = name != null
            ? style.Description + ": " + name
            : style.Description;

        g.DrawString(legendText,
                     f,
                     style.TextBrush,
                     new RectangleF(bounds.Left + TextIndent + left,
                                    textTop,
                                    (float)(bounds.Width - left),
                                    ItemSize),
                     stringFormat);
    }

    internal void DrawDiagram(SwiftPlotDiagram swiftPlotDiagram,
                              Graphics graphics,
                              int top,
                              int bottom,
                              Func<Graphics, int, ScaleType, DateTime, double, int, int, RectangleF, bool, RectangleF> func)
    {
        // The order matters: the pane shading goes down first, then the frame, and DrawRange's
        // markers are drawn last, on top.
        CalculatePanesBoundaries(swiftPlotDiagram,
                                 graphics);
        CreateImgEndLine(graphics);
        DrawRange(graphics, top, bottom, func);
    }

    private void CalculatePanesBoundaries(SwiftPlotDiagram swiftPlotDiagram,
                                          Graphics graphics)
    {
        // For each pane the Y axes are tried in turn, and the first one that maps to points gives
        // the shading. break leaves only the inner loop, so each pane gets at most one zone.
        foreach (XYDiagramPaneBase pane in swiftPlotDiagram.GetAllPanes())
        {
            foreach (Axis2D axis in swiftPlotDiagram.GetAllAxesY())
            {
                Point minPoint,
                      maxPoint;
                // An axis with a null Tag has its visual range cast to double, and a tagged axis
                // has it cast to DateTime.
                if (axis.Tag == null)
                {
                    // The minimum of the Y range gives the pane's bottom pixel and the maximum
                    // gives its top; X uses the whole X range.
                    minPoint = ChartExtensions.ConvertToControlCoordinates(swiftPlotDiagram,
                                                                           swiftPlotDiagram.AxisX.WholeRange.MinValue,
                                                                           (double)axis.VisualRange.MinValue,
                                                                           axis,
                                                                           pane).Point;
                    maxPoint = ChartExtensions.ConvertToControlCoordinates(swiftPlotDiagram,
                                                                           swiftPlotDiagram.AxisX.WholeRange.MaxValue,
                                                                           (double)axis.VisualRange.MaxValue,
                                                                           axis,
                                                                           pane).Point;
                }
                else
                {
                    minPoint = ChartExtensions.ConvertToControlCoordinates(swiftPlotDiagram,
                                                                           swiftPlotDiagram.AxisX.WholeRange.MinValue,
                                                                           (DateTime)axis.VisualRange.MinValue,
                                                                           axis,
                                                                           pane).Point;
                    maxPoint = ChartExtensions.ConvertToControlCoordinates(swiftPlotDiagram,
                                                                           swiftPlotDiagram.AxisX.WholeRange.MaxValue,
                                                                           (DateTime)axis.VisualRange.MaxValue,
                                                                           axis,
                                                                           pane).Point;
                }

                // When both points are (0,0), this axis gives no zone in this pane and the next
                // axis is tried.
                if (minPoint.IsEmpty && maxPoint.IsEmpty)
                {
                    continue;
                }

                int bottom = minPoint.Y;
                int top = maxPoint.Y;

                // The zone spans the band horizontally and the pane vertically. Example:
                // minPoint.Y 300 and maxPoint.Y 100 give a zone 200 px tall starting at y 100.
                Rectangle zone = new Rectangle(bounds.Left, top, bounds.Width, bottom - top);
                graphics.FillRectangle(style.ShadowBrush, zone);
                graphics.DrawLine(style.ShadowPen, bounds.Left, top, bounds.Left, bottom);
                graphics.DrawLine(style.ShadowPen, bounds.Left + bounds.Width, top, bounds.Left + bounds.Width, bottom);
                break;
            }
        }
    }

    private void CreateImgEndLine(Graphics graphics)
    {
        // Inflating by 1 px on each side draws the frame just outside bounds, making it 2 px wider
        // and taller.
        Rectangle rectangle = Rectangle.Inflate(bounds, 1, 1);
        graphics.DrawRectangle(style.ThickPen,
                               rectangle);
    }

    /// <summary>
    /// The function is called twice. First it gets the start edge at left, with RectangleF.Empty
    /// and true. Then it gets the end edge at left + width, with the first call's result and false.
    /// The second result is discarded.
    /// </summary>
    internal void DrawRange(Graphics graphics,
                            int top,
                            int bottom,
                            Func<Graphics, int, ScaleType, DateTime, double, int, int, RectangleF, bool, RectangleF> func)
    {
        RectangleF first = func(graphics, left, scaleType, startDate, startValue, top, bottom, RectangleF.Empty, true);
        func(graphics, left + width, scaleType, endDate, endValue, top, bottom, first, false);
    }

    /// <summary>
    /// bounds.Right uses the clamped width, so a zero-width band at 100 reports past-right only for
    /// x above 102.
    /// </summary>
    internal bool IsPastRight(int x)
    {
        return bounds.Right < x;
    }

    internal bool IsPastLeft(int x)
    {
        return x < bounds.Left;
    }

    /// <summary>
    /// Both ends are inclusive. Example: left 100 with width 0 matches x from 100 to 102.
    /// </summary>
    internal bool IsWithinRange(int x)
    {
        return x >= left && x <= right;
    }
}
