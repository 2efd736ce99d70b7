using System;
using System.Linq;
using System.Drawing;
using AGInterfaces;
using DevExpress.XtraCharts;

/// <summary>
/// The members of the chart view its callers use and its file lacks: wiring of the control
/// events, clearing, axis set-up, selection, the numeric zoom and the axis label texts.
/// </summary>
internal partial class SwiftPlotChart
{
	/// <summary>
	/// Smallest visible span when zooming a numeric (distance) axis in: one unit, the finest grid
	/// step.
	/// </summary>
	private const double MinimumZoomDistance = 1d;

	public partial struct DateTimeGridStep
	{
		public DateTimeGridStep(double interval, DateTimeGridAlignment gridAlignment, double gridSpacing, int minorCount)
		{
			Interval = interval;
			GridAlignment = gridAlignment;
			GridSpacing = gridSpacing;
			MinorCount = minorCount;
		}
	}

	/// <summary>
	/// Kinds the builder draws as curves: the kinds its point builders know.
	/// </summary>
	private static bool IsBuilderChartType(AGInterfaces.ChartType chartType)
	{
		return chartType == AGInterfaces.ChartType.Continuous || chartType == AGInterfaces.ChartType.Fast ||
			chartType == AGInterfaces.ChartType.Slow || chartType == AGInterfaces.ChartType.Discrete;
	}

	private void SubscribeEvents()
	{
		chartControl.CustomDrawAxisLabel += OnCustomDrawAxisLabel;
		chartControl.CustomPaint += OnCustomPaint;
		chartControl.CustomDrawCrosshair += OnCustomDrawCrosshair;
		chartControl.MouseDown += OnChartMouseDown;
		chartControl.MouseUp += OnChartMouseUp;
		chartControl.MouseMove += OnChartMouseMove;
		chartControl.MouseWheel += OnChartMouseWheel;
		chartControl.MouseClick += OnChartMouseClick;
		chartControl.KeyDown += OnChartKeyDown;
		chartControl.Invalidated += OnChartInvalidated;
		chartControl.BoundDataChanged += OnChartBoundDataChanged;
		chartControl.SizeChanged += OnChartSizeChanged;
		chartControl.BackColorChanged += OnChartBackColorChanged;
		chartControl.LookAndFeel.StyleChanged += OnLookAndFeelChanged;
		chartControl.Scroll += OnChartScroll;
	}

	/// <summary>
	/// Removes every series with its builder and manager entries and the date lines; the stored
	/// visible range and markers are kept for the next series.
	/// </summary>
	internal void ClearSeries()
	{
		chartControl.BeginInit();
		foreach (Series series in chartControl.Series.Cast<Series>().ToArray())
		{
			RemoveSeries(series.Name);
		}
		builder.ClearSeriesEntries();
		seriesManager.ClearEntries();
		if (diagram != null)
		{
			ConstantLineManager.RemoveTrackedLines(diagram);
		}
		ResetOverlays();
		chartControl.EndInit();
	}

	/// <summary>
	/// Forgets the stored visible range and shows the whole range of the argument axis.
	/// </summary>
	internal void ResetXAxDisplayRange()
	{
		visibleRange = null;
		Series series = chartControl.Series.Cast<Series>().FirstOrDefault();
		if (series == null || diagram == null)
		{
			return;
		}
		if (series.ActualArgumentScaleType == ScaleType.DateTime)
		{
			ApplyDateTimeRange();
		}
		else if (series.ActualArgumentScaleType == ScaleType.Numerical)
		{
			ApplyNumericRange();
		}
	}

	/// <summary>
	/// Sets the argument axis up for the series just added (time or distance) and places the
	/// markers of the viewer's current entry (the selection) and zero entry (the hover line).
	/// </summary>
	internal void SetXAxValueType(DateTime currentTime, DateTime zeroTime)
	{
		anchorTime = currentTime;
		AttachToSeries();
		SetHoverTime(zeroTime);
	}

