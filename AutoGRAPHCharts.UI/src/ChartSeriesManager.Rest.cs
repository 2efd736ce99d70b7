using System;
using System.Collections.Generic;
using System.Drawing;
using AGInterfaces;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraCharts;

/// <summary>
/// The members of the series manager its callers use and its file lacks: the status axis, its
/// row labels, and the answers to ChartBuilderBase.
/// </summary>
internal partial class ChartSeriesManager
{
	internal override bool HasSeries()
	{
		return HasAnyData();
	}

	/// <summary>
	/// Status band icons are drawn when the right edge is not forced to truncate them.
	/// </summary>
	internal override void SetShowLabels( bool on )
	{
		SetForceTruncRight( on );
	}

	/// <summary>
	/// Text of the status axis at a row: the caption of the parameter drawn in that row, or empty
	/// between rows.
	/// </summary>
	internal string GetAxisLabelText( int index )
	{
		var pci = currentPrmChartInfos.FirstOrDefault( x => x.Index == index );
		return pci != null ? pci.Caption : string.Empty;
	}

	/// <summary>
	/// Widest parameter caption, 0 with no parameters.
	/// </summary>
	internal float MeasureMaxWidth( Graphics graphics, Font font )
	{
		if( currentPrmChartInfos.Any() == false )
			return 0f;
		return currentPrmChartInfos.Max( x => x.MeasureCaptionWidth( graphics, font ) );
	}

	/// <summary>
	/// Time-axis form of the status step line (see GetPointsDouble_TPT): a change adds the old
	/// status at its start and the new one at its end, moved to the interval bounds the update
	/// flags give; a zero status collapses onto the other end, and a gap between two non-zero
	/// statuses is drawn as a zero run. Samples at DateTime.MinValue add no step.
	/// </summary>
	static SeriesPoint[] GetPointsDateTime_TPT( DateTime[] abscissa, int[] ordinate, ValueUpdateType[] visuStatus, string[] tooltipHint )
	{
		List<SeriesPoint> seriesPoints = new List<SeriesPoint>();
		int i = 0;

		SeriesPoint sp = new SeriesPoint( abscissa[i], ordinate[i] );
		if( tooltipHint != null )
			sp.ToolTipHint = tooltipHint[i];
		seriesPoints.Add( sp );

		for( int prev = 0, j = 1; j < abscissa.Length; prev++, j++ )
		{
			if( ordinate[j] == ordinate[i] || abscissa[j] == DateTime.MinValue ) continue;

			DateTime startTime = abscissa[prev];
			DateTime endTime = abscissa[j];

			bool endsAtPrevious = visuStatus[j - 1].HasFlag( ValueUpdateType.EndOfInterval );
			if( endsAtPrevious )
				endTime = abscissa[prev];
			else if( visuStatus[j].HasFlag( ValueUpdateType.StartOfInterval ) )
				startTime = abscissa[j];
			else if( startTime == DateTime.MinValue )
				startTime = abscissa[prev - 1];

			double startValue = ordinate[i];
			double endValue = ordinate[j];
			DateTime startAt = startValue == 0d ? endTime : startTime;
			DateTime endAt = startValue != 0d && endValue == 0d ? startTime : endTime;

			sp = new SeriesPoint( startAt, startValue );
			SeriesPoint sp2 = new SeriesPoint( endAt, endValue );
			if( tooltipHint != null )
			{
				sp.ToolTipHint = tooltipHint[i];
				sp2.ToolTipHint = tooltipHint[endsAtPrevious ? prev : j];
			}

			seriesPoints.Add( sp );
			if( startAt != endAt )
			{
				seriesPoints.Add( new SeriesPoint( startTime, new double[1] ) );
				seriesPoints.Add( new SeriesPoint( endTime, new double[1] ) );
			}
			seriesPoints.Add( sp2 );

			i = j;
		}

		var lastIndex = abscissa.Length - 1;
		sp = new SeriesPoint( seriesPoints[seriesPoints.Count - 1].DateTimeArgument, ordinate[i] );
		SeriesPoint sp3 = new SeriesPoint( abscissa[lastIndex], ordinate[i] );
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
	/// The status axis: shown only in the status pane, near the plot, without grid lines; its
	/// range is set by the caller.
	/// </summary>
	SwiftPlotDiagramSecondaryAxisY CreateSecondaryAxis( string name )
	{
		var axis = new SwiftPlotDiagramSecondaryAxisY( name );
		axis.Alignment = AxisAlignment.Near;
		axis.GridLines.Visible = false;
		axis.WholeRange.AutoSideMargins = false;
		axis.VisualRange.AutoSideMargins = false;
		axis.Visibility = DefaultBoolean.True;
		diagram.SecondaryAxesY.Add( axis );
		foreach( XYDiagramPaneBase pane in diagram.GetAllPanes() )
			axis.SetVisibilityInPane( pane == Pane, pane );
		return axis;
	}
}
