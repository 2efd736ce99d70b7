/*
 * Keeps one layout entry per plotted parameter, turns each parameter's status arrays into a
 * step-shaped swift-plot series, and places those series in a shared pane on a secondary Y axis.
 * CreateSeries adds an entry, re-sorts and re-indexes the list, and builds the points with the
 * converter chosen by abscissa kind and chart type. AttachDiagram must run before
 * UpdateSecondaryAxis, UpdatePaneLayout and ProcessHitTest, since they dereference the stored
 * diagram or Pane. ProcessHitTest sets chSel, which the hover and value text methods read.
 * DrawEntries caches each entry's marker layer through SetSelection until RefreshEntries clears
 * it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using AGInterfaces;
using DevExpress.Utils;
using DevExpress.XtraCharts;

internal partial class ChartSeriesManager : ChartBuilderBase
{
	/// <summary>
	/// Looks up the chart series for a parameter name. ConfigureSwiftPlotAxisMax skips a null
	/// result, while DrawEntries hands whatever it returns to the marker layer.
	/// </summary>
	readonly Func<string, Series> GetSeriesByPrmName;

	internal ChartSeriesManager( Func<string, Series> getSeriesByPrmName )
	{
		GetSeriesByPrmName = getSeriesByPrmName;
	}

	XYDiagramPane Pane { get; set; }

	internal string LocalizedName => ResourceLookup.xd( 6869 );
	internal string PaneName => Pane.Name;

	const string NoPrmInfoText = "-";
	/// <summary>
	/// Extra pixels added to the pane height on top of 21 pixels per entry in UpdatePaneLayout.
	/// </summary>
	const int PrmAxisHeightOffset = 4;
	const int SeriesViewTypeCode = 17;


	#region Prms chart info

	/// <summary>
	/// After each CreateSeries the list is in descending sort order, and each entry's Index equals
	/// its list position.
	/// </summary>
	readonly List<ChartElementLayout> currentPrmChartInfos = new List<ChartElementLayout>();

	/// <summary>
	/// showMarkers and forceTruncRight are only passed on to the marker layer Draw call; isLocked
	/// stops ProcessHitTest from picking a hover band.
	/// </summary>
	bool showMarkers, forceTruncRight, isLocked;

	public void SetShowMarkers( bool on )
	{
		showMarkers = on;
	}
	public void SetForceTruncRight( bool on )
	{
		forceTruncRight = on;
	}

	public bool IsLocked
	{
		get { return isLocked; }
		set { isLocked = value; }
	}

	/// <summary>
	/// Dropping the cached marker layers makes the next DrawEntries build a new layer for every
	/// entry.
	/// </summary>
	public void RefreshEntries()
	{
		foreach( var prmChartInfo in currentPrmChartInfos )
			prmChartInfo.ClearSelection();
	}

	/// <summary>
	/// True only once entries exist and AttachDiagram has set both diagram and Pane.
	/// </summary>
	public bool HasAnyData()
	{
		return currentPrmChartInfos.Any() && Pane != null && diagram != null;
	}

	/// <summary>
	/// Matches on the parameter name, which CreateSeriesFromPoints also uses as the series name;
	/// returns the first match or null.
	/// </summary>
	ChartElementLayout GetPrmChartInfo( string prmName )
	{
		return currentPrmChartInfos.FirstOrDefault( x => x.ChartInfo.name.Equals( prmName ) );
	}

	/// <summary>
	/// Removal keeps the remaining order, so only the indexes need renumbering, not a re-sort.
	/// </summary>
	public void RemoveEntry( string prmName )
	{
		var prmChartInfo = GetPrmChartInfo( prmName );
		if( prmChartInfo == null ) return;

		currentPrmChartInfos.Remove( prmChartInfo );

		UpdatePrmIndexes();
	}

	public Series CreateSeries( DevPrmChartInfo ppi, GraphArrays arrays )
	{
		var pci = new ChartElementLayout( ppi, arrays );
		currentPrmChartInfos.Add( pci );
		// Sort then Reverse leaves the list in descending order of the ChartElementLayout
		// comparison, so a new entry can shift the indexes of others.
		currentPrmChartInfos.Sort();
		currentPrmChartInfos.Reverse();

		UpdatePrmIndexes();

		// The abscissa array is cast to match AbscissKind, so a mismatched array type throws
		// InvalidCastException; only the double path passes udt, whose times go into each point's
		// DateTimeValues.
		var result = pci.AbscissKind == AbscissType.DateTime ?
			GetSeriesPoints(
				(DateTime[]) arrays.absciss, arrays.statuses, ppi.chartType, arrays.updates, arrays.captions ) :
			GetSeriesPoints(
				(double[]) arrays.absciss, arrays.statuses, ppi.chartType, arrays.udt, arrays.updates, arrays.captions );

		return CreateSeriesFromPoints( ppi.name, result );
	}


	/// <summary>
	/// Runs after every add or removal and sets each entry's Index to its current list position.
	/// </summary>
	void UpdatePrmIndexes()
	{
		foreach( var pci in currentPrmChartInfos )
			pci.Index = currentPrmChartInfos.IndexOf( pci );
	}

	/// <summary>
	/// Only forgets the entries; the series, pane and axis stay as they are until the next update
	/// calls.
	/// </summary>
	public void ClearEntries()
	{
		currentPrmChartInfos.Clear();
	}
	#endregion


	#region Converting AG arrays into Chart arrays


	/// <summary>
	/// Naming the series after the parameter lets GetTooltipText find its entry again from
	/// ser.Name; the view color is set to transparent.
	/// </summary>
	static Series CreateSeriesFromPoints( string sEvent, SeriesPoint[] result )
	{
		var series = new Series( sEvent, ViewType.SwiftPlot );
		series.LegendText = ResourceLookup.xd( 6871 );
		series.Points.AddRange( result );
		var view = (SwiftPlotSeriesView) series.View;
		view.Color = Color.Transparent;
		return series;
	}

	static SeriesPoint[] GetSeriesPoints( DateTime[] abscissa, int[] ordinate, ChartType ct, ValueUpdateType[] visuStatus, string[] tooltipHint )
	{
		switch( ct )
		{
			case ChartType.FAA_Curve_PerPart:
				return GetPointsDateTime_FAAPerPart( abscissa, ordinate, tooltipHint );
			case ChartType.FAA_Curve_SinglePart:
				return GetPointsDateTime_FAASinglePart( abscissa, ordinate, tooltipHint );
			case ChartType.TPT_Curve:
				return GetPointsDateTime_TPT( abscissa, ordinate, visuStatus, tooltipHint );
			// Chart types other than the three handled yield an empty point array, and the same
			// holds in the double overload.
			default:
				return new SeriesPoint[0];
		}
	}

	static SeriesPoint[] GetSeriesPoints( double[] abscissa, int[] ordinate, ChartType ct, DateTime[] time, ValueUpdateType[] visuStatus, string[] tooltipHint )
	{
		switch( ct )
		{
			case ChartType.FAA_Curve_PerPart:
				return GetPointsDouble_FAAPerPart( abscissa, ordinate, time, tooltipHint );
			case ChartType.FAA_Curve_SinglePart:
				return GetPointsDouble_FAASinglePart( abscissa, ordinate, time, tooltipHint );
			case ChartType.TPT_Curve:
				return GetPointsDouble_TPT( abscissa, ordinate, time, visuStatus, tooltipHint );
			default:
				return new SeriesPoint[0];
		}
	}

	/// <summary>
	/// Builds a step line in which each status starts at its own time. Example: times t0..t4 with
	/// statuses 1,1,2,2,3 give (t0,1),(t2,1),(t2,2),(t2,2),(t4,2). At least one sample is required.
	/// </summary>
	static SeriesPoint[] GetPointsDateTime_FAAPerPart( DateTime[] abscissa, int[] ordinate, string[] tooltipHint )
	{
		List<SeriesPoint> seriesPoints = new List<SeriesPoint>();
		int i = 0;

		SeriesPoint sp = new SeriesPoint( abscissa[i], ordinate[i] );
		if( tooltipHint != null )
			sp.ToolTipHint = tooltipHint[i];
		seriesPoints.Add( sp );

		SeriesPoint sp2;
		// The scan stops before the last index, so a change there is not turned into a step. A
		// change that lands on a MinValue gap is not taken; since i stays put, it is picked up at
		// the next valid sample that still differs.
		for( int j = 1; j < abscissa.Length - 1; j++ )
			if( ordinate[j] != ordinate[i] )
			{
				DateTime time = abscissa[j];
				if( time != DateTime.MinValue )
				{
					sp = new SeriesPoint( time, ordinate[i] );
					sp2 = new SeriesPoint( time, ordinate[j] );
					if( tooltipHint != null )
					{
						sp.ToolTipHint = tooltipHint[i];
						sp2.ToolTipHint = tooltipHint[j];
					}
					seriesPoints.Add( sp );
					seriesPoints.Add( sp2 );
					i = j;
				}
			}

		// Repeats the last emitted argument at the current status and extends it to the final
		// abscissa, closing the last horizontal run; with a single sample, both points sit at
		// abscissa[0].
		sp = new SeriesPoint( seriesPoints[seriesPoints.Count - 1].DateTimeArgument, ordinate[i] );
		SeriesPoint sp3 = new SeriesPoint( abscissa.LastOrDefault(), ordinate[i] );
		if( tooltipHint != null )
		{
			sp.ToolTipHint = tooltipHint[i];
			sp3.ToolTipHint = tooltipHint[i];
		}
		seriesPoints.Add( sp );
		seriesPoints.Add( sp3 );

		return seriesPoints.ToArray();
	}

	/// <summary>
	/// Builds the same step shape as the DateTime version, but on a numeric argument, with each
	/// point's DateTimeValues[0] carrying the matching sample time.
	/// </summary>
	static SeriesPoint[] GetPointsDouble_FAAPerPart( double[] abscissa, int[] ordinate, DateTime[] time, string[] tooltipHint )
	{
		List<SeriesPoint> seriesPoints = new List<SeriesPoint>();
		int i = 0;

		SeriesPoint sp = new SeriesPoint( abscissa[i], ordinate[i] );
		if( tooltipHint != null )
			sp.ToolTipHint = tooltipHint[i];
		sp.DateTimeValues[0] = time[i];
		seriesPoints.Add( sp );

		SeriesPoint sp2;
		for( int j = 1; j < abscissa.Length - 1; j++ )
			if( ordinate[j] != ordinate[i] )
			{
				if( time[j] != DateTime.MinValue )
				{
					double x = abscissa[j];

					// End of line piece
					sp = new SeriesPoint( x, ordinate[i] );
					sp2 = new SeriesPoint( x, ordinate[j] );
					if( tooltipHint != null )
					{
						sp.ToolTipHint = tooltipHint[i];
						sp2.ToolTipHint = tooltipHint[j];
					}

					// The point that ends the old level takes the time of the sample just before
					// the change, looking past one gap slot.
					int endIndex = GetIndexOfLastValidDateTime( time, j );
					sp.DateTimeValues[0] = time[endIndex];
					sp2.DateTimeValues[0] = time[j];

					seriesPoints.Add( sp );
					seriesPoints.Add( sp2 );

					i = j;
				}
			}

		int lastIndex = abscissa.Length - 1;

		sp = new SeriesPoint( seriesPoints[seriesPoints.Count - 1].NumericalArgument, ordinate[i] );
		SeriesPoint sp3 = new SeriesPoint( abscissa[lastIndex], ordinate[i] );
		if( tooltipHint != null )
		{
			sp.ToolTipHint = tooltipHint[i];
			sp3.ToolTipHint = tooltipHint[i];
		}
		sp.DateTimeValues[0] = time[i];
		sp3.DateTimeValues[0] = time[lastIndex];
		seriesPoints.Add( sp );
		seriesPoints.Add( sp3 );

		return seriesPoints.ToArray();
	}

	/// <summary>
	/// Returns index-1, or index-2 when the slot at index-1 holds DateTime.MinValue. Only one gap
	/// slot is looked past, and index-2 is returned without being checked.
	/// </summary>
	static int GetIndexOfLastValidDateTime( DateTime[] time, int index )
	{
		if( time[index - 1] != DateTime.MinValue )
			return index - 1;
		return index - 2;
	}

	/// <summary>
	/// Draws each status as a vertical move at the previous sample's time. Example: times t0,t1,t2
	/// with statuses 1,2,3 give (t0,1),(t0,2),(t1,2),(t1,3),(t2,3), so each level after the first
	/// runs up to its own time.
	/// </summary>
	static SeriesPoint[] GetPointsDateTime_FAASinglePart( DateTime[] abscissa, int[] ordinate, string[] tooltipHint )
	{
		List<SeriesPoint> seriesPoints = new List<SeriesPoint>();

		for( int i = 0; i < abscissa.Length - 1; i++ )
		{
			DateTime beginningDT = abscissa[i];
			if( beginningDT != DateTime.MinValue )
			{
				SeriesPoint start = new SeriesPoint( beginningDT, ordinate[i] );
				if( tooltipHint != null )
					start.ToolTipHint = tooltipHint[i];
				seriesPoints.Add( start );
				// When the next slot is a MinValue gap, the next status is read one slot further
				// on, so the last slot must not be a gap.
				int j = abscissa[i + 1] == DateTime.MinValue ? i + 2 : i + 1;
				SeriesPoint end = new SeriesPoint( beginningDT, ordinate[j] );
				if( tooltipHint != null )
					end.ToolTipHint = tooltipHint[i];
				seriesPoints.Add( end );
			}
		}

		int lastIndex = abscissa.Length - 1;

		// Closes with the final sample alone, at its own time and status.
		var sp = new SeriesPoint( abscissa[lastIndex], ordinate[lastIndex] );
		if( tooltipHint != null )
			sp.ToolTipHint = tooltipHint[lastIndex];
		seriesPoints.Add( sp );

		return seriesPoints.ToArray();
	}

	/// <summary>
	/// Draws the same bars as the DateTime version, but gaps are read from time rather than from
	/// the abscissa, and each point's DateTimeValues[0] takes the time of the status it shows.
	/// </summary>
	static SeriesPoint[] GetPointsDouble_FAASinglePart( double[] abscissa, int[] ordinate, DateTime[] time, string[] tooltipHint )
	{
		SeriesPoint sp2 = default( SeriesPoint );
		List<SeriesPoint> seriesPoints = new List<SeriesPoint>();

		for( int i = 0; i < abscissa.Length - 1; i++ )
		{
			if( time[i] == DateTime.MinValue ) continue;

			double x = abscissa[i];
			var sp = new SeriesPoint( x, ordinate[i] );
			if( tooltipHint != null )
				sp.ToolTipHint = tooltipHint[i];
			sp.DateTimeValues[0] = time[i];
			seriesPoints.Add( sp );

			var index = time[i + 1] == DateTime.MinValue ? i + 2 : i + 1;
			sp2 = new SeriesPoint( x, ordinate[index] );
			if( tooltipHint != null )
				sp2.ToolTipHint = tooltipHint[i];
			sp2.DateTimeValues[0] = time[index];
			seriesPoints.Add( sp2 );
		}

		var lastIndex = abscissa.Length - 1;

		sp2 = new SeriesPoint( abscissa[lastIndex], ordinate[lastIndex] );
		if( tooltipHint != null )
			sp2.ToolTipHint = tooltipHint[lastIndex];
		sp2.DateTimeValues[0] = time[lastIndex];
		seriesPoints.Add( sp2 );

		return seriesPoints.ToArray();
	}

	/// <summary>
	/// Draws a TPT transition for each status change. Example: abscissa 0,1,2,3 with statuses
	/// 5,5,7,7, valid times and no flags give (0,5),(1,5),(1,0),(2,0),(2,7),(2,7),(3,7).
	/// </summary>
	static SeriesPoint[] GetPointsDouble_TPT( double[] abscissa, int[] ordinate, DateTime[] time, ValueUpdateType[] visuStatus, string[] tooltipHint )
	{
		SeriesPoint sp2 = default( SeriesPoint );
		List<SeriesPoint> seriesPoints = new List<SeriesPoint>();
		int i = 0;

		SeriesPoint sp = new SeriesPoint( abscissa[i], ordinate[i] );
		if( tooltipHint != null )
			sp.ToolTipHint = tooltipHint[i];
		sp.DateTimeValues[0] = time[i];
		seriesPoints.Add( sp );

		// prev always trails j by one, and i holds the index of the last level drawn, so unchanged
		// samples and gap samples are skipped without moving i.
		for( int prev = 0, j = 1; j < abscissa.Length; prev++, j++ )
		{
			if( ordinate[j] == ordinate[i] || time[j] == DateTime.MinValue ) continue;

			double endX = abscissa[j];
			double startX = abscissa[prev];
			DateTime startTime = time[prev];
			DateTime endTime = time[j];

			// EndOfInterval on the sample before the change moves the end back to prev; otherwise
			// StartOfInterval on the change moves the start to j. Either way start and end share
			// one argument, so the step is vertical. Otherwise, when prev is a gap slot, the start
			// steps back to prev-1.
			bool endsAtPrevious = visuStatus[j - 1].HasFlag( ValueUpdateType.EndOfInterval );
			if( endsAtPrevious )
			{
				endTime = time[prev];
				endX = abscissa[prev];
			}
			else if( visuStatus[j].HasFlag( ValueUpdateType.StartOfInterval ) )
			{
				startTime = time[j];
				startX = abscissa[j];
			}
			else if( startTime == DateTime.MinValue )
			{
				startTime = time[prev - 1];
				startX = abscissa[prev - 1];
			}

			sp = new SeriesPoint( startX, ordinate[i] );
			sp2 = new SeriesPoint( endX, ordinate[j] );
			if( tooltipHint != null )
			{
				sp.ToolTipHint = tooltipHint[i];
				sp2.ToolTipHint = tooltipHint[endsAtPrevious ? prev : j];
			}
			sp.DateTimeValues[0] = startTime;
			sp2.DateTimeValues[0] = endTime;

			// A zero level on either side collapses its point onto the other side's argument, so
			// the line rises straight from zero at endX or drops straight to zero at startX.
			if( sp.Values[0] == 0d )
			{
				sp.DateTimeValues[0] = endTime;
				sp.NumericalArgument = endX;
			}
			else if( sp2.Values[0] == 0d )
			{
				sp2.DateTimeValues[0] = startTime;
				sp2.NumericalArgument = startX;
			}

			seriesPoints.Add( sp );
			// The arguments still differ only when both levels are nonzero and start and end were
			// not merged; the line then dips to zero across the transition, as in the example
			// above.
			if( sp.NumericalArgument != sp2.NumericalArgument )
			{
				// new double[1] gives a single value of zero.
				var zeroStart = new SeriesPoint( startX, new double[1] );
				zeroStart.DateTimeValues[0] = startTime;
				var zeroEnd = new SeriesPoint( endX, new double[1] );
				zeroEnd.DateTimeValues[0] = endTime;
				seriesPoints.Add( zeroStart );
				seriesPoints.Add( zeroEnd );
			}
			seriesPoints.Add( sp2 );

			i = j;
		}

		var lastIndex = abscissa.Length - 1;
		// Repeats the last emitted argument and time at the current status, then extends that
		// level to the final sample.
		sp = new SeriesPoint( seriesPoints[seriesPoints.Count - 1].NumericalArgument, ordinate[i] );
		sp2 = new SeriesPoint( abscissa[lastIndex], ordinate[i] );
		if( tooltipHint != null )
		{
			sp.ToolTipHint = tooltipHint[i];
			sp2.ToolTipHint = tooltipHint[i];
		}
		sp.DateTimeValues[0] = seriesPoints[seriesPoints.Count - 1].DateTimeValues[0];
		sp2.DateTimeValues[0] = time[lastIndex];
		seriesPoints.Add( sp );
		seriesPoints.Add( sp2 );
		return seriesPoints.ToArray();
	}
	#endregion


	#region UI

	/// <summary>
	/// Set by the first AttachDiagram call and kept after that.
	/// </summary>
	SwiftPlotDiagram diagram;

	public void AttachDiagram( SwiftPlotDiagram dia )
	{
		if( diagram == null )
			diagram = dia;

		// Pane is created and added only when the passed diagram has no panes; otherwise Pane
		// keeps its earlier value, which is null if the first call came with panes already
		// present.
		if( dia.Panes.Count != 0 ) return;

		Pane = new XYDiagramPane( ResourceLookup.xd( 6865 ) );
		dia.Panes.Add( Pane );
	}


	/// <summary>
	/// With no entries, the named axis is hidden rather than removed; otherwise it is created or
	/// shown again, its range is set from the entry count, and it is given to every entry's series.
	/// </summary>
	internal void UpdateSecondaryAxis()
	{
		SwiftPlotDiagramSecondaryAxisY secondaryAxisY = diagram.SecondaryAxesY.GetAxisByName( ResourceLookup.xd( 6856 ) );
		var ok = currentPrmChartInfos.Any();

		if( ok == false )
		{
			if( secondaryAxisY != null )
				secondaryAxisY.Visibility = DefaultBoolean.False;
			return;
		}

		if( secondaryAxisY == null )
		{
			secondaryAxisY = CreateSecondaryAxis( ResourceLookup.xd( 6856 ) );
		}
		else
		{
			secondaryAxisY.Visibility = DefaultBoolean.True;
		}

		ConfigureSwiftPlotAxisRange( secondaryAxisY.WholeRange );
		ConfigureSwiftPlotAxisMax( secondaryAxisY );
	}

	/// <summary>
	/// Configure the axis range by the number of parameters.
	/// </summary>
	void ConfigureSwiftPlotAxisRange( Range axisRange )
	{
		// The count is never zero when this is called from UpdateSecondaryAxis. Example: 5 entries
		// take the default case, -0.2 to 4.15.
		switch( currentPrmChartInfos.Count )
		{
			case 1: axisRange.SetMinMaxValues( -1, 1 ); break;
			case 2: axisRange.SetMinMaxValues( -0.4, 1.35 ); break;
			case 3: axisRange.SetMinMaxValues( -0.4, 2.35 ); break;
			default: axisRange.SetMinMaxValues( -0.2, currentPrmChartInfos.Count - 0.85 ); break;
		}
	}

	/// <summary>
	/// Assign the axis and the pane to the series views.
	/// </summary>
	void ConfigureSwiftPlotAxisMax( SwiftPlotDiagramAxisYBase axis )
	{
		// Series the callback does not find are skipped; the cast to SwiftPlotSeriesView holds for
		// series built by CreateSeriesFromPoints.
		foreach( var pci in currentPrmChartInfos )
		{
			var cpch = GetSeriesByPrmName( pci.ChartInfo.name );
			if( cpch != null ) AssignOneSPCChartInfo();


			void AssignOneSPCChartInfo()
			{
				var view = (SwiftPlotSeriesView) cpch.View;
				view.AxisY = axis;
				view.Pane = Pane;
			}
		}
	}

	internal void UpdatePaneLayout( bool visible )
	{
		var pane = Pane;
		pane.Visible = currentPrmChartInfos.Any();
		if( pane.Visible == false ) return;

		pane.SizeMode = PaneSizeMode.UseSizeInPixels;
		// Example: 3 entries give 21*3+4 = 67 pixels. The X axis is shown in this pane only when
		// visible is false.
		pane.SizeInPixels = 21 * currentPrmChartInfos.Count + PrmAxisHeightOffset;
		diagram.AxisX.SetVisibilityInPane( !visible, Pane );
	}

	internal string GetTooltipText( Series ser, DiagramCoordinates diagramPoint, Graphics graphics, Font ft, float cw, float tw )
	{
		var pci = GetPrmChartInfo( ser.Name );
		if( pci == null )
			return String.Empty;

		var sp = ChartExtensions.FindPointAt( ser.Points, diagramPoint );
		var isSpFound = ChartExtensions.IsWithinScaleRange( sp, ser.Points, diagramPoint.ArgumentScaleType, diagramPoint.DateTimeArgument, diagramPoint.NumericalArgument );
		if( isSpFound == false )
			return String.Empty;

		string header = pci.Caption;
		float captionWidth = pci.MeasureCaptionWidth( graphics, ft );
		// Pads the caption to column width cw in units of tw. Example: cw 120, caption 80 and tw 5
		// give 8 spaces. A rounded count below zero makes the String constructor throw
		// ArgumentOutOfRangeException.
		string spaces = new String( ' ', (int) Math.Round( ( cw - captionWidth ) / tw ) );

		// The point value is truncated to an int status key, and unknown keys fall back to the
		// ResourceLookup.xd(6719) text.
		var stsValue = (int) sp.Values[0];
		var status = pci.StatusesByKey.ContainsKey( stsValue ) ?
			pci.StatusesByKey[stsValue].description : ResourceLookup.xd( 6719 );
		return string.Format( ResourceLookup.xd( 6858 ), header, spaces, status );
	}


	/// <summary>
	/// chSel is set only by ProcessHitTest, so this and the two format methods report nothing until
	/// a band has been hit.
	/// </summary>
	internal bool HasHoverInfo()
	{
		return chSel != null;
	}

	internal string FormatHoverText( string time )
	{
		if( chSel != null )
			return string.Format( ResourceLookup.xd( 6713 ), time, chSel.Caption );
		return string.Empty;
	}

	internal string FormatValueText( ValueType val, string prmName )
	{
		if( chSel != null )
			return string.Format( ResourceLookup.xd( 6704 ), prmName, chSel.GetPrmTimeValue( val ) );
		return string.Empty;
	}

	/// <summary>
	/// Band hit by the last ProcessHitTest, or null.
	/// </summary>
	ChartBand chSel;

	internal void DrawEntries( IAutoGRAPHShell shell, Graphics graphics )
	{
		if( currentPrmChartInfos.Any() == false )
			return;

		// Bounds of the visible X range, passed to every newly built marker layer.
		var min = (ValueType) diagram.AxisX.VisualRange.MinValue;
		var max = (ValueType) diagram.AxisX.VisualRange.MaxValue;
		var secAxY = diagram.SecondaryAxesY.GetAxisByName( ResourceLookup.xd( 6699 ) );

		if( secAxY == null )
			return;

		foreach( var s in currentPrmChartInfos )
		{
			// A layer is cached on its entry only when it has markers, so layers without markers
			// are built again on each call.
			var chi = s.GetSelection();
			if( chi == null )
				chi = new SeriesMarkerLayer( shell, diagram, min, max, s, GetSeriesByPrmName( s.ChartInfo.name ), secAxY, Pane );
			if( chi.HasMarkers() )
			{
				chi.Draw( graphics, ft, forceTruncRight, showMarkers );
				s.SetSelection( chi );
			}
		}
	}

	internal void ProcessHitTest( Graphics graphics, Point mldn, Func<Graphics, int, ScaleType, DateTime, double, int, int, RectangleF, bool, RectangleF> calcLabelRect )
	{
		var self = this;
		ChartBand r = null;
		// Clearing chSel first means that a miss, a point outside the diagram, an empty list or a
		// locked state all leave no hover band.
		self.chSel = r;

		if( diagram.PointToDiagram( mldn ).IsEmpty )
			return;

		if( currentPrmChartInfos.Any() == false )
			return;

		// Every band that is hit is drawn, but chSel keeps the last one in list order.
		foreach( var c in currentPrmChartInfos )
		{
			var chs = c.GetSelection();
			if( chs == null )
				continue;

			if( IsLocked == false )
			{
				var s = chs.HitTest( mldn );
				if( s != null )
				{
					s.DrawDiagram( diagram, graphics, chs.OriginX, chs.MaxX, calcLabelRect );
					self.chSel = s;
				}
			}
		}
	}

	/// <summary>
	/// Shared 7-point regular font used by every marker layer Draw call.
	/// </summary>
	readonly static Font ft = new Font( ResourceLookup.xd( 6693 ), 7, FontStyle.Regular, GraphicsUnit.Point );
	#endregion
}
