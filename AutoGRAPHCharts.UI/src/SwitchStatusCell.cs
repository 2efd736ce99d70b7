using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using AGInterfaces.Extenders;
using DevExpress.XtraCharts;

internal sealed partial class SwitchStatusCell
{
    /// <summary>
    /// The cell rectangle.
    /// </summary>
    private readonly Rectangle rectangle;

    /// <summary>
    /// A brush used to fill the cell rectangle.
    /// </summary>
    private readonly Brush fillStyle;

    /// <summary>
    /// A height of a phase rectangle.
    /// </summary>
    private const int phaseRectangleHeight = 16;

    /// <summary>
    /// Thickness of an outline rectangle.
    /// </summary>
    private const int outlineRectangleThickness = 1;

    /// <summary>
    /// Reserved horizontal shift for a label when the cell's left border is hidden.
    /// </summary>
    private const int labelOffsetDueToHiddenLeftBorder = 3;

    /// <summary>
    /// The smallest width left for the label to be drawn.
    /// </summary>
    private const int gapSize = 16;

    /// <summary>
    /// Width of the cell border hidden at the abscissa edge, as given to the constructor.
    /// </summary>
    private readonly int abscissaHiddenBorderSize;

    /// <summary>
    /// The vertical position of the state image.
    /// </summary>
    private readonly int imageTop;

    /// <summary>
    /// The vertical position of the state label.
    /// </summary>
    private readonly int verticalOffset;

    /// <summary>
    /// A dotted pen used to draw the vertical edges of the cell's time span.
    /// </summary>
    private readonly Pen outlinePen;

    /// <summary>
    /// A pen used to draw the frame around the cell rectangle.
    /// </summary>
    private readonly Pen framePen;

    /// <summary>
    /// A brush used to shade the cell's time span across the pane.
    /// </summary>
    private readonly Brush baseRectangleFillStyle;

    /// <summary>
    /// A brush used to draw the state label.
    /// </summary>
    private readonly Brush labelFillStyle;

    /// <summary>
    /// A structure describing the switch state.
    /// </summary>
    private readonly AGInterfaces.UI.DevSwitchPrmStatusInfo drawStatePrms;

    /// <summary>
    /// Left pixel edge of the cell.
    /// </summary>
    internal int Left => this.rectangle.X;

    /// <summary>
    /// Right pixel edge, exclusive: X plus Width.
    /// </summary>
    internal int Right
    {
        get
        {
            var rect = this.rectangle;
            return rect.X + rect.Width;
        }
    }

    /// <summary>
    /// A text label format.
    /// </summary>
    private readonly StringFormat
        drawStatePrmsStringFormat = new StringFormat(StringFormatFlags.NoWrap);

    /// <summary>
    /// The fill, frame and shading colours all come from the state's ARGB colour: a 160-alpha
    /// outline, a frame mixed with black, a 20-alpha span shading and an inverted label colour.
    /// </summary>
    internal SwitchStatusCell(
      int boundingRectangleLeft,
      int boundingRectangleRight,
      int phaseRectangleTop,
      int abscissaHiddenBorderSize,
      int imageTop,
      int textTop,
      AGInterfaces.DevSwitchPrmStatusInfo drawStatePrms,
      bool useGradient
    )
    {
        var clr = Color.FromArgb(drawStatePrms.color);
        Color borderOutlineColor = Color.FromArgb(160, clr);
        // This is null when the status info is not the UI subtype, and then no icon or label is
        // drawn.
        this.drawStatePrms = drawStatePrms as AGInterfaces.UI.DevSwitchPrmStatusInfo;
        this.abscissaHiddenBorderSize = abscissaHiddenBorderSize;
        this.imageTop = imageTop;
        this.verticalOffset = textTop;
        this.outlinePen = new Pen(borderOutlineColor)
        {
            DashStyle = System.Drawing.Drawing2D.DashStyle.Dot
        };
        this.framePen = new Pen(ColorExtenders.mixedColor(borderOutlineColor, Color.Black, 70), 1f);
        this.baseRectangleFillStyle = new SolidBrush(Color.FromArgb(20, clr));
        this.labelFillStyle = new SolidBrush(ColorExtenders.getInverted(clr));

        // The height is phaseRectangleHeight + 1, which is 17 pixels, and matches the gradient end
        // point below.
        this.rectangle = new Rectangle(
          boundingRectangleLeft,
          phaseRectangleTop,
          boundingRectangleRight - boundingRectangleLeft,
          SwitchStatusCell.phaseRectangleHeight + 1);

        if (!useGradient)
        {
            this.fillStyle = new SolidBrush(ColorExtenders.darker(borderOutlineColor, 0.8, 160));
        }
        else
        {
            // A vertical gradient runs from the outline colour at the top to a darker shade at the
            // bottom.
            this.fillStyle = new LinearGradientBrush(
              new Point(boundingRectangleLeft, phaseRectangleTop),
              new Point(boundingRectangleLeft, phaseRectangleTop + SwitchStatusCell.phaseRectangleHeight + 1),
              borderOutlineColor,
              ColorExtenders.darker(borderOutlineColor, 0.5, null));
        }
    }

