using System;
using System.Drawing;
using DevExpress.XtraCharts;

internal sealed partial class SwitchStatusCell
{
    /// <summary>
    /// Font of the caption drawn over a hovered cell.
    /// </summary>
    private static readonly Font detailsFont = new Font(FontFamily.GenericSansSerif, 7f, FontStyle.Bold, GraphicsUnit.Point);

    /// <summary>
    /// Draws the cell in its band: the fill, then (when asked) the state icon and the state
    /// caption after it. A cell cut at the left edge starts its contents a little further right.
    /// </summary>
    internal void Draw(Graphics graphics, Font font, bool showIcon, bool showCaption)
    {
        graphics.FillRectangle(this.fillStyle, this.rectangle);
        int offset = this.abscissaHiddenBorderSize > 0 ? SwitchStatusCell.labelOffsetDueToHiddenLeftBorder : 0;
        if (showIcon)
            offset += this.tryDrawStateIcon(graphics);
        if (showCaption)
            this.drawStateInfo(graphics, font, offset);
    }

    /// <summary>
    /// Over a hovered cell: the values of the graphs at both ends of the cell (through the hint
    /// callback, the start hint placed first), then the icon and caption on top.
    /// </summary>
    private void DrawDetails(
      Graphics graphics,
      SwiftPlotDiagram diagram,
      XYDiagramPaneBase pane,
      Point point,
      DiagramCoordinates diagramCoordinates,
      Func<Graphics, int, ScaleType, DateTime, double, int, int, RectangleF, bool, RectangleF> drawHint)
    {
        int minLeft = 0;
        int maxRight = (int)graphics.VisibleClipBounds.Right;
        DiagramCoordinates start = diagram.PointToDiagram(new Point(this.Left, point.Y));
        DiagramCoordinates end = diagram.PointToDiagram(new Point(this.Right, point.Y));
        RectangleF first = RectangleF.Empty;
        if (start != null && !start.IsEmpty)
            first = drawHint(graphics, this.Left, start.ArgumentScaleType, start.DateTimeArgument, start.NumericalArgument, minLeft, maxRight, RectangleF.Empty, true);
        if (end != null && !end.IsEmpty)
            drawHint(graphics, this.Right, end.ArgumentScaleType, end.DateTimeArgument, end.NumericalArgument, minLeft, maxRight, first, false);
        int offset = this.tryDrawStateIcon(graphics);
        this.drawStateInfo(graphics, SwitchStatusCell.detailsFont, offset);
    }
}