	/// <summary>
	/// Axis and its labels in the text colour, its grid lines in the border colour.
	/// </summary>
	private static void ApplyAxisColors(Axis2D axis, Color color, Color borderColor)
	{
		axis.Color = color;
		axis.Label.TextColor = color;
		axis.Title.TextColor = color;
		axis.GridLines.Color = borderColor;
	}

	/// <summary>
	/// Binds both builders to the diagram and rebuilds panes, value axes, the status axis and the
	/// stripes for the current series.
	/// </summary>
	private void PrepareAxes()
	{
		builder.SetDiagram(diagram);
		seriesManager.AttachDiagram(diagram);
		RebuildPanes();
		UpdateAxes(true);
		seriesManager.UpdateSecondaryAxis();
		// The status pane shows the argument axis only when no curve pane is visible.
		seriesManager.UpdatePaneLayout(builder.HasVisiblePanes());
		builder.ClearConstantLinesAndStrips();
		builder.AddStripesForAllSeries();
		ApplySuspendedState(IsSuspended);
		ApplyDiagramStyle();
	}

	/// <summary>
	/// Numeric counterpart of ZoomDateTime: the point under the cursor stays in place, the span is
	/// divided (wheel up) or multiplied by factor and kept between one unit and the whole range.
	/// </summary>
	private void ZoomNumeric(DiagramCoordinates coordinates, double factor, int delta)
	{
		double wholeMin = (double)coordinates.AxisX.WholeRange.MinValue;
		double wholeMax = (double)coordinates.AxisX.WholeRange.MaxValue;
		double wholeSpan = wholeMax - wholeMin;
		double visibleMin = (double)coordinates.AxisX.VisualRange.MinValue;
		double visibleMax = (double)coordinates.AxisX.VisualRange.MaxValue;
		double visibleSpan = visibleMax - visibleMin;
		if (visibleSpan == 0d)
		{
			return;
		}
		double cursor = coordinates.NumericalArgument;
		double ratio = (cursor - visibleMin) / visibleSpan;
		double newSpan = delta > 0 ? visibleSpan / factor : visibleSpan * factor;
		if (newSpan > wholeSpan)
		{
			newSpan = wholeSpan;
		}
		else if (newSpan < MinimumZoomDistance)
		{
			newSpan = MinimumZoomDistance;
		}
		double start = cursor - newSpan * ratio;
		ResetOverlays();
		ApplyNumericGrid(newSpan, 0d, GetPaneSize().Width);
		diagram.AxisX.VisualRange.SetMinMaxValues(start, start + newSpan);
	}

	/// <summary>
	/// Remembers the visible part of the argument axis as times, so it survives a rebuild of the
	/// series and a switch between time and distance.
	/// </summary>
	private void StoreVisibleRange()
	{
		if (diagram == null)
		{
			return;
		}
		object min = diagram.AxisX.VisualRange.MinValue;
		object max = diagram.AxisX.VisualRange.MaxValue;
		if (min is DateTime && max is DateTime)
		{
			visibleRange = new TimeRange((DateTime)min, (DateTime)max);
		}
		else if (min is double && max is double)
		{
			visibleRange = new TimeRange(ToDateTime((double)min, null), ToDateTime((double)max, null));
		}
	}

