#region Using Directives

using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces.UI;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

#endregion

namespace AutoGRAPHTacho.UI {
	public partial class MainPanel : ModuleControl {
		#region Methods

		private void bandedGridView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
			if( e.Column != hf ) return;

			DFileItemDay cur = fz.GetRow(e.RowHandle) as DFileItemDay;
			if( cur == null ) return;

			Rectangle drawRect = e.Bounds;

			// Create temporary dictionairy;
			double unitSize = drawRect.Width / 86400d;
			var stateRelationsDict = new System.Collections.Generic.Dictionary<Tachograph.TA_ActivityType,TimeSpan>();

			if( cur.StateAvail.HasValue )
				stateRelationsDict.Add(Tachograph.TA_ActivityType.Avail, cur.StateAvail.Value);

			if( cur.StateRest.HasValue )
				stateRelationsDict.Add(Tachograph.TA_ActivityType.Rest, cur.StateRest.Value);

			if( cur.StateDriving.HasValue )
				stateRelationsDict.Add(Tachograph.TA_ActivityType.Driving, cur.StateDriving.Value);

			if( cur.StateWork.HasValue )
				stateRelationsDict.Add(Tachograph.TA_ActivityType.Work, cur.StateWork.Value);

			int pos = 0;
			foreach( Tachograph.TA_ActivityType item in fe ) {
				// Skip if no relations found
				if( !stateRelationsDict.ContainsKey(item) ) {
					continue;
				}
				
				int unitWidth = (int) (unitSize * stateRelationsDict[item].TotalSeconds);
				if( unitWidth < 0 )
					continue;

				Rectangle currentRect = new Rectangle( drawRect.Left+pos, drawRect.Top, unitWidth, drawRect.Height );
				
				// Draw colored rectangle
				using( var brushGradient = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(pos, drawRect.Top), new Point(pos, drawRect.Bottom), fd[(int)item].Color, fd[(int)item].Color2) )
				e.Graphics.FillRectangle(brushGradient, currentRect);

				pos += unitWidth;
			}