    /// <summary>
    /// Returns how far the label must shift right: 0 with no icon, otherwise the icon width plus 1
    /// pixel of padding on each side.
    /// </summary>
    private int tryDrawStateIcon(Graphics graphics)
    {
        int currentOffsetFromLeft = 0;
        if (this.drawStatePrms == null)
            return currentOffsetFromLeft;
        Image[] smallImages = this.drawStatePrms.smallImages;
        if (smallImages == null || this.drawStatePrms.smallImages.Length == 0)
            return currentOffsetFromLeft;
        Image image = this.drawStatePrms.smallImages[0];
        // The image is locked during drawing so that other code locking the same shared image
        // cannot use it at the same time.
        lock (image)
        {
            // The icon is drawn only if it fits strictly inside the cell with its padding;
            // otherwise it is skipped and takes no space.
            if (this.rectangle.Width > 1 + image.Width + 1)
            {
                graphics.DrawImageUnscaled(image, this.rectangle.Left + 1, this.imageTop);
                currentOffsetFromLeft += 1 + image.Width + 1;
            }
        }
        return currentOffsetFromLeft;
    }

    private void drawStateInfo(
      Graphics _graphics,
      Font font,
      int currentOffsetFromLeft)
    {
        if (this.drawStatePrms == null)
            return;
        var rect = this.rectangle;
        // The label is skipped unless more than gapSize (16) pixels remain after the icon.
        if (rect.Width - currentOffsetFromLeft <= SwitchStatusCell.gapSize)
            return;
        var format = this.drawStatePrmsStringFormat;
        // NoWrap keeps the caption on one line, clipped to the remaining width.
        _graphics.DrawString(
          ((AGInterfaces.DevSwitchPrmStatusInfo)this.drawStatePrms).description,
          font,
          this.labelFillStyle,
          new RectangleF(
            this.rectangle.Left + SwitchStatusCell.outlineRectangleThickness + currentOffsetFromLeft,
            this.verticalOffset,
            rect.Width - currentOffsetFromLeft,
            SwitchStatusCell.phaseRectangleHeight), format);
    }

    /// <summary>
    /// Determines whether the specified point in pixels is in the rectangle.
    /// </summary>
    /// <param name="chosenPoint">A location of a pixel.</param>
    /// <returns></returns>
    internal bool ContainsPoint(Point chosenPoint) => this.rectangle.Contains(chosenPoint);

    internal void Draw(
      SwiftPlotDiagram diagram,
      Graphics graphics,
      XYDiagramPaneBase pane,
      DiagramCoordinates _diagramCoordinates,
      Point point,
      Func<Graphics, int, ScaleType, DateTime, double, int, int, RectangleF, bool, RectangleF> _drawingClipBoundingRect)
    {
        // The order sets the layering: span shading first, then the frame, then the icon and label
        // on top.
        this.drawBaseArea(diagram, graphics);
        this.drawFrame(graphics);
        this.DrawDetails(graphics, diagram, pane, point, _diagramCoordinates, _drawingClipBoundingRect);
    }

    /// <summary>
    /// Shades the cell's time span across the plot and outlines its edges.
    /// </summary>
    private void drawBaseArea(SwiftPlotDiagram diagram, Graphics graphics)
    {
        // For each pane, only the first Y axis whose conversion gives a non-empty point is used,
        // so each pane is shaded once.
        foreach (XYDiagramPaneBase pane in ((XYDiagram2D)diagram).GetAllPanes())
        {
            foreach (Axis2D current in ((XYDiagram2D)diagram).GetAllAxesY())
            {
                Point bottomPoint = ChartExtensions.ConvertToControlCoordinates(
                  diagram,
                  ((Range)diagram.AxisX.WholeRange).MinValue,
                  (double)((Range)current.VisualRange).MinValue,
                  current, pane).Point;
                Point topPoint = ChartExtensions.ConvertToControlCoordinates(
                  diagram,
                  ((Range)diagram.AxisX.WholeRange).MaxValue,
                  (double)((Range)current.VisualRange).MaxValue,
                  current, pane).Point;
                if (bottomPoint.IsEmpty && topPoint.IsEmpty)
                    continue;
                int bottom = bottomPoint.Y;
                int top = topPoint.Y;
                // The Y of the range maximum is the top and the Y of the minimum is the bottom, so
                // the height is bottom - top.
                var area = new Rectangle(this.rectangle.Left, top, this.rectangle.Width, bottom - top);
                graphics.FillRectangle(this.baseRectangleFillStyle, area);
                graphics.DrawLine(this.outlinePen, this.rectangle.Left, top, this.rectangle.Left, bottom);
                graphics.DrawLine(
                  this.outlinePen,
                  this.rectangle.Left + this.rectangle.Width, top,
                  this.rectangle.Left + this.rectangle.Width, bottom);
                break;
            }
        }
    }

    /// <summary>
    /// Draws a thin rectangle around a phase rectangle.
    /// </summary>
    /// <param name="graphics"></param>
    private void drawFrame(Graphics graphics)
    {
        // Inflating by 1 puts the frame just outside the filled rectangle so it does not cover the
        // fill.
        Rectangle rect = Rectangle.Inflate(this.rectangle, 1, 1);
        graphics.DrawRectangle(this.framePen, rect);
    }
}
