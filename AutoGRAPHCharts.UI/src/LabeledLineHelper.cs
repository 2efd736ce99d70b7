/*
 * Keeps one named constant line on a swift plot diagram's X axis. A shared lookup-or-create step
 * supplies it, so either public method may run first and both act on the same line. One method
 * sets the line's position, title text and font; the other colours the line and title by mixing
 * the skin foreground with fixed colours.
 */
using AGInterfaces.Extenders;
using DevExpress.XtraCharts;
using System.Drawing;

internal static class LabeledLineHelper
{
    internal static void ApplyColorMix(SwiftPlotDiagram diagram, ChartSkinColors colors)
    {
        Color lineColor = ColorExtenders.mixedColor(colors.ForegroundColor, Color.BlueViolet, colors.MixRatio);
        Color titleColor = ColorExtenders.mixedColor(colors.ForegroundColor, Color.DeepSkyBlue, colors.MixRatio);
        ConstantLine line = GetConstantLine(diagram);
        line.Color = lineColor;
        line.Title.TextColor = titleColor;
    }

    internal static void AddLabeledLine(SwiftPlotDiagram diagram, object axisValue, string text, Font font)
    {
        ConstantLine line = GetConstantLine(diagram);
        line.AxisValue = axisValue;
        line.Title.Text = text;
        line.Title.Font = font;
    }

    private static ConstantLine GetConstantLine(SwiftPlotDiagram diagram)
    {
        // A name lookup lets repeated calls reuse the existing line instead of adding another one
        // each time.
        ConstantLine line = ((Axis2D)diagram.AxisX).ConstantLines.GetConstantLineByName(ResourceLookup.xd(6882));
        if ((object)line != null)
        {
            return line;
        }
        // A new line is created only on first use, with a visible far-aligned title and a dotted
        // style two units thick.
        line = new ConstantLine(ResourceLookup.xd(6882));
        line.Title.Visible = true;
        line.Title.Alignment = ConstantLineTitleAlignment.Far;
        line.LineStyle.Thickness = 2;
        line.LineStyle.DashStyle = DevExpress.XtraCharts.DashStyle.Dot;
        ((Axis2D)diagram.AxisX).ConstantLines.Add(line);
        return line;
    }
}