	/// <summary>
	/// Marks the time with the labelled line and, when it lies outside the visible range, moves
	/// that range (keeping its length, inside the whole range) to centre on it.
	/// </summary>
	private void SelectDateTime(DateTime time)
	{
		DateTime localTime = ChartTimeZone != null ? TimeZoneInfo.ConvertTimeFromUtc(time, ChartTimeZone) : time;
		LabeledLineHelper.AddLabeledLine(diagram, time, localTime.ToString(argumentFormat), labelFont);
		DateTime min = (DateTime)diagram.AxisX.VisualRange.MinValue;
		DateTime max = (DateTime)diagram.AxisX.VisualRange.MaxValue;
		if (min <= time && time <= max)
		{
			return;
		}
		DateTime wholeMin = (DateTime)diagram.AxisX.WholeRange.MinValue;
		DateTime wholeMax = (DateTime)diagram.AxisX.WholeRange.MaxValue;
		long span = Math.Min(max.Ticks - min.Ticks, wholeMax.Ticks - wholeMin.Ticks);
		long start = Math.Max(wholeMin.Ticks, Math.Min(wholeMax.Ticks - span, time.Ticks - span / 2));
		diagram.AxisX.VisualRange.SetMinMaxValues(new DateTime(start), new DateTime(start + span));
		StoreVisibleRange();
	}

	/// <summary>
	/// Distance counterpart of SelectDateTime: the time is converted to the distance axis first.
	/// </summary>
	private void SelectNumeric(DateTime time)
	{
		double value = ToNumeric(time);
		DateTime localTime = ChartTimeZone != null ? TimeZoneInfo.ConvertTimeFromUtc(time, ChartTimeZone) : time;
		LabeledLineHelper.AddLabeledLine(diagram, value, localTime.ToString(argumentFormat), labelFont);
		double min = (double)diagram.AxisX.VisualRange.MinValue;
		double max = (double)diagram.AxisX.VisualRange.MaxValue;
		if (min <= value && value <= max)
		{
			return;
		}
		double wholeMin = (double)diagram.AxisX.WholeRange.MinValue;
		double wholeMax = (double)diagram.AxisX.WholeRange.MaxValue;
		double span = Math.Min(max - min, wholeMax - wholeMin);
		double start = Math.Max(wholeMin, Math.Min(wholeMax - span, value - span / 2d));
		diagram.AxisX.VisualRange.SetMinMaxValues(start, start + span);
		StoreVisibleRange();
	}

	/// <summary>
	/// Axes tagged 1 hold time spans laid off from DateTime.MinValue; their labels show the span.
	/// </summary>
	private void FormatTaggedAxisLabel(AxisLabelItemBase item)
	{
		if (!(item.AxisValue is DateTime))
		{
			return;
		}
		TimeSpan span = ((DateTime)item.AxisValue).Subtract(DateTime.MinValue);
		item.Text = shell.GetFormatters().ToCustomString(span, null);
	}

	/// <summary>
	/// Time labels of the argument axis are shown in the chart's time zone with the precision of
	/// the current grid step; distance labels keep the axis text pattern.
	/// </summary>
	private void FormatAxisXLabel(AxisLabelItemBase item)
	{
		if (!(item.AxisValue is DateTime) || ChartTimeZone == null)
		{
			return;
		}
		DateTime localTime = TimeZoneInfo.ConvertTimeFromUtc((DateTime)item.AxisValue, ChartTimeZone);
		string format;
		switch (diagram.AxisX.DateTimeScaleOptions.GridAlignment)
		{
			case DateTimeGridAlignment.Millisecond:
				format = "HH:mm:ss.fff";
				break;
			case DateTimeGridAlignment.Second:
				format = "HH:mm:ss";
				break;
			case DateTimeGridAlignment.Minute:
			case DateTimeGridAlignment.Hour:
				format = "HH:mm";
				break;
			case DateTimeGridAlignment.Day:
			case DateTimeGridAlignment.Week:
				format = "dd.MM HH:mm";
				break;
			case DateTimeGridAlignment.Month:
				format = "dd.MM.yy";
				break;
			default:
				format = "yyyy";
				break;
		}
		item.Text = localTime.ToString(format);
	}

	/// <summary>
	/// Shows or hides the scroll bar of the argument axis on every pane.
	/// </summary>
	private void ApplySuspendedState(bool value)
	{
		foreach (XYDiagramPaneBase pane in diagram.GetAllPanes())
		{
			pane.ScrollBarOptions.XAxisScrollBarVisible = value;
		}
	}
}