			e.Handled = true;
		}

		void DrawGanttInfo(Tacho.CalculatedDriverActivityItem[] activities) {
			// First clear all
			hh.Series.Clear();

			if( activities == null ) return;

			var dataContext = ( from item in activities
								group item by item.ActivityType into g
								select new
								{
									Day = g.Key.ToString(),
									FirstSpend = g.Sum(p => (p.DailySpent ? 0 : p.Duration.TotalHours)),
									SecondSpend = g.Sum(p => (p.DailySpent ? p.Duration.TotalHours : 0))
								}).ToArray();

			hh.DataSource = dataContext;

			var series = new DevExpress.XtraCharts.Series("binded", DevExpress.XtraCharts.ViewType.Pie);
			series.ArgumentDataMember = "Day";
			series.ValueDataMembers.AddRange(new string[] { "FirstSpend" });
			series.LegendPointOptions.PointView = DevExpress.XtraCharts.PointView.Values;
			series.ValueScaleType = DevExpress.XtraCharts.ScaleType.Numerical;

			series.ColorDataMember = "State_Mode";
			series.PointOptions.ValueNumericOptions.Precision = 0;
			series.PointOptions.ValueNumericOptions.Format = DevExpress.XtraCharts.NumericFormat.Percent;

			hh.Series.Add(series);

			var pieView = series.View as DevExpress.XtraCharts.PieSeriesView;
			if( pieView != null )
				pieView.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Gradient;
		}

		void PrepareTimeAxisY(DevExpress.XtraCharts.GanttDiagram gantt, DateTime startDate, DateTime finishDate, bool isReversed) {
			if( !isReversed ) {
				gantt.AxisY.MinorCount = 5;
			}
			gantt.AxisY.GridLines.MinorVisible = !isReversed;
			gantt.AxisY.GridLines.Visible = true;
			gantt.AxisY.DateTimeScaleOptions.AutoGrid = false;
			gantt.AxisY.DateTimeScaleOptions.GridAlignment = (isReversed ? DevExpress.XtraCharts.DateTimeGridAlignment.Day : DevExpress.XtraCharts.DateTimeGridAlignment.Hour );
			gantt.AxisX.NumericScaleOptions.GridAlignment = DevExpress.XtraCharts.NumericGridAlignment.Custom;
			gantt.AxisX.NumericScaleOptions.CustomGridAlignment = 1;
			gantt.AxisX.GridLines.Visible = true;
			gantt.AxisX.GridLines.MinorVisible = false;
			gantt.AxisX.NumericScaleOptions.AutoGrid = false;
			// Set diagram parameters so that the view and margins look good
			gantt.AxisY.WholeRange.SideMarginsValue = 0;
			try {
				gantt.AxisY.WholeRange.SetMinMaxValues(startDate, finishDate);
				gantt.AxisY.VisualRange.SetMinMaxValues(startDate, finishDate);
			} catch {
			}
			// Disable any changes of range
			gantt.AxisY.WholeRange.AutoSideMargins = gantt.AxisY.VisualRange.AutoSideMargins = false;
			gantt.AxisX.WholeRange.AutoSideMargins = gantt.AxisX.VisualRange.AutoSideMargins = false;

			// Enable the built-in Y-Axis scrolling feature
			gantt.EnableAxisYScrolling = true;
			// Enable the built-in Y-Axis zooming feature
			gantt.EnableAxisYZooming = true;
			gantt.Margins.All = 0;
		}

		void axisY_CustomDrawAxisLabel(object sender, DevExpress.XtraCharts.CustomDrawAxisLabelEventArgs e) {
			if( !(e.Item.Axis is DevExpress.XtraCharts.AxisY) || !(e.Item.AxisValue is DateTime) ) return;
			DateTime labelValue = (DateTime)e.Item.AxisValue;
			DevExpress.XtraCharts.AxisLabelItemBase item = e.Item;
			if( labelValue.Hour != 0 || labelValue.Minute != 0 )
				item.Text = labelValue.ToString("HH:mm");
			else
				item.Text = labelValue.ToString("yyyy-MM-dd");
		}

		private void ganttChart_HotTrack(object sender, DevExpress.XtraCharts.HotTrackEventArgs e) {
			e.Cancel = true;
			if( !e.HitInfo.InSeries || e.HitInfo.SeriesPoint == null ) {
				hb.HideHint();
				return;
			}
			try {
				Tacho.CalculatedDriverActivityItem item = (Tacho.CalculatedDriverActivityItem)e.HitInfo.SeriesPoint.Tag;
				if( item != null ) {
					System.Text.StringBuilder sb = new System.Text.StringBuilder();

					sb.AppendFormat("{0}: {1}\n", str_StartDate, item.DT.ToString("[yyyy-MM-dd] HH:mm:ss"));
					sb.AppendFormat("{0}: {1}\n", str_EndDate, item.DT.Add(item.Duration).ToString("[yyyy-MM-dd] HH:mm:ss"));
					sb.AppendFormat("{0}: {1}\n", str_Duration, prettifyMinutesToTime(item.Duration.TotalSeconds, true));

					hb.ShowHint(sb.ToString(), e.HitInfo.SeriesPoint.Argument + ": " + item.DT.ToString("yyyy-MM-dd"), hc.PointToScreen(e.HitInfo.HitPoint));
				} else
					hb.HideHint();
			} catch {
			}
		}

		string prettifyMinutesToTime(object p, bool showZeroDays) {
			TimeSpan ts = TimeSpan.FromSeconds((Double)p);

			string str = (showZeroDays)
				? string.Format("_{0}_", str_Days)
				: "d";

			if( ts.TotalDays >= 1 || ts.TotalDays <= -1 )
				return ts.Days + str + ts.ToString("hh':'mm");
			return (ts < TimeSpan.Zero ? "-" : "") + ts.ToString("c");
		}

		#endregion Methods

		private void fileList_SelectionChanged(object sender, EventArgs e) {
			DFileInfoSelected(hd.EditValue as DFileInfo, fx.Down);
		}
	}
}
