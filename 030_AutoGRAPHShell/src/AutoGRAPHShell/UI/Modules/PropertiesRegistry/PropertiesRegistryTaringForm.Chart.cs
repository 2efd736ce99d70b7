/*
 * Draws a tare calibration curve into a bitmap and handles the form's chart, trackbar and mouse
 * events. The static DrawTareChart builds entries through ComputeTareEntry.createList and maps
 * input values to X and output values to Y. It draws a sampled curve for Exponential or a polyline
 * for Linear, then the points, optional marker lines and the axis titles. The mouse handlers share
 * isDragging and dragOrigin. Mouse down clears the drag flag, mouse move sets it after more than 6
 * pixels of travel, and mouse up and click ignore any gesture that became a drag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
    public partial class PropertiesRegistryTaringForm : XtraForm{

        /// <summary>
        /// Returns without touching the bitmap when backgroundBrush is null, and paints only the
        /// background when items is null. The flag argument is passed through to createList
        /// unchanged.
        /// </summary>
        private static void DrawTareChart( Bitmap bitmap, bool flag, ApproximationType approximationType, IList<ChartTareTableItem> items, Font font, Pen linePen, Brush textBrush, Brush backgroundBrush, string axisXTitle, string axisYTitle, double? markerX, double? markerXLabel, double? markerY, Pen markerPen ){
            if( backgroundBrush is null )
                return;
            var graphics = Graphics.FromImage( bitmap );
            graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // Starts one pixel outside the bitmap so the edge pixels are fully covered while
            // anti-aliasing is on.
            graphics.FillRectangle( backgroundBrush, -1, -1, bitmap.Width + 1, bitmap.Height + 1 );

            if( items is null )
                return;

            var entries = ComputeTareEntry.createList( flag, approximationType, items, false );

            // With no entries, all bounds are zero, so both ranges are zero and only the axis
            // titles are drawn.
            var count = !( entries is null ) ? entries.Count : 0;
            double minOutput, minInput, maxOutput, maxInput;
            if( count > 0 ){
                minOutput = entries.Min( o => o.outputVal );
                minInput = entries.Min( o => o.inputVal );
                maxOutput = entries.Max( o => o.outputVal );
                maxInput = entries.Max( o => o.inputVal );
            } else
                minOutput = minInput = maxOutput = maxInput = 0;

            var outputRange = maxOutput - minOutput;
            var inputRange = maxInput - minInput;

            // Both ranges must be positive, or the scales would divide by zero. A single entry, or
            // entries sharing one input or output value, skip the plot entirely.
            if( outputRange > 0 && inputRange > 0 ){
                // Subtracting one maps the maximum onto the last pixel index: a 401-pixel-wide
                // bitmap gives width 400, so maxInput lands at x = 400.
                double width = bitmap.Width - 1;
                double height = bitmap.Height - 1;

                double scaleX = 0,
                       scaleY = height / outputRange;

                bool failed = false;

                switch( approximationType ){
                    case ApproximationType.Exponential:
                        // The curve is sampled about every 4 pixels. For width 400 that gives 100
                        // steps, scaleX 4, and stepInput equal to inputRange / 100.
                        var steps = (int)width / 4;
                        scaleX = width / steps;
                        var stepInput = inputRange / steps;
                        try{
                            // Y is flipped because pixel Y grows downward: minOutput maps to the
                            // bottom row and maxOutput to row 0.
                            var prevX = 0.0;
                            double nextY,
                                   prevY = height - ( ComputeTareEntry.tareFunc( approximationType, minInput, entries ) - minOutput ) * scaleY;

                            for( var step = 1; step <= steps; step++ ){
                                var nextX = step * scaleX;
                                nextY = height - ( ComputeTareEntry.tareFunc( approximationType, minInput + stepInput * step, entries ) - minOutput ) * scaleY;
                                graphics.DrawLine( linePen, (float)prevX, (float)prevY, (float)nextX, (float)nextY );
                                prevX = nextX;
                                prevY = nextY;
                            }
                        } catch{
                            failed = true;
                        }
                        // After the sampled curve, scaleX is reset to pixels per input unit so the
                        // points and markers below use the same mapping as the Linear case.
                        scaleX = width / inputRange;
                        break;
                    case ApproximationType.Linear:
                        scaleX = width / inputRange;
                        var lastX = 0.0;
                        // entries[0] exists here because positive ranges imply at least one entry.
                        // The polyline joins entries in the order createList returns them.
                        var lastY = height - ( entries[0].outputVal - minOutput ) * scaleY;

                        try{
                            if( count > 1 )
                                for( var index = 1; index < count; index++ ){
                                    var x = ( entries[index].inputVal - minInput ) * scaleX;
                                    var y = height - ( entries[index].outputVal - minOutput ) * scaleY;
                                    graphics.DrawLine( linePen, (float)lastX, (float)lastY, (float)x, (float)y );
                                    lastX = x;
                                    lastY = y;
                                }
                        } catch{
                            failed = true;
                        }
                        break;
                }

                // Any exception while drawing the line repaints the whole bitmap, erasing the
                // partial curve. The points and markers are still drawn over it.
                if( failed )
                    graphics.FillRectangle( backgroundBrush, 0, 0, bitmap.Width, bitmap.Height );

                try{
                    for( var index = 0; index < count; index++ ){
                        // Each entry is drawn as a 6x6 dot centred on its mapped position.
                        float pointX = (float)( ( entries[index].inputVal - minInput ) * scaleX ), pointY = (float)( height - ( entries[index].outputVal - minOutput ) * scaleY );
                        graphics.FillEllipse( textBrush, pointX - 3, pointY - 3, 6, 6 );
                    }
                } catch{ }

                if( markerX.HasValue )
                    try{
                        // The marker line position comes from markerX, but its label text comes
                        // from markerXLabel.
                        var lineX = (float)( ( markerX.Value - minInput ) * scaleX );
                        graphics.DrawLine( markerPen, lineX, 0, lineX, (float)height );
                        // After translating to the bottom edge and rotating by -90 degrees, a
                        // rotated point (u, v) lands at device (v, Height - u). The label
                        // therefore starts 16 pixels above the bottom, runs upward, and sits just
                        // left of the line.
                        graphics.TranslateTransform( 0, bitmap.Height );
                        graphics.RotateTransform( -90 );
                        graphics.DrawString( markerXLabel.Value.ToString(), font, textBrush, 16, lineX - font.Height );
                        // Resetting the transform keeps the rotation from affecting the later
                        // drawing.
                        graphics.ResetTransform();
                    } catch{ }

                if( markerY.HasValue )
                    try{
                        var lineY = (float)( height - ( markerY.Value - minOutput ) * scaleY );
                        graphics.DrawLine( markerPen, 0, lineY, (float)width, lineY );
                        // The Y marker label is drawn 16 pixels from the left, one font height
                        // above the line.
                        graphics.DrawString( markerY.Value.ToString(), font, textBrush, 16, lineY - font.Height );
                    } catch{ }
            }

            // The X title is centred horizontally along the bottom edge.
            var xTitleSize = graphics.MeasureString( axisXTitle, font );
            graphics.DrawString( axisXTitle, font, textBrush, ( bitmap.Width - xTitleSize.Width ) / 2, bitmap.Height - xTitleSize.Height );

            var yTitleSize = graphics.MeasureString( axisYTitle, font );
            // With the same rotation about the vertical midpoint, drawing at -width/2 centres the
            // Y title vertically along the left edge.
            graphics.TranslateTransform( 0, bitmap.Height / 2f );
            graphics.RotateTransform( -90 );
            graphics.DrawString( axisYTitle, font, textBrush, -yTitleSize.Width / 2, 0 );
        }

        /// <summary>
        /// Disables the whole layout when there is no calibrator, but still assigns texts and
        /// initial values.
        /// </summary>
        private void ApplyLocalizedTexts(){
            if( calibrator is null )
                layoutControl.Enabled = false;

            bindingList.ErrorMessageCantBeEmpty = str_ErrorMessageCantBeEmpty;
            bindingList.ErrorMessageCantBeNegative = str_ErrorMessageCantBeNegative;
            bindingList.ErrorMessageCantBeZero = str_ErrorMessageCantBeZero;
            bindingList.ErrorMessageSameInputValue = str_ErrorMessageSameInputValue;
            bindingList.ErrorMessageHasErrors = str_ErrorMessageHasErrors;
            inputEdit.Properties.NullValuePrompt = str_SelectInput;
            inputEdit.Properties.DataSource = GetLookUpItems().ToArray();
            dateTimeSelector.DateTimeTo = DateTime.Now.AddDays( 30 );
            // The start is today's midnight minus MaxIntervalLength plus one day. With a 7-day
            // maximum, it falls six days before today's midnight.
            dateTimeSelector.DateTimeFrom = DateTime.Now.Date.Add( -dateTimeSelector.MaxIntervalLength ).AddDays( 1 );
            // The approximation trackbar works in tenths, so 4 is shown as 0.4 by
            // OnRatioTrackBarChanged.
            approximationTrackBar.EditValue = 4;
            durationTrackBar.EditValue = 60;
            SecondSeries.Name = str_SeriesVoltage;
            ThirdSeries.Name = str_SeriesDataVoltageRatio;
            ( (Axis2D)Diagram.AxisY ).Title.Text = str_AxisYAdc;
            ( (Axis2D)Diagram.SecondaryAxesY[0] ).Title.Text = str_AxisYRatio;

            UpdateLayoutVisibility();
        }

        /// <summary>
        /// Redraws the chart before re-evaluating taring.
        /// </summary>
        private void OnFormRefresh( object sender, EventArgs e ){
            RefreshChart2();
            OnTaringToggled();
        }

        /// <summary>
        /// Taring is re-run here only when auto refresh has just been switched on.
        /// </summary>
        private void OnAutoRefreshCheckedChanged( object sender, EventArgs e ){
            if( autoCheck.Checked )
                OnTaringToggled();
        }

        private void OnRecalculateClick( object sender, EventArgs e ) => ApplyTaringCheck();

        private void OnRatioTrackBarChanged( object sender, EventArgs e ){
            // Converts the integer trackbar value to tenths with one decimal: 15 becomes "1.5".
            approximationMaxLabel.Text = ( (int)approximationTrackBar.EditValue / 10.0 ).ToString( "F1" );
            OnTaringToggled();
        }

        /// <summary>
        /// Snaps the proposed value to a multiple of SmallChange. With SmallChange 5, a value of 13
        /// gives 13 / 5 = 2.6, which rounds to 3, giving 15.
        /// </summary>
        private void OnRatioTrackBarChanging( object sender, ChangingEventArgs e ){
            if( !( sender is TrackBarControl trackBar ) )
                return;

            var step = (double)trackBar.Properties.SmallChange;
            var value = Convert.ToInt32( e.NewValue );
            e.NewValue = Math.Round( value / step ) * step;
        }

        private void OnSamplesTrackBarChanged( object sender, EventArgs e ){
            approximationMinLabel.Text = durationTrackBar.EditValue.ToString();
            OnTaringToggled();
        }

        private void OnChartMouseDown( object sender, MouseEventArgs e ){
            // Only the left button starts a gesture that mouse up and click will later inspect.
            if( ( e.Button & MouseButtons.Left ) == 0 )
                return;

            isDragging = false;
            dragOrigin = e.Location;
        }

        private void OnChartMouseMove( object sender, MouseEventArgs e ){
            var location = e.Location;
            // Compares squared distance against 36, which means more than 6 pixels of travel. Once
            // set, the flag stays true until the next left mouse down.
            if( Math.Pow( location.X - dragOrigin.X, 2 ) + Math.Pow( e.Location.Y - dragOrigin.Y, 2 ) > 36 )
                isDragging = true;

            isInsideSelection = chartControl.IsPointIntoSelection( e.Location );
        }

        /// <summary>
        /// The cast assumes the event always carries MouseEventArgs.
        /// </summary>
        private void OnChartMouseUp( object sender, EventArgs e ){
            MouseEventArgs args = (MouseEventArgs)e;
            if( args.Button != MouseButtons.Left || isDragging )
                return;

            // With Alt held, a release inside the chart selection updates the selection range
            // instead of picking a table row.
            if( IsModifierKeyPressed( Keys.Alt ) ){
                if( chartControl.IsPointIntoSelection( args.Location ) )
                    UpdateSelectionRange();
            } else{
                // Finds the table item whose input value is nearest the clicked X value, within
                // LineSelectionValueAccuracy. Items without an input value are skipped, and on
                // ties the earlier index wins because the comparison is strict.
                var coordinates = Diagram.PointToDiagram( args.Location );
                var index = -1;
                var accuracy = chartControl.LineSelectionValueAccuracy;
                var minDistance = double.MaxValue;

                for( var itemIndex = 0; itemIndex < bindingList.Count; ++itemIndex ){
                    var inputVal = bindingList[itemIndex].inputVal;
                    if( !inputVal.HasValue )
                        continue;

                    var distance = Math.Abs( inputVal.Value - coordinates.NumericalValue );
                    if( distance < accuracy && distance < minDistance ){
                        minDistance = distance;
                        index = itemIndex;
                    }
                }

                if( index != -1 ){
                    var rowHandle = gridView.GetRowHandle( index );
                    // Without Ctrl, the clicked row replaces the selection. With Ctrl, its
                    // selection is toggled and the other selected rows are kept.
                    if( ( Control.ModifierKeys & Keys.Control ) == Keys.None ){
                        gridView.ClearSelection();
                        gridView.FocusedRowHandle = rowHandle;
                        gridView.SelectRow( rowHandle );
                        gridView.MakeRowVisible( rowHandle );
                    } else{
                        gridView.FocusedRowHandle = rowHandle;
                        if( gridView.IsRowSelected( rowHandle ) )
                            ReselectGridRows( rowHandle );
                        else
                            gridView.SelectRow( rowHandle );
                        gridView.MakeRowVisible( rowHandle );
                    }

                    // Calls OnSelectionTimerTick immediately after the grid selection changes.
                    OnSelectionTimerTick();
                }
            }
        }

        /// <summary>
        /// Removes one row from a multi-row selection by rebuilding it. The selected rows are
        /// captured before ClearSelection because clearing empties them.
        /// </summary>
        private void ReselectGridRows( int rowHandle ){
            var selectedRows = gridView.GetSelectedRows();
            gridView.ClearSelection();

            for( var index = 0; index < selectedRows.Length; ++index ){
                var row = selectedRows[index];
                if( row != rowHandle )
                    gridView.SelectRow( row );
            }
        }

        private void OnChartClick( object sender, EventArgs e ){
            var args = (MouseEventArgs)e;
            if( args.Button != MouseButtons.Left || isDragging )
                return;

            // A click inside the X selection adds one tare item from the calibrator's average step
            // value over that time span. The selection is then cleared so it does not stay active.
            if( chartControl.IsPointIntoSelection( args.Location ) ){
                // The casts assume the selection bounds are DateTime values.
                var start = (DateTime)chartControl.SelectionStart;
                var end = (DateTime)chartControl.SelectionEnd;
                AddTareItem( calibrator.GetStepValueAvg( start, end ) );
                chartControl.ClearXSelection();
            } else{
                var diagramCoordinates = Diagram.PointToDiagram( args.Location );
                // Outside a selection, an item is added at the clicked time only when the point
                // falls inside a diagram pane.
                if( diagramCoordinates.Pane != null )
                    AddTareAt( diagramCoordinates.DateTimeArgument );
            }
        }

        private void OnChartMouseLeave( object sender, MouseEventArgs e ) => UpdateZoomState();
    }
}
