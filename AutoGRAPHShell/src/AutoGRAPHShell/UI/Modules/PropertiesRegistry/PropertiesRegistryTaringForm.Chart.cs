/*
 * Draws a tare dependency curve into a bitmap and handles the chart and control events of the
 * taring form. RenderChartImage maps the range of tare inputs and outputs onto pixels, then draws
 * the curve, the point dots, optional guide lines and the axis labels. The mouse handlers share
 * dragStartPoint and isDragging: a press records the point, moving more than 6 pixels marks a
 * drag, and a release that was not a drag either applies an Alt selection or selects the nearest
 * table row. A selection change either tares at the clicked time or adds a tare item averaged over
 * the selected interval.
 */
namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry
{
	using AGInterfaces;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.DXErrorProvider;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraLayout.Utils;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraEditors.Controls;
	using DevExpress.XtraCharts;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Views.Base;
	using AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls;

	public partial class PropertiesRegistryTaringForm : XtraForm
	{
		/// <summary>
		/// Maps each entry to pixels as x = (input - minInput) * width / rangeInput and y = height
		/// - (output - minOutput) * height / rangeOutput. For example, on a 101x51 bitmap with
		/// inputs 0..200 and outputs 10..60, the entry (100, 35) lands at x 50, y 25.
		/// </summary>
		private static void RenderChartImage(Bitmap bitmap, bool reverse, ApproximationType approximationType, IList<ChartTareTableItem> tareItemsList, Font font, Pen dependencyPen, Brush axesTextBrush, Brush backgroundBrush, string labelX, string labelY, double? yAdc, double? yAdcLabel, double? yRatio, Pen autoAdcPen)
		{
			if (bitmap == null)
			{
				return;
			}
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				graphics.SmoothingMode = SmoothingMode.AntiAlias;
				// The fill starts one pixel outside the bitmap so the whole image is covered,
				// including the edges.
				graphics.FillRectangle(backgroundBrush, -1, -1, bitmap.Width + 1, bitmap.Height + 1);
				if (tareItemsList is null)
				{
					return;
				}

				var tares = ComputeTareEntry.createList(reverse, approximationType, tareItemsList, false);
				// A null list from createList is treated like an empty one.
				var tareCount = tares is null ? 0 : tares.Count;
				double minOutput;
				double maxOutput;
				double minInput;
				double maxInput;

				if (tareCount > 0)
				{
					minOutput = tares.Min(e => e.outputVal);
					minInput = tares.Min(e => e.inputVal);
					maxOutput = tares.Max(e => e.outputVal);
					maxInput = tares.Max(e => e.inputVal);
				}
				else
				{
					maxInput = maxOutput = minInput = minOutput = 0;
				}

				var rangeOutput = maxOutput - minOutput;
				var rangeInput = maxInput - minInput;
				// The curve is plotted only when both ranges are positive, which avoids dividing
				// by zero. With a single entry, or with all values equal, only the axis labels are
				// drawn.
				if (rangeOutput > 0 && rangeInput > 0)
				{
					// One pixel is subtracted so that the maximum value lands on the last pixel
					// column or row, not past it.
					double width = bitmap.Width - 1;
					double height = bitmap.Height - 1;
					double widthInput = 0;
					double heightInput = height / rangeOutput;
					bool isError = false;
					switch (approximationType)
					{
						case ApproximationType.Linear:
							widthInput = width / rangeInput;
							double lastInputX = 0;
							// The y axis is flipped so that larger outputs are drawn higher. The
							// first segment starts at the left edge.
							double lastInputY = height - (tares[0].outputVal - minOutput) * heightInput;
							try
							{
								for (int tareIndex = 1; tareIndex < tareCount; tareIndex++)
								{
									double inputX = (tares[tareIndex].inputVal - minInput) * widthInput;
									double inputY = height - (tares[tareIndex].outputVal - minOutput) * heightInput;
									graphics.DrawLine(dependencyPen, (float)lastInputX, (float)lastInputY, (float)inputX, (float)inputY);
									lastInputX = inputX;
									lastInputY = inputY;
								}
							}
							catch
							{
								isError = true;
							}

							break;

						case ApproximationType.Spline:
							// The spline is sampled every 4 pixels. A width of 100 gives 25
							// segments, each covering rangeInput / 25 in input units.
							int splineSegmentsCount = (int)width / 4;
							widthInput = width / splineSegmentsCount;
							double splineInputStep = rangeInput / splineSegmentsCount;
							try
							{
								double lastX = 0;
								double lastY = height - (ComputeTareEntry.tareFunc(approximationType, minInput, tares) - minOutput) * heightInput;
								for (int splinePointIndex = 1; splinePointIndex <= splineSegmentsCount; splinePointIndex++)
								{
									double x = splinePointIndex * widthInput;
									double y = height - (ComputeTareEntry.tareFunc(approximationType, minInput + splineInputStep * splinePointIndex, tares) - minOutput) * heightInput;
									graphics.DrawLine(dependencyPen, (float)lastX, (float)lastY, (float)x, (float)y);
									lastX = x;
									lastY = y;
								}
							}
							catch
							{
								isError = true;
							}

							// widthInput is reset to pixels per input unit, so the dots and the
							// vertical guide below use the same scale as in the linear case.
							widthInput = width / rangeInput;
							break;
					}

					// If drawing the curve threw, the partial curve is wiped. The dots, guides and
					// labels are still drawn on a blank background.
					if (isError)
					{
						graphics.FillRectangle(backgroundBrush, 0, 0, bitmap.Width, bitmap.Height);
					}

					try
					{
						for (int i = 0; i < tareCount; i++)
						{
							float pointInput = (float)((tares[i].inputVal - minInput) * widthInput);
							float pointOutput = (float)(height - (tares[i].outputVal - minOutput) * heightInput);
							graphics.FillEllipse(axesTextBrush, pointInput - 3, pointOutput - 3, 6, 6);
						}
					}
					catch
					{
					}

					if (yAdc != null)
					{
						try
						{
							// yAdc is an input value, so it becomes a vertical line at its x
							// position.
							float pointOutputAdc = (float)((yAdc.Value - minInput) * widthInput);
							graphics.DrawLine(autoAdcPen, pointOutputAdc, 0, pointOutputAdc, (float)height);
							// The origin is moved to the bottom-left and rotated so the label runs
							// upward, 16 pixels above the bottom and just left of the line.
							// ResetTransform restores the axes for later drawing.
							graphics.TranslateTransform(0, bitmap.Height);
							graphics.RotateTransform(-90);
							graphics.DrawString(yAdcLabel.Value.ToString(), font, axesTextBrush, 16, pointOutputAdc - font.Height);
							graphics.ResetTransform();
						}
						catch
						{
						}
					}

					if (yRatio != null)
					{
						try
						{
							// yRatio is an output value, so it becomes a horizontal line at its y
							// position.
							float pointOutputRatio = (float)(height - (yRatio.Value - minOutput) * heightInput);
							graphics.DrawLine(autoAdcPen, 0, pointOutputRatio, (float)width, pointOutputRatio);
							graphics.DrawString(yRatio.Value.ToString(), font, axesTextBrush, 16, pointOutputRatio - font.Height);
						}
						catch
						{
						}
					}
				}

				// The axis labels are drawn in every case once a Graphics exists. The X label is
				// centred at the bottom.
				SizeF stringLabelInputSize = graphics.MeasureString(labelX, font);
				graphics.DrawString(labelX, font, axesTextBrush, (bitmap.Width - stringLabelInputSize.Width) / 2, bitmap.Height - stringLabelInputSize.Height);
				SizeF stringLabelOutputSize = graphics.MeasureString(labelY, font);
				// The Y label is rotated to read bottom to top and is centred on the left edge by
				// shifting it back by half its width.
				graphics.TranslateTransform(0, bitmap.Height / 2f);
				graphics.RotateTransform(-90);
				graphics.DrawString(labelY, font, axesTextBrush, -stringLabelOutputSize.Width / 2, 0);
			}
		}

		private void InitializeControls()
		{
			if (calibrator == null)
			{
				// Without a calibrator the whole layout is disabled, but the controls are still
				// initialised.
				layoutControl.Enabled = false;
			}
			chartBindingList.ErrorMessageCantBeEmpty = str_ErrorMessageCantBeEmpty;
			chartBindingList.ErrorMessageCantBeNegative = str_ErrorMessageCantBeNegative;
			chartBindingList.ErrorMessageCantBeZero = str_ErrorMessageCantBeZero;
			chartBindingList.ErrorMessageSameInputValue = str_ErrorMessageSameInputValue;
			chartBindingList.ErrorMessageHasErrors = str_ErrorMessageHasErrors;
			deviceInputLookUpEdit.Properties.NullValuePrompt = str_SelectInput;
			deviceInputLookUpEdit.Properties.DataSource = GetLookUpItems().ToArray();
			intervalSelector.DateTimeTo = DateTime.Now.AddDays(30);
			// The interval ends 30 days from now. It starts MaxIntervalLength before today's
			// midnight plus one day, so with a 7-day maximum it starts six days before today.
			intervalSelector.DateTimeFrom = DateTime.Now.Date.Add(-intervalSelector.MaxIntervalLength).AddDays(1);
			divisionTrackBar.EditValue = 4;
			durationTrackBar.EditValue = 60;
			HzSeries.Name = str_SeriesVoltage;
			VoltageSeries.Name = str_SeriesDataVoltageRatio;
			((Axis2D)ChartDiagram.AxisY).Title.Text = str_AxisYAdc;
			((Axis2D)ChartDiagram.SecondaryAxesY[0]).Title.Text = str_AxisYRatio;
			UpdateLabelVisibility();
		}

		private static IEnumerable<LookUpEditItem> GetLookUpItems()
		{
			return new DeviceInputItemEnumerator(-2);
		}

		private void OnStateChanged(object sender, EventArgs e)
		{
			// The chart data is refreshed before auto taring is recomputed, so that the
			// recomputation sees current data.
			RefreshChartData();
			OnAutoTaringChanged();
		}

		private void OnEnableCheckChanged(object sender, EventArgs e)
		{
			if (autoTaringCheck.Checked)
			{
				OnAutoTaringChanged();
			}
		}

		private void OnRefreshClick(object sender, EventArgs e)
		{
			TryStartTaring();
		}

		private void OnDivisionTrackBarChanged(object sender, EventArgs e)
		{
			// The value is shown divided by 10 and rounded to a whole number: 25 shows as "3" and
			// 4 shows as "0".
			divisionLabel.Text = ((int)divisionTrackBar.EditValue / 10.0).ToString("0");
			OnAutoTaringChanged();
		}

		private void OnTrackBarChanging(object sender, ChangingEventArgs e)
		{
			TrackBarControl tbc = sender as TrackBarControl;
			if (tbc == null)
			{
				return;
			}

			// Snaps the value to the nearest multiple of SmallChange. With SmallChange 5, 12
			// becomes 10 and 13 becomes 15.
			int newValue = Convert.ToInt32(e.NewValue);
			double smallChange = tbc.Properties.SmallChange;
			e.NewValue = Math.Round(newValue / smallChange) * smallChange;
		}

		private void OnValueTrackBarChanged(object sender, EventArgs e)
		{
			thresholdLabel.Text = durationTrackBar.EditValue.ToString();
			OnAutoTaringChanged();
		}

		private void OnChartMouseDown(object sender, MouseEventArgs e)
		{
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
			{
				isDragging = false;
				dragStartPoint = e.Location;
			}
		}

		private void OnChartMouseMove(object sender, MouseEventArgs e)
		{
			// A squared distance above 36 means the cursor moved more than 6 pixels from the press
			// point.
			if (Math.Pow(e.Location.X - dragStartPoint.X, 2) + Math.Pow(e.Location.Y - dragStartPoint.Y, 2) > 36)
			{
				isDragging = true;
			}
			hasSelection = chartControl.IsPointIntoSelection(e.Location);
		}

		private void OnChartMouseUp(object sender, EventArgs e)
		{
			// The handler must receive MouseEventArgs, otherwise the cast throws.
			MouseEventArgs mouse = (MouseEventArgs)e;
			if (mouse.Button != MouseButtons.Left || isDragging)
			{
				return;
			}
			if (IsModifierKeyDown(Keys.Alt))
			{
				if (chartControl.IsPointIntoSelection(mouse.Location))
				{
					ApplySelectionToInterval();
				}
				return;
			}

			DiagramCoordinates diagramCoord = ChartDiagram.PointToDiagram(mouse.Location);
			ChartTareTableItem tableItem;
			// Only rows whose input lies within LineSelectionValueAccuracy of the cursor on the
			// horizontal axis qualify. The nearest one wins, and on a tie the strict comparison
			// keeps the earlier index.
			double minVectorLengthToCursor = chartControl.LineSelectionValueAccuracy;
			int closestTableItemIndex = -1;
			double? currentInputValue;
			double vectorLengthToCursor;
			double minHorizontalPointDistance = double.MaxValue;
			for (int i = 0; i < chartBindingList.Count; i++)
			{
				tableItem = chartBindingList[i];
				currentInputValue = tableItem.inputVal;
				if (currentInputValue != null)
				{
					vectorLengthToCursor = Math.Abs(currentInputValue.Value - diagramCoord.NumericalValue);
					if (vectorLengthToCursor < minHorizontalPointDistance && vectorLengthToCursor < minVectorLengthToCursor)
					{
						minHorizontalPointDistance = vectorLengthToCursor;
						closestTableItemIndex = i;
					}
				}
			}
			if (closestTableItemIndex == -1)
			{
				return;
			}

			int selectedRowHandle = gridView.GetRowHandle(closestTableItemIndex);
			// With Ctrl held, clicking toggles the row: a row that is already selected is removed,
			// otherwise it is added. Without Ctrl, the selection is replaced by this row.
			if ((ModifierKeys & Keys.Control) == Keys.Control)
			{
				gridView.FocusedRowHandle = selectedRowHandle;
				bool currentChangedRowIsSelected = gridView.IsRowSelected(selectedRowHandle);
				if (currentChangedRowIsSelected)
				{
					SelectGridRow(selectedRowHandle);
				}
				else
				{
					gridView.SelectRow(selectedRowHandle);
				}
			}
			else
			{
				gridView.ClearSelection();
				gridView.FocusedRowHandle = selectedRowHandle;
				gridView.SelectRow(selectedRowHandle);
			}
			gridView.MakeRowVisible(selectedRowHandle);
			OnRefreshTimerTick();
		}

		/// <summary>
		/// Removes rowHandle from the selection by clearing the selection and reselecting every
		/// other row that was selected.
		/// </summary>
		private void SelectGridRow(int rowHandle)
		{
			int[] selected = gridView.GetSelectedRows();
			gridView.ClearSelection();
			for (int j = 0; j < selected.Length; j++)
			{
				int index = selected[j];
				if (index == rowHandle)
				{
					continue;
				}
				gridView.SelectRow(index);
			}
		}

		private void OnChartSelectionChanged(object sender, EventArgs e)
		{
			DateTime intervalStart, intervalEnd;
			// Like OnChartMouseUp, this handler relies on e being MouseEventArgs and ignores drags
			// and buttons other than the left one.
			MouseEventArgs mouse = (MouseEventArgs)e;
			if (mouse.Button != MouseButtons.Left || isDragging)
			{
				return;
			}
			if (!chartControl.IsPointIntoSelection(mouse.Location))
			{
				// A click outside the selection tares at the clicked time, but only when the point
				// falls inside a pane.
				DiagramCoordinates diagCoords = ChartDiagram.PointToDiagram(mouse.Location);
				if (diagCoords.Pane != null)
				{
					TareAtTime(diagCoords.DateTimeArgument);
				}
				return;
			}
			intervalStart = (DateTime)chartControl.SelectionStart;
			intervalEnd = (DateTime)chartControl.SelectionEnd;
			// A click inside the selection adds a tare item averaged over the selected time span,
			// then clears the selection.
			AddTareItem(calibrator.GetStepValueAvg(intervalStart, intervalEnd));
			chartControl.ClearXSelection();
		}

		private void OnChartMouseLeave(object sender, MouseEventArgs e)
		{
			ResetChartHover();
		}
	}
}
