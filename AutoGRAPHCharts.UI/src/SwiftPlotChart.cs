/*
 * Drives a swift-plot chart whose X axis is either date-time or numeric, adding user zoom, click
 * markers, tooltips and custom-drawn overlays. Two helpers share the chart's series lookup:
 * SwiftPlotChartBuilder handles ordinary series and axes, and ChartSeriesManager handles
 * status-style series. AttachToSeries must run once series exist; it grabs the diagram,
 * initialises it, and restores the saved visible window and anchor. After that, mouse, keyboard,
 * resize and skin events come back through RefreshLayout, the zoom methods and ResetOverlays. The
 * visible window, anchor and hover times are kept so they survive rebuilds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.Extenders;
using AGInterfaces.UI.ModuleProviders;
using DevExpress.XtraCharts;

internal partial class SwiftPlotChart
{
	/// <summary>
	/// Smallest visible date-time span a zoom may reach: 100,000,000 ticks of 100 ns each, which is
	/// 10 seconds.
	/// </summary>
	private const double MinimumZoomTicks = 100000000d;
	/// <summary>
	/// Candidate grid steps for a date-time X axis. Interval is in seconds, and the table must stay
	/// sorted ascending because ApplyDateTimeGrid binary-searches it.
	/// </summary>
	public static readonly DateTimeGridStep[] DateTimeGridSteps;
	/// <summary>
	/// Candidate grid steps for a numeric X axis, sorted ascending by Interval so ApplyNumericGrid
	/// can binary-search it.
	/// </summary>
	public static readonly NumericGridStep[] NumericGridSteps;
	/// <summary>
	/// Holds the zone for ChartTimeZone. It must be set before any zoom or range call, since those
	/// read its BaseUtcOffset.
	/// </summary>
	private TimeZoneInfo timeZone;
	private bool isSuspended;
	private bool isReady;
	private readonly ChartControl chartControl;
	private SwiftPlotDiagram diagram;
	private static readonly Font labelFont;
	/// <summary>
	/// Last time selected by a plain click or UpdateSelection. AttachDateTimeAxis and
	/// AttachNumericAxis re-select it after a rebuild.
	/// </summary>
	private DateTime? anchorTime;
	/// <summary>
	/// Last Ctrl-click or SetHoverTime position. GetHoverTime returns it.
	/// </summary>
	private DateTime? hoverTime;
	private string argumentFormat;
	private string hoverTextFormat;
	private string valueFormat;
	/// <summary>
	/// Visible X window saved by StoreVisibleRange. The Apply*Range methods reuse it only when it
	/// still fits inside the whole range.
	/// </summary>
	private TimeRange visibleRange;
	private readonly SwiftPlotChartBuilder builder;
	private readonly ChartSeriesManager seriesManager;
	/// <summary>
	/// Non-public pane field read by reflection to get the pane's pixel bounds, which the library
	/// does not expose publicly.
	/// </summary>
	private static readonly FieldInfo paneBoundsField;
	/// <summary>
	/// Wrapped forms of the constructor callbacks, with the leading int argument fixed at -1.
	/// </summary>
	private readonly Action<DateTime, PositionType> firstPositionChanged;
	private readonly Action<DateTime, PositionType> lastPositionChanged;
	/// <summary>
	/// Converters between numeric axis arguments and times, supplied by the owner; the chart only
	/// passes PositionType.Begin to them.
	/// </summary>
	private readonly Func<double, PositionType, DateTime> numericToDateTime;
	private readonly Func<DateTime, PositionType, double> dateTimeToNumeric;
	/// <summary>
	/// Zoom multiplier for the wheel and keyboard. The Ctrl-wheel zoom uses FineZoomFactor instead.
	/// </summary>
	private const double ZoomFactor = 2d;
	private const double FineZoomFactor = 1.2;
	/// <summary>
	/// Only the sign of this delta matters to ZoomDateTime, which tests delta &gt; 0.
	/// </summary>
	private const int KeyboardZoomDelta = 30;
	private readonly IAutoGRAPHShell shell;

	static SwiftPlotChart()
	{
		// Each step holds the threshold interval in seconds, the alignment unit, the spacing in
		// that unit, and the minor tick count. For example, 300 seconds maps to Minute with
		// spacing 5 and 4 minor ticks.
		DateTimeGridSteps = new DateTimeGridStep[]
		{
			new DateTimeGridStep(1d, DateTimeGridAlignment.Second, 1d, 1),
			new DateTimeGridStep(2d, DateTimeGridAlignment.Second, 2d, 1),
			new DateTimeGridStep(3d, DateTimeGridAlignment.Second, 3d, 2),
			new DateTimeGridStep(4d, DateTimeGridAlignment.Second, 4d, 3),
			new DateTimeGridStep(5d, DateTimeGridAlignment.Second, 5d, 4),
			new DateTimeGridStep(10d, DateTimeGridAlignment.Second, 10d, 1),
			new DateTimeGridStep(15d, DateTimeGridAlignment.Second, 15d, 2),
			new DateTimeGridStep(20d, DateTimeGridAlignment.Second, 20d, 1),
			new DateTimeGridStep(30d, DateTimeGridAlignment.Second, 30d, 2),
			new DateTimeGridStep(60d, DateTimeGridAlignment.Minute, 1d, 1),
			new DateTimeGridStep(120d, DateTimeGridAlignment.Minute, 2d, 1),
			new DateTimeGridStep(180d, DateTimeGridAlignment.Minute, 3d, 2),
			new DateTimeGridStep(240d, DateTimeGridAlignment.Minute, 4d, 3),
			new DateTimeGridStep(300d, DateTimeGridAlignment.Minute, 5d, 4),
			new DateTimeGridStep(600d, DateTimeGridAlignment.Minute, 10d, 1),
			new DateTimeGridStep(900d, DateTimeGridAlignment.Minute, 15d, 2),
			new DateTimeGridStep(1200d, DateTimeGridAlignment.Minute, 20d, 1),
			new DateTimeGridStep(1800d, DateTimeGridAlignment.Minute, 30d, 2),
			new DateTimeGridStep(3600d, DateTimeGridAlignment.Hour, 1d, 1),
			new DateTimeGridStep(7200d, DateTimeGridAlignment.Hour, 2d, 1),
			new DateTimeGridStep(10800d, DateTimeGridAlignment.Hour, 3d, 2),
			new DateTimeGridStep(14400d, DateTimeGridAlignment.Hour, 4d, 3),
			new DateTimeGridStep(21600d, DateTimeGridAlignment.Hour, 6d, 2),
			new DateTimeGridStep(28800d, DateTimeGridAlignment.Hour, 8d, 3),
			new DateTimeGridStep(43200d, DateTimeGridAlignment.Hour, 12d, 1),
			new DateTimeGridStep(86400d, DateTimeGridAlignment.Day, 1d, 1),
			new DateTimeGridStep(172800d, DateTimeGridAlignment.Day, 2d, 1),
			new DateTimeGridStep(259200d, DateTimeGridAlignment.Day, 3d, 2),
			new DateTimeGridStep(345600d, DateTimeGridAlignment.Day, 4d, 3),
			new DateTimeGridStep(604800d, DateTimeGridAlignment.Week, 1d, 6),
			new DateTimeGridStep(864000d, DateTimeGridAlignment.Month, 1d, 1),
			new DateTimeGridStep(2592000d, DateTimeGridAlignment.Month, 2d, 1),
			new DateTimeGridStep(5184000d, DateTimeGridAlignment.Month, 3d, 2),
			new DateTimeGridStep(6912000d, DateTimeGridAlignment.Month, 4d, 3),
			new DateTimeGridStep(13824000d, DateTimeGridAlignment.Month, 6d, 2),
			new DateTimeGridStep(20736000d, DateTimeGridAlignment.Year, 1d, 1),
			new DateTimeGridStep(41472000d, DateTimeGridAlignment.Year, 2d, 1),
			new DateTimeGridStep(103680000d, DateTimeGridAlignment.Year, 5d, 4),
			new DateTimeGridStep(207360000d, DateTimeGridAlignment.Year, 10d, 1),
			new DateTimeGridStep(414720000d, DateTimeGridAlignment.Year, 20d, 1),
			new DateTimeGridStep(1036800000d, DateTimeGridAlignment.Year, 50d, 4),
			new DateTimeGridStep(2073600000d, DateTimeGridAlignment.Year, 100d, 1),
			new DateTimeGridStep(4147200000d, DateTimeGridAlignment.Year, 200d, 1),
			new DateTimeGridStep(10368000000d, DateTimeGridAlignment.Year, 500d, 4)
		};
		// Above 500 the alignment switches to Tens, Hundreds, Thousands and then Millions, so
		// GridSpacing is counted in that unit. For example, 2000 maps to Tens with spacing 200.
		NumericGridSteps = new NumericGridStep[]
		{
			new NumericGridStep(1d, NumericGridAlignment.Ones, 1d, 1),
			new NumericGridStep(2d, NumericGridAlignment.Ones, 2d, 1),
			new NumericGridStep(5d, NumericGridAlignment.Ones, 5d, 4),
			new NumericGridStep(10d, NumericGridAlignment.Ones, 10d, 1),
			new NumericGridStep(20d, NumericGridAlignment.Ones, 20d, 1),
			new NumericGridStep(50d, NumericGridAlignment.Ones, 50d, 4),
			new NumericGridStep(100d, NumericGridAlignment.Ones, 100d, 1),
			new NumericGridStep(200d, NumericGridAlignment.Ones, 200d, 1),
			new NumericGridStep(500d, NumericGridAlignment.Ones, 500d, 4),
			new NumericGridStep(1000d, NumericGridAlignment.Tens, 100d, 1),
			new NumericGridStep(2000d, NumericGridAlignment.Tens, 200d, 1),
			new NumericGridStep(5000d, NumericGridAlignment.Tens, 500d, 4),
			new NumericGridStep(10000d, NumericGridAlignment.Hundreds, 100d, 1),
			new NumericGridStep(20000d, NumericGridAlignment.Hundreds, 200d, 1),
			new NumericGridStep(50000d, NumericGridAlignment.Hundreds, 500d, 4),
			new NumericGridStep(100000d, NumericGridAlignment.Thousands, 100d, 1),
			new NumericGridStep(200000d, NumericGridAlignment.Thousands, 200d, 1),
			new NumericGridStep(500000d, NumericGridAlignment.Thousands, 500d, 4),
			new NumericGridStep(1000000d, NumericGridAlignment.Millions, 1d, 1),
			new NumericGridStep(2000000d, NumericGridAlignment.Millions, 2d, 1),
			new NumericGridStep(5000000d, NumericGridAlignment.Millions, 5d, 4),
			new NumericGridStep(10000000d, NumericGridAlignment.Millions, 10d, 1),
			new NumericGridStep(20000000d, NumericGridAlignment.Millions, 20d, 1),
			new NumericGridStep(50000000d, NumericGridAlignment.Millions, 50d, 4)
		};
		// Shared 7-point font for axis labels and click-marker labels; its family name comes from
		// the resource table.
		labelFont = new Font(ResourceLookup.GetString(7034), 7f, FontStyle.Regular, GraphicsUnit.Point);
		// Looks the field up by the name from the resource table first. If that fails, it falls
		// back to the first non-public instance field of type Rectangle?, and GetPaneSize reads
		// whichever field was found.
		paneBoundsField = typeof(XYDiagramPaneBase).GetField(ResourceLookup.GetString(6920), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.GetField)
			?? typeof(XYDiagramPaneBase).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).FirstOrDefault(f => f.FieldType == typeof(Rectangle?));
	}

	/// <summary>
	/// Stores its collaborators and builds both helpers over the same GetSeriesByName lookup, so
	/// they see the same series. It then subscribes to the chart events handled below.
	/// </summary>
	internal SwiftPlotChart(IAutoGRAPHShell shell, ChartControl chartControl, Action<int, DateTime, PositionType> firstPositionCallback, Action<int, DateTime, PositionType> lastPositionCallback, Func<double, PositionType, DateTime> numericToDateTime, Func<DateTime, PositionType, double> dateTimeToNumeric)
	{
		this.shell = shell;
		this.chartControl = chartControl;
		// The position callbacks take an extra leading int, and this chart always passes -1 for
		// it.
		firstPositionChanged = (time, position) => firstPositionCallback(-1, time, position);
		lastPositionChanged = (time, position) => lastPositionCallback(-1, time, position);
		this.numericToDateTime = numericToDateTime;
		this.dateTimeToNumeric = dateTimeToNumeric;
		builder = new SwiftPlotChartBuilder(this.chartControl.GetSeriesByName);
		seriesManager = new ChartSeriesManager(this.chartControl.GetSeriesByName);
		SubscribeEvents();
	}

	/// <summary>
	/// Time zone used to convert UTC arguments to local text and to offset the date-time grid.
	/// Setting it also passes the zone on to the builder.
	/// </summary>
	internal TimeZoneInfo ChartTimeZone
	{
		get
		{
			return timeZone;
		}
		set
		{
			builder.SetTimeZone(value);
			timeZone = value;
		}
	}

	/// <summary>
	/// Forwarded to both helpers so builder series and status series show labels the same way.
	/// </summary>
	internal bool ShowLabels
	{
		set
		{
			builder.SetShowLabels(value);
			seriesManager.SetShowLabels(value);
		}
	}

	/// <summary>
	/// Turns on point labels in the builder and markers in the status manager.
	/// </summary>
	internal bool ShowTitles
	{
		set
		{
			builder.SetShowPointLabels(value);
			seriesManager.SetShowMarkers(value);
		}
	}

	/// <summary>
	/// Saved even before a diagram exists; the suspended state is applied to the diagram only once
	/// one has been attached.
	/// </summary>
	internal bool IsSuspended
	{
		private get
		{
			return isSuspended;
		}
		set
		{
			isSuspended = value;
			if (diagram != null)
			{
				ApplySuspendedState(value);
			}
		}
	}

	/// <summary>
	/// Only forwarded to the builder's color mixing.
	/// </summary>
	internal bool ShowHeaders
	{
		set
		{
			builder.SetMixColors(value);
		}
	}

	/// <summary>
	/// Switches the builder's axis mode and, once a diagram exists, rebuilds the Y axes and drops
	/// cached overlay data so it is recomputed.
	/// </summary>
	internal bool ShowAxisStyle
	{
		set
		{
			builder.SetUseDateAxis(value);
			if (diagram == null)
			{
				return;
			}
			UpdateAxes(false);
			ResetOverlays();
		}
	}

	/// <summary>
	/// Setting the flag also reapplies the X window and grid for the first series' scale type.
	/// Nothing else happens when there is no diagram or no series.
	/// </summary>
	internal bool IsReady
	{
		set
		{
			isReady = value;
			if (diagram == null)
			{
				return;
			}
			Series series = chartControl?.Series.Cast<Series>().FirstOrDefault();
			if (series == null)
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
	}

	/// <summary>
	/// Zooms around the cursor so the argument under it stays at the same fraction of the visible
	/// span. Example: visible 0–1000 s, cursor at 250 s (ratio 0.25), factor 2 zooming in gives a
	/// 500 s span starting at 250 − 125 = 125 s, ending at 625 s.
	/// </summary>
	private void ZoomDateTime(DiagramCoordinates coordinates, double factor, int delta)
	{
		DateTime wholeMin = (DateTime)coordinates.AxisX.WholeRange.MinValue;
		DateTime wholeMax = (DateTime)coordinates.AxisX.WholeRange.MaxValue;
		long wholeTicks = wholeMax.Subtract(wholeMin).Ticks;
		DateTime visibleMin = (DateTime)coordinates.AxisX.VisualRange.MinValue;
		DateTime visibleMax = (DateTime)coordinates.AxisX.VisualRange.MaxValue;
		long visibleTicks = visibleMax.Subtract(visibleMin).Ticks;
		long cursorTicks = coordinates.DateTimeArgument.Ticks;
		// A zero-width window would divide by zero when the ratio is computed.
		if (visibleTicks == 0L)
		{
			return;
		}
		double ratio = (double)(cursorTicks - visibleMin.Ticks) / visibleTicks;
		// A positive delta zooms in by dividing the span; zero or a negative delta zooms out.
		double newTicks = delta > 0 ? visibleTicks / factor : visibleTicks * factor;
		// The clamp to the whole span is checked first. If the whole span is under 10 seconds, it
		// still wins over MinimumZoomTicks.
		if (newTicks > wholeTicks)
		{
			newTicks = wholeTicks;
		}
		else if (newTicks < MinimumZoomTicks)
		{
			newTicks = MinimumZoomTicks;
		}
		double offset = newTicks * ratio;
		DateTime start = new DateTime((long)(cursorTicks - offset));
		// Cached overlay positions refer to the old window, so they are cleared before the axis
		// moves.
		ResetOverlays();
		// The grid is chosen for the new span before the visual range changes. Passing the negated
		// UTC offset in milliseconds as GridOffset shifts grid alignment by the chart zone's base
		// offset.
		ApplyDateTimeGrid(newTicks, -ChartTimeZone.BaseUtcOffset.TotalMilliseconds, GetPaneSize().Width);
		diagram.AxisX.VisualRange.SetMinMaxValues(start, start.AddTicks((long)newTicks));
	}

	/// <summary>
	/// Picks the date-time grid step from how many seconds about 120 pixels cover. Example: a
	/// 1-hour span (3.6e10 ticks) over 1200 px gives 120·3600/1200 = 360 s, so the search settles
	/// on the 300 s step (5-minute spacing, 4 minor ticks).
	/// </summary>
	private void ApplyDateTimeGrid(double ticks, double gridOffset, int width)
	{
		// A zero width means the pane bounds were unavailable, and the grid is left as it was.
		if (width <= 0)
		{
			return;
		}
		double seconds = 120d * ticks / 10000000d / width;
		int low = 0;
		int high = DateTimeGridSteps.Length - 1;
		// Finds the largest index whose Interval is at most the target. Rounding the midpoint up
		// keeps low from stalling. If the target is below every interval, the result is index 0.
		while (low < high)
		{
			int middle = (low + high + 1) >> 1;
			if (seconds < DateTimeGridSteps[middle].Interval)
			{
				high = middle - 1;
			}
			else
			{
				low = middle;
			}
		}
		DateTimeGridStep step = DateTimeGridSteps[low];
		DateTimeScaleOptions dateTimeScaleOptions = diagram.AxisX.DateTimeScaleOptions;
		dateTimeScaleOptions.GridAlignment = step.GridAlignment;
		dateTimeScaleOptions.GridSpacing = step.GridSpacing;
		dateTimeScaleOptions.GridOffset = gridOffset;
		diagram.AxisX.MinorCount = step.MinorCount;
	}

	/// <summary>
	/// Same search as ApplyNumericGrid's date-time counterpart, but with the axis units covered by
	/// about 175 pixels. Example: a range of 10000 over 700 px gives 2500, which selects the 2000
	/// step (Tens alignment, spacing 200, 1 minor tick).
	/// </summary>
	private void ApplyNumericGrid(double range, double gridOffset, int width)
	{
		if (width <= 0)
		{
			return;
		}
		double value = 175d * range / width;
		int low = 0;
		int high = NumericGridSteps.Length - 1;
		while (low < high)
		{
			int middle = (low + high + 1) >> 1;
			if (value < NumericGridSteps[middle].Interval)
			{
				high = middle - 1;
			}
			else
			{
				low = middle;
			}
		}
		NumericGridStep step = NumericGridSteps[low];
		NumericScaleOptions numericScaleOptions = diagram.AxisX.NumericScaleOptions;
		numericScaleOptions.GridAlignment = step.GridAlignment;
		numericScaleOptions.GridSpacing = step.GridSpacing;
		numericScaleOptions.GridOffset = gridOffset;
		diagram.AxisX.MinorCount = step.MinorCount;
	}

	/// <summary>
	/// Stores the formats used by tooltips, click labels, the hover footer and the crosshair
	/// header. Call it before AttachToSeries, because InitializeDiagram builds the date-time header
	/// pattern from argumentFormat.
	/// </summary>
	internal void SetLabelFormats(string argumentFormat, string hoverTextFormat, string valueFormat)
	{
		this.argumentFormat = argumentFormat;
		this.hoverTextFormat = hoverTextFormat;
		this.valueFormat = valueFormat;
	}

	/// <summary>
	/// Recomputes axes and colors for the current size or skin, then reapplies the saved X window
	/// for the first series' scale type.
	/// </summary>
	private void RefreshLayout()
	{
		if (diagram == null)
		{
			return;
		}
		UpdateAxes(false);
		ApplyDiagramStyle();
		Series series = chartControl.Series.Cast<Series>().FirstOrDefault();
		if (series == null)
		{
			return;
		}
		ScaleType scaleType = series.ActualArgumentScaleType;
		if (scaleType == ScaleType.DateTime)
		{
			ApplyDateTimeRange();
			return;
		}
		if (scaleType == ScaleType.Numerical)
		{
			ApplyNumericRange();
		}
	}

	/// <summary>
	/// Builds skin-derived colors from the chart's look-and-feel and back color, then applies them
	/// to labeled lines, axes, panes and builder series.
	/// </summary>
	internal void ApplyDiagramStyle()
	{
		if (diagram == null)
		{
			return;
		}
		ChartSkinColors colors = new ChartSkinColors(chartControl.LookAndFeel, chartControl.BackColor);
		LabeledLineHelper.ApplyColorMix(diagram, colors);
		ApplySkinColors(colors);
	}

	/// <summary>
	/// Drops the overlay state held by both helpers and the pane values cached by ChartExtensions,
	/// so the next paint recomputes them.
	/// </summary>
	private void ResetOverlays()
	{
		builder.ClearAxisBindings();
		seriesManager.RefreshEntries();
		ChartExtensions.ClearPaneValues();
	}

	/// <summary>
	/// Builder chart types go to the builder. Status types go to the status manager only when
	/// status info is present or the first abscissa value is a bool; every other case returns null.
	/// </summary>
	internal Series CreateSeries(DevPrmChartInfo chartInfo, GraphArrays arrays)
	{
		if (IsBuilderChartType(chartInfo.chartType))
		{
			return builder.BuildSeries(chartInfo, arrays);
		}
		if (!IsStatusChartType(chartInfo.chartType))
		{
			return null;
		}
		// Reads the first abscissa element, so a status series needs at least one argument;
		// GetValue(0) throws on an empty array.
		object firstArgument = arrays.absciss.GetValue(0);
		if (chartInfo.onStatusesInfo != null && chartInfo.onStatusesInfo.Length != 0 || firstArgument is bool)
		{
			return seriesManager.CreateSeries(chartInfo, arrays);
		}
		return null;
	}

	private static bool IsStatusChartType(AGInterfaces.ChartType chartType)
	{
		return chartType == AGInterfaces.ChartType.Discrete || chartType == AGInterfaces.ChartType.Status || chartType == AGInterfaces.ChartType.Event;
	}

	/// <summary>
	/// A name that matches no series does nothing. Otherwise the points are cleared and disposed,
	/// the series is removed and disposed, and then both helpers forget their entries for that
	/// name.
	/// </summary>
	internal void RemoveSeries(string name)
	{
		Series series = chartControl.GetSeriesByName(name);
		if (series == null)
		{
			return;
		}
		series.Points.Clear();
		series.Points.Dispose();
		chartControl.Series.Remove(series);
		if (!series.IsDisposed)
		{
			series.Dispose();
		}
		builder.RemoveSeriesEntry(name);
		seriesManager.RemoveEntry(name);
	}

	/// <summary>
	/// If the chart palette yields no entry, only axis and pane colors change and builder series
	/// keep their colors.
	/// </summary>
	private void ApplySkinColors(ChartSkinColors colors)
	{
		Color foreground = colors.ForegroundColor;
		ApplyForegroundColor(foreground);
		PaletteEntry paletteEntry = chartControl.GetPaletteEntries(1).FirstOrDefault();
		if (paletteEntry == null)
		{
			return;
		}
		builder.ApplySeriesColors(colors, paletteEntry.Color);
	}

	/// <summary>
	/// With no series the diagram is cleared inside BeginInit/EndInit. Otherwise the diagram is
	/// taken from the chart the first time and initialised once, and the X axis is attached to
	/// match the first series' scale type.
	/// </summary>
	internal void AttachToSeries()
	{
		Series series = chartControl.Series.Cast<Series>().FirstOrDefault();
		if (series == null)
		{
			chartControl.BeginInit();
			ClearDiagram();
			chartControl.EndInit();
			return;
		}
		if (diagram == null)
		{
			diagram = chartControl.Diagram as SwiftPlotDiagram;
			// A diagram that is not a SwiftPlotDiagram is left untouched and later calls keep
			// seeing null.
			if (diagram == null)
			{
				return;
			}
			InitializeDiagram();
		}
		ResetOverlays();
		ScaleType scaleType = series.ActualArgumentScaleType;
		if (scaleType == ScaleType.DateTime)
		{
			AttachDateTimeAxis();
			return;
		}
		if (scaleType == ScaleType.Numerical)
		{
			AttachNumericAxis();
		}
	}

	/// <summary>
	/// Axes are prepared before the saved anchor is re-selected, and the range is applied last so
	/// the grid matches the final window.
	/// </summary>
	private void AttachDateTimeAxis()
	{
		PrepareAxes();
		if (anchorTime.HasValue)
		{
			UpdateSelection(anchorTime.Value);
		}
		ApplyDateTimeRange();
	}

	private void AttachNumericAxis()
	{
		PrepareAxes();
		if (anchorTime.HasValue)
		{
			UpdateSelection(anchorTime.Value);
		}
		ApplyNumericRange();
	}

	/// <summary>
	/// Y axes are laid out from the pane's pixel height. When asked, the secondary axes are removed
	/// before being reassigned.
	/// </summary>
	private void UpdateAxes(bool removeSecondaryAxes)
	{
		Size paneSize = GetPaneSize();
		int height = paneSize.Height;
		builder.ConfigureYAxes(height);
		if (removeSecondaryAxes)
		{
			builder.RemoveSecondaryAxes();
		}
		builder.AssignSecondaryAxes(height);
	}

	/// <summary>
	/// Runs in this order: remove, create, set visibility, then sync the X axis to the new panes.
	/// </summary>
	private void RebuildPanes()
	{
		builder.RemovePanes();
		builder.CreatePanes();
		builder.UpdatePaneVisibility();
		builder.SyncXAxisPanes();
	}

	/// <summary>
	/// If the chart has no explicit back color, axes and borders get Color.Empty. Otherwise borders
	/// use a 50 mix of back color and foreground.
	/// </summary>
	private void ApplyForegroundColor(Color foreground)
	{
		Color axisColor = chartControl.BackColor.IsEmpty ? Color.Empty : foreground;
		Color borderColor = chartControl.BackColor.IsEmpty ? Color.Empty : ColorExtenders.mixedColor(chartControl.BackColor, foreground, 50);
		ApplyAxesColors(diagram.GetAllAxesX(), axisColor, borderColor);
		ApplyAxesColors(diagram.GetAllAxesY(), axisColor, borderColor);
		ApplyPaneColors(chartControl.BackColor, borderColor);
	}

	private static void ApplyAxesColors(IEnumerable<Axis2D> axes, Color color, Color borderColor)
	{
		foreach (Axis2D axis in axes)
		{
			ApplyAxisColors(axis, color, borderColor);
		}
	}

	private void ApplyPaneColors(Color backColor, Color borderColor)
	{
		foreach (XYDiagramPaneBase pane in diagram.GetAllPanes())
		{
			pane.BackColor = backColor;
			pane.BorderColor = borderColor;
		}
	}

	private void ClearDiagram()
	{
		if (diagram == null)
		{
			return;
		}
		diagram.SecondaryAxesX.Clear();
		diagram.SecondaryAxesY.Clear();
		diagram.Panes.Clear();
	}

	/// <summary>
	/// Reads the default pane's bounds by reflection and returns Size.Empty when they are not yet
	/// set. The grid methods then see width 0 and skip.
	/// </summary>
	private Size GetPaneSize()
	{
		Rectangle? bounds = (Rectangle?)paneBoundsField.GetValue(diagram.DefaultPane);
		if (!bounds.HasValue)
		{
			return Size.Empty;
		}
		return bounds.Value.Size;
	}

	/// <summary>
	/// Uses the saved window only when it lies fully inside the whole range and has positive
	/// length; otherwise it shows the whole range. It then picks the grid and saves the window that
	/// was actually applied.
	/// </summary>
	private void ApplyDateTimeRange()
	{
		DateTime min = (DateTime)diagram.AxisX.WholeRange.MinValue;
		DateTime max = (DateTime)diagram.AxisX.WholeRange.MaxValue;
		if (visibleRange != null)
		{
			DateTime start = visibleRange.Start;
			DateTime end = visibleRange.End;
			if (min <= start && end <= max && start < end)
			{
				min = start;
				max = end;
			}
		}
		diagram.AxisX.VisualRange.SetMinMaxValues(min, max);
		TimeSpan span = max.Subtract(min);
		ApplyDateTimeGrid(span.Ticks, -ChartTimeZone.BaseUtcOffset.TotalMilliseconds, GetPaneSize().Width);
		StoreVisibleRange();
	}

	/// <summary>
	/// Numeric version of ApplyDateTimeRange: saved times are converted with dateTimeToNumeric
	/// before the containment check, and the grid has no offset.
	/// </summary>
	private void ApplyNumericRange()
	{
		double min = (double)diagram.AxisX.WholeRange.MinValue;
		double max = (double)diagram.AxisX.WholeRange.MaxValue;
		if (visibleRange != null)
		{
			double start = ToNumeric(visibleRange.Start);
			double end = ToNumeric(visibleRange.End);
			if (min <= start && end <= max && start < end)
			{
				min = start;
				max = end;
			}
		}
		diagram.AxisX.VisualRange.SetMinMaxValues(min, max);
		double range = max - min;
		ApplyNumericGrid(range, 0d, GetPaneSize().Width);
		StoreVisibleRange();
	}

	/// <summary>
	/// Moves to the start or end of the data and then clears overlays. Positions other than Begin
	/// and End pass DateTime.MinValue.
	/// </summary>
	internal void ApplyPosition(PositionType position)
	{
		Series series = chartControl.Series.Cast<Series>().FirstOrDefault();
		if (series == null)
		{
			return;
		}
		if (diagram == null)
		{
			return;
		}
		ScaleType scaleType = series.ActualArgumentScaleType;
		if (scaleType == ScaleType.Numerical)
		{
			MoveNumericAxis(position);
		}
		else if (scaleType == ScaleType.DateTime)
		{
			MoveDateTimeAxis(position);
		}
		ResetOverlays();
	}

	private void MoveDateTimeAxis(PositionType position)
	{
		DateTime time;
		if (position == PositionType.Begin)
		{
			time = (DateTime)diagram.AxisX.WholeRange.MinValue;
		}
		else if (position == PositionType.End)
		{
			time = (DateTime)diagram.AxisX.WholeRange.MaxValue;
		}
		else
		{
			time = DateTime.MinValue;
		}
		SelectDateTime(time);
	}

	/// <summary>
	/// On a numeric axis, start and end are taken from point times rather than from the axis range.
	/// </summary>
	private void MoveNumericAxis(PositionType position)
	{
		DateTime time;
		if (position == PositionType.Begin)
		{
			time = GetEarliestPointTime();
		}
		else if (position == PositionType.End)
		{
			time = GetLatestPointTime();
		}
		else
		{
			time = DateTime.MinValue;
		}
		SelectNumeric(time);
	}

	/// <summary>
	/// Only each series' first point is examined, so the result is the earliest only when points
	/// are stored in time order. With no points it returns DateTime.MaxValue.
	/// </summary>
	private DateTime GetEarliestPointTime()
	{
		DateTime result = DateTime.MaxValue;
		foreach (Series series in chartControl.Series)
		{
			SeriesPoint point = series.Points.Cast<SeriesPoint>().FirstOrDefault();
			if (point != null)
			{
				DateTime time = point.DateTimeValues[0];
				if (time < result)
				{
					result = time;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Mirror of GetEarliestPointTime: it checks each series' last point and returns
	/// DateTime.MinValue when there are none.
	/// </summary>
	private DateTime GetLatestPointTime()
	{
		DateTime result = DateTime.MinValue;
		foreach (Series series in chartControl.Series)
		{
			SeriesPoint point = series.Points.Cast<SeriesPoint>().LastOrDefault();
			if (point != null)
			{
				DateTime time = point.DateTimeValues[0];
				if (time > result)
				{
					result = time;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Selects the time on the current axis type and clears overlays. The time is stored as the
	/// anchor only when series and diagram exist, because the early returns skip that step.
	/// </summary>
	internal void UpdateSelection(DateTime time)
	{
		Series series = chartControl.Series.Cast<Series>().FirstOrDefault();
		if (series == null)
		{
			return;
		}
		if (diagram == null)
		{
			return;
		}
		ScaleType scaleType = series.ActualArgumentScaleType;
		if (scaleType == ScaleType.Numerical)
		{
			SelectNumeric(time);
		}
		else if (scaleType == ScaleType.DateTime)
		{
			SelectDateTime(time);
		}
		ResetOverlays();
		if (anchorTime != time)
		{
			anchorTime = time;
		}
	}

	private double ToNumeric(DateTime time)
	{
		return dateTimeToNumeric(time, PositionType.Begin);
	}

	/// <summary>
	/// Configures the diagram inside BeginInit/EndInit. The caller must already have confirmed a
	/// first series exists, because it is dereferenced here without a check.
	/// </summary>
	private void InitializeDiagram()
	{
		chartControl.BeginInit();
		chartControl.CrosshairOptions.ShowCrosshairLabels = true;
		// Nonzero margins mark a diagram that has not been set up yet. The flag is read before the
		// margins are zeroed, so gridlines and fonts are applied only on that first pass.
		bool firstSetup = diagram.Margins.All != 0;
		if (diagram.Margins.All != 0)
		{
			diagram.PaneDistance = 0;
			diagram.Margins.All = 0;
			diagram.EnableAxisXZooming = false;
			diagram.EnableAxisXScrolling = true;
		}
		SwiftPlotDiagramAxisX axisX = diagram.AxisX;
		Series series = chartControl.Series.Cast<Series>().FirstOrDefault();
		if (series.ActualArgumentScaleType == ScaleType.DateTime)
		{
			axisX.Label.ResolveOverlappingOptions.AllowHide = true;
			axisX.Label.ResolveOverlappingOptions.AllowRotate = axisX.Label.ResolveOverlappingOptions.AllowStagger = axisX.VisualRange.AutoSideMargins = axisX.WholeRange.AutoSideMargins = false;
			// The date-time header pattern embeds argumentFormat as it is when this runs.
			chartControl.CrosshairOptions.GroupHeaderPattern = ResourceLookup.GetString(7145) + argumentFormat + ResourceLookup.GetString(7141);
		}
		else if (series.ActualArgumentScaleType == ScaleType.Numerical)
		{
			axisX.NumericScaleOptions.GridAlignment = NumericGridAlignment.Tenths;
			axisX.Label.TextPattern = ResourceLookup.GetString(7143);
			axisX.MinorCount = 3;
			chartControl.CrosshairOptions.GroupHeaderPattern = ResourceLookup.GetString(7132);
		}
		if (firstSetup)
		{
			axisX.GridLines.Visible = true;
			axisX.Label.Font = diagram.AxisY.Label.Font = labelFont;
		}
		// Side margins are removed on both axes so the visible range ends exactly at the data.
		axisX.WholeRange.AutoSideMargins = diagram.AxisY.WholeRange.AutoSideMargins = false;
		axisX.WholeRange.SideMarginsValue = diagram.AxisY.WholeRange.SideMarginsValue = 0d;
		diagram.ScrollingOptions.UseMouse = true;
		diagram.ScrollingOptions.UseTouchDevice = true;
		diagram.ScrollingOptions.UseKeyboard = true;
		chartControl.EndInit();
	}

	/// <summary>
	/// The hover time is stored even when there is no series or diagram. The constant line then
	/// moves only if both exist, with numeric axes using the converted value.
	/// </summary>
	internal void SetHoverTime(DateTime time)
	{
		hoverTime = time;
		Series series = chartControl.Series.Cast<Series>().FirstOrDefault();
		if (series == null)
		{
			return;
		}
		if (diagram == null)
		{
			return;
		}
		ScaleType scaleType = series.ActualArgumentScaleType;
		if (scaleType == ScaleType.Numerical)
		{
			double value = ToNumeric(time);
			ConstantLineHelper.SetAxisValue(diagram, value);
		}
		else if (scaleType == ScaleType.DateTime)
		{
			ConstantLineHelper.SetAxisValue(diagram, time);
		}
	}

	internal DateTime? GetAnchorTime()
	{
		return anchorTime;
	}

	internal DateTime? GetHoverTime()
	{
		return hoverTime;
	}

	/// <summary>
	/// X labels are formatted by FormatAxisXLabel. Y labels, on the primary or secondary axis, go
	/// through FormatAxisYLabel.
	/// </summary>
	private void OnCustomDrawAxisLabel(object sender, CustomDrawAxisLabelEventArgs e)
	{
		AxisLabelItemBase item = e.Item;
		if (item.Axis is SwiftPlotDiagramAxisX)
		{
			FormatAxisXLabel(item);
			return;
		}
		if (item.Axis is SwiftPlotDiagramAxisY || item.Axis is SwiftPlotDiagramSecondaryAxisY)
		{
			FormatAxisYLabel(item);
		}
	}

	/// <summary>
	/// The status manager's axis, matched by name, gets text looked up from the integer axis value.
	/// Other axes are reformatted only when they carry a Tag.
	/// </summary>
	private void FormatAxisYLabel(AxisLabelItemBase item)
	{
		if (item.Axis.Name == seriesManager.LocalizedName)
		{
			item.Text = seriesManager.GetAxisLabelText((int)item.AxisValueInternal);
			return;
		}
		if (item.Axis.Tag != null)
		{
			FormatTaggedAxisLabel(item);
		}
	}

	private bool HasAnySeries()
	{
		return builder.HasSeries() || seriesManager.HasSeries();
	}

	/// <summary>
	/// Paints overlays after the chart draws. It then hit-tests the current mouse position so point
	/// labels under the pointer are drawn on the same pass.
	/// </summary>
	private void OnCustomPaint(object sender, CustomPaintEventArgs e)
	{
		if (!HasAnySeries())
		{
			return;
		}
		Graphics graphics = e.Graphics;
		graphics.CompositingQuality = CompositingQuality.HighSpeed;
		builder.DrawAxisBindings(graphics);
		seriesManager.DrawEntries(shell, graphics);
		Point point = chartControl.PointToClient(Control.MousePosition);
		seriesManager.ProcessHitTest(graphics, point, DrawManagerPointLabels);
		builder.NotifyPointerHit(graphics, point, DrawBuilderPointLabels);
	}

	/// <summary>
	/// Every built-in crosshair header and element is hidden. The custom tooltip appears only while
	/// the right button alone is held and Ctrl is not the modifier.
	/// </summary>
	private void OnCustomDrawCrosshair(object sender, CustomDrawCrosshairEventArgs e)
	{
		foreach (CrosshairElementGroup group in e.CrosshairElementGroups)
		{
			group.HeaderElement.Visible = false;
			foreach (CrosshairElement element in group.CrosshairElements)
			{
				element.Visible = false;
			}
		}
		if (Control.MouseButtons != MouseButtons.Right || Control.ModifierKeys == Keys.Control)
		{
			return;
		}
		ShowPointTooltip((ChartControl)sender);
	}

	/// <summary>
	/// Builds the tooltip: a title from the argument, then one line per series, then an optional
	/// hover footer. A point outside the diagram hides any hint that is showing.
	/// </summary>
	private void ShowPointTooltip(ChartControl chart)
	{
		Series series = chart.Series.Cast<Series>().FirstOrDefault();
		if (series == null)
		{
			return;
		}
		SwiftPlotDiagram swiftPlotDiagram = (SwiftPlotDiagram)chart.Diagram;
		Point point = chartControl.PointToClient(Cursor.Position);
		DiagramCoordinates coordinates = swiftPlotDiagram.PointToDiagram(point);
		if (coordinates == null || coordinates.IsEmpty)
		{
			chartControl.ToolTipController.HideHint();
			return;
		}
		Graphics graphics = chart.CreateGraphics();
		Font font = chartControl.ToolTipController.Appearance.Font;
		float labelWidth = MeasureLabelWidth(graphics, font);
		SizeF sampleSize = graphics.MeasureString(ResourceLookup.GetString(6932), font);
		// Line spacing is 90% of the width of a sample string measured in the tooltip font.
		float spacing = sampleSize.Width * 0.9f;
		string title = coordinates.ArgumentScaleType == ScaleType.DateTime ? FormatDateTimeArgument(coordinates) : FormatNumericArgument(coordinates, series.Points);
		StringBuilder text = new StringBuilder();
		// Viewer parameters are looked up at the argument's time. A numeric argument is first
		// converted with numericToDateTime.
		SortedDictionary<string, object> parameters = ((IViewerProvider)shell.Viewer).GetParams(coordinates.ArgumentScaleType == ScaleType.DateTime ? coordinates.DateTimeArgument : numericToDateTime(coordinates.NumericalArgument, PositionType.Begin), false, null);
		foreach (Series item in chartControl.Series)
		{
			// Series whose legend text matches the status marker string are described by the
			// status manager; all others are described by the builder.
			string line = item.LegendText == ResourceLookup.GetString(6934)
				? seriesManager.GetTooltipText(item, coordinates, graphics, font, labelWidth, spacing)
				: builder.FormatPointLabel(item, coordinates, graphics, font, labelWidth, spacing, shell.GetFormatters(), parameters);
			if (!string.IsNullOrWhiteSpace(line))
			{
				text.AppendLine(line);
			}
		}
		// The measuring Graphics is disposed before the hint is shown, since it is needed only for
		// measurement.
		graphics.Dispose();
		if (seriesManager.HasHoverInfo())
		{
			string hoverText = coordinates.ArgumentScaleType == ScaleType.DateTime ? FormatHoverFooter(coordinates.DateTimeArgument) : FormatHoverFooter(coordinates.NumericalArgument);
			text.AppendLine();
			text.AppendLine(hoverText);
		}
		chartControl.ToolTipController.ShowHint(text.ToString(), title, chartControl.PointToScreen(point));
	}

	/// <summary>
	/// Two lines: the hover text in hoverTextFormat, then the value in valueFormat.
	/// </summary>
	private string FormatHoverFooter(ValueType value)
	{
		StringBuilder text = new StringBuilder();
		text.AppendLine(seriesManager.FormatHoverText(hoverTextFormat));
		text.AppendLine(seriesManager.FormatValueText(value, valueFormat));
		return text.ToString();
	}

	/// <summary>
	/// Uses the widest series name from either helper so labels in the tooltip line up.
	/// </summary>
	private float MeasureLabelWidth(Graphics graphics, Font font)
	{
		return Math.Max(builder.MeasureMaxSeriesWidth(graphics, font), seriesManager.MeasureMaxWidth(graphics, font));
	}

	private string FormatDateTimeArgument(DiagramCoordinates coordinates)
	{
		return TimeZoneInfo.ConvertTimeFromUtc(coordinates.DateTimeArgument, ChartTimeZone).ToString(argumentFormat);
	}

	/// <summary>
	/// Shows the numeric argument divided by 1000, formatted in the invariant culture, followed by
	/// the matching local time between two resource strings.
	/// </summary>
	private string FormatNumericArgument(DiagramCoordinates coordinates, SeriesPointCollection points)
	{
		string distance = (coordinates.NumericalArgument / 1000d).ToString(ResourceLookup.GetString(6928), CultureInfo.InvariantCulture);
		DateTime time = ToDateTime(coordinates, points);
		return distance + ResourceLookup.GetString(6925) + TimeZoneInfo.ConvertTimeFromUtc(time, ChartTimeZone).ToString(argumentFormat) + ResourceLookup.GetString(6926);
	}

	/// <summary>
	/// Converts with the Begin position only; the points argument does not affect the result.
	/// </summary>
	private DateTime ToDateTime(double value, SeriesPointCollection points)
	{
		return numericToDateTime(value, PositionType.Begin);
	}

	private DateTime ToDateTime(DiagramCoordinates coordinates, SeriesPointCollection points)
	{
		return ToDateTime(coordinates.NumericalArgument, points);
	}

	/// <summary>
	/// A left press clears overlays and locks the status manager until the left button is released
	/// in OnChartMouseUp. A press outside the diagram hides the tooltip.
	/// </summary>
	private void OnChartMouseDown(object sender, MouseEventArgs e)
	{
		if (e.Button.HasFlag(MouseButtons.Left))
		{
			ResetOverlays();
			seriesManager.IsLocked = true;
		}
		if (!HasAnySeries())
		{
			return;
		}
		if (diagram.PointToDiagram(e.Location).IsEmpty)
		{
			chartControl.ToolTipController.HideHint();
		}
	}

	/// <summary>
	/// The wheel zooms around the pointer, using the finer 1.2 factor while Ctrl is held. The new
	/// window is saved only when a zoom actually ran.
	/// </summary>
	private void OnChartMouseWheel(object sender, MouseEventArgs e)
	{
		if (!HasAnySeries())
		{
			return;
		}
		DiagramCoordinates coordinates = diagram.PointToDiagram(e.Location);
		if (coordinates.IsEmpty)
		{
			return;
		}
		double factor = Control.ModifierKeys.HasFlag(Keys.Control) ? FineZoomFactor : ZoomFactor;
		if (coordinates.ArgumentScaleType == ScaleType.DateTime)
		{
			ZoomDateTime(coordinates, factor, e.Delta);
		}
		else if (coordinates.ArgumentScaleType == ScaleType.Numerical)
		{
			ZoomNumeric(coordinates, factor, e.Delta);
		}
		else
		{
			return;
		}
		StoreVisibleRange();
	}

	/// <summary>
	/// A plain click drops a labeled marker, reports it through firstPositionChanged and makes it
	/// the anchor. A Ctrl-click moves the hover line, reports through lastPositionChanged and
	/// stores the hover time; both pass PositionType.End.
	/// </summary>
	private void OnChartMouseClick(object sender, MouseEventArgs e)
	{
		if (chartControl == null || diagram == null)
		{
			return;
		}
		DiagramCoordinates coordinates = diagram.PointToDiagram(e.Location);
		if (coordinates == null || coordinates.IsEmpty)
		{
			return;
		}
		if (coordinates.ArgumentScaleType == ScaleType.DateTime)
		{
			if (Control.ModifierKeys == Keys.Control)
			{
				SetHoverTime(coordinates.DateTimeArgument);
				lastPositionChanged(coordinates.DateTimeArgument, PositionType.End);
				hoverTime = coordinates.DateTimeArgument;
				return;
			}
			DateTime localTime = TimeZoneInfo.ConvertTimeFromUtc(coordinates.DateTimeArgument, ChartTimeZone);
			LabeledLineHelper.AddLabeledLine(diagram, coordinates.DateTimeArgument, localTime.ToString(argumentFormat), labelFont);
			firstPositionChanged(coordinates.DateTimeArgument, PositionType.End);
			anchorTime = coordinates.DateTimeArgument;
			return;
		}
		if (coordinates.ArgumentScaleType != ScaleType.Numerical)
		{
			return;
		}
		Series series = chartControl.Series.Cast<Series>().FirstOrDefault();
		if (series == null)
		{
			return;
		}
		// A numeric click is mapped to a time so the callbacks and stored times are always
		// DateTimes.
		DateTime time = ToDateTime(coordinates, series.Points);
		if (Control.ModifierKeys == Keys.Control)
		{
			ConstantLineHelper.SetAxisValue(diagram, coordinates.NumericalArgument);
			lastPositionChanged(time, PositionType.End);
			hoverTime = time;
			return;
		}
		DateTime localPointTime = TimeZoneInfo.ConvertTimeFromUtc(time, ChartTimeZone);
		LabeledLineHelper.AddLabeledLine(diagram, coordinates.NumericalArgument, localPointTime.ToString(argumentFormat), labelFont);
		firstPositionChanged(time, PositionType.End);
		anchorTime = time;
	}

	/// <summary>
	/// Only Ctrl with plus or minus zooms, from either the main keys or the keypad. The event is
	/// marked handled so the key does not reach other handlers.
	/// </summary>
	private void OnChartKeyDown(object sender, KeyEventArgs e)
	{
		if (e.Modifiers != Keys.Control)
		{
			return;
		}
		int delta;
		if (e.KeyCode == Keys.Oemplus || e.KeyCode == Keys.Add)
		{
			delta = KeyboardZoomDelta;
		}
		else if (e.KeyCode == Keys.OemMinus || e.KeyCode == Keys.Subtract)
		{
			delta = -KeyboardZoomDelta;
		}
		else
		{
			return;
		}
		e.Handled = true;
		ZoomAtCursor(delta);
	}

	/// <summary>
	/// Zooms at the current cursor position with the standard factor, then saves the new window.
	/// </summary>
	private void ZoomAtCursor(int delta)
	{
		if (!HasAnySeries())
		{
			return;
		}
		Point point = chartControl.PointToClient(Cursor.Position);
		DiagramCoordinates coordinates = diagram.PointToDiagram(point);
		if (coordinates.IsEmpty)
		{
			return;
		}
		if (coordinates.ArgumentScaleType == ScaleType.DateTime)
		{
			ZoomDateTime(coordinates, ZoomFactor, delta);
		}
		else if (coordinates.ArgumentScaleType == ScaleType.Numerical)
		{
			ZoomNumeric(coordinates, ZoomFactor, delta);
		}
		else
		{
			return;
		}
		StoreVisibleRange();
	}

	/// <summary>
	/// Dragging with the right button keeps the tooltip following the pointer, as long as Ctrl is
	/// not the modifier.
	/// </summary>
	private void OnChartMouseMove(object sender, MouseEventArgs e)
	{
		if (e.Button == MouseButtons.Right && Control.ModifierKeys != Keys.Control)
		{
			ShowPointTooltip((ChartControl)sender);
		}
	}

	/// <summary>
	/// Left release is checked first and unlocks the status manager. A right release hides the
	/// tooltip.
	/// </summary>
	private void OnChartMouseUp(object sender, MouseEventArgs e)
	{
		if (e.Button.HasFlag(MouseButtons.Left))
		{
			seriesManager.IsLocked = false;
			return;
		}
		if (e.Button.HasFlag(MouseButtons.Right))
		{
			chartControl.ToolTipController.HideHint();
		}
	}

	/// <summary>
	/// Any repaint request or data rebind invalidates cached overlay positions.
	/// </summary>
	private void OnChartInvalidated(object sender, EventArgs e)
	{
		ResetOverlays();
	}

	private void OnChartBoundDataChanged(object sender, EventArgs e)
	{
		ResetOverlays();
	}

	/// <summary>
	/// Size, skin and back-color changes all change pixel metrics or colors, so each triggers a
	/// full RefreshLayout.
	/// </summary>
	private void OnChartSizeChanged(object sender, EventArgs e)
	{
		RefreshLayout();
	}

	private void OnLookAndFeelChanged(object sender, EventArgs e)
	{
		RefreshLayout();
	}

	/// <summary>
	/// Keeps the saved window in step with user scrolling so rebuilds restore it.
	/// </summary>
	private void OnChartScroll(object sender, ChartScrollEventArgs e)
	{
		StoreVisibleRange();
	}

	private void OnChartBackColorChanged(object sender, EventArgs e)
	{
		RefreshLayout();
	}

	/// <summary>
	/// Label-drawing callback passed to the status manager's hit test; it draws through the builder
	/// using the shell's formatters.
	/// </summary>
	private RectangleF DrawManagerPointLabels(Graphics graphics, int index, ScaleType scaleType, DateTime time, double value, int x, int y, RectangleF bounds, bool highlight)
	{
		return builder.DrawPointLabels(graphics, index, scaleType, time, value, x, y, bounds, highlight, shell.GetFormatters(), shell, numericToDateTime);
	}

	/// <summary>
	/// Label-drawing callback passed to the builder's own hit test.
	/// </summary>
	private RectangleF DrawBuilderPointLabels(Graphics graphics, int index, ScaleType scaleType, DateTime time, double value, int x, int y, RectangleF bounds, bool highlight)
	{
		return builder.DrawPointLabels(graphics, index, scaleType, time, value, x, y, bounds, highlight, shell.GetFormatters(), shell, numericToDateTime);
	}

	public struct NumericGridStep
	{
		/// <summary>
		/// Threshold in axis units per about 175 pixels; the step is chosen when the computed value
		/// is at least this.
		/// </summary>
		public double Interval;
		public NumericGridAlignment GridAlignment;
		/// <summary>
		/// Spacing counted in the GridAlignment unit, so Tens with 200 means 2000 axis units.
		/// </summary>
		public double GridSpacing;
		public int MinorCount;

		public NumericGridStep(double interval, NumericGridAlignment gridAlignment, double gridSpacing, int minorCount)
		{
			Interval = interval;
			GridAlignment = gridAlignment;
			GridSpacing = gridSpacing;
			MinorCount = minorCount;
		}
	}

	public partial struct DateTimeGridStep
	{
		/// <summary>
		/// Threshold in seconds per about 120 pixels; the step is chosen when the computed value is
		/// at least this.
		/// </summary>
		public double Interval;
		public DateTimeGridAlignment GridAlignment;
		/// <summary>
		/// Spacing counted in the GridAlignment unit, for example 5 with Minute.
		/// </summary>
		public double GridSpacing;
		public int MinorCount;
	}
}
