using System;
using System.Drawing;
using System.Linq;
using DevExpress.XtraCharts;

/// <summary>
/// The members of the swift plot builder its callers use and its file lacks: the shared drawing
/// tools of the hints, the panes of titled graphs and the answers to ChartBuilderBase.
/// </summary>
internal partial class SwiftPlotChartBuilder
{
    /// <summary>
    /// The longest span that can still be laid off from DateTime.MinValue, and the tools of the
    /// hint boxes (semi-transparent light box, grey frame and connectors, black text).
    /// </summary>
    static SwiftPlotChartBuilder()
    {
        maxTimeOffset = DateTime.MaxValue - DateTime.MinValue;
        hintFont = new Font(FontFamily.GenericSansSerif, 7.5f, FontStyle.Regular, GraphicsUnit.Point);
        hintLinePen = new Pen(Color.FromArgb(160, Color.DimGray));
        hintFillBrush = new SolidBrush(Color.FromArgb(220, Color.LightYellow));
        hintBorderPen = new Pen(Color.DimGray);
        hintTextBrush = new SolidBrush(Color.Black);
    }

    /// <summary>
    /// Gives every titled graph the pane named after its title (made on first use) and moves its
    /// series there; graphs without a title stay on the main pane.
    /// </summary>
    internal void CreatePanes()
    {
        foreach (ChartSeries stream in registeredStreams.Where(stream => stream.HasTitle))
        {
            XYDiagramPane pane = GetOrCreatePane(stream.Title);
            Series series = getSeriesByName(stream.ChartInfo.name);
            if (series == null)
                continue;

            ((SwiftPlotSeriesView)series.View).Pane = pane;
        }
    }

    /// <summary>
    /// A bound line of a stripe: a thin dashed line in the stripe colour, without a title.
    /// </summary>
    private static void ApplyConstantLineStyle(ConstantLine line, Color color)
    {
        line.Color = color;
        line.LineStyle.Thickness = 1;
        line.LineStyle.DashStyle = DashStyle.Dash;
        line.Title.Visible = false;
    }

    internal override bool HasSeries()
    {
        return CanDraw();
    }

    /// <summary>
    /// The icons of the status bands are drawn with the captions flag of the builder.
    /// </summary>
    internal override void SetShowLabels(bool value)
    {
        SetShowCaptions(value);
    }
}
