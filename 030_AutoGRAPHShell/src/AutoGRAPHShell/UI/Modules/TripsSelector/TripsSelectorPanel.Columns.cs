/*
 * Builds the banded grid's columns and bands for trip parameters, and paints the grid with
 * status-tinted rows, per-column parameter colors, custom cell drawers, row separators and custom
 * footers. BuildColumn runs once per parameter and carries state between calls through its ref
 * arguments: the current band, that band's parameter name and add-value type, the footer row index
 * and the largest status image size. This state lets consecutive parameters share one band in two
 * stacked rows. LoadAppearanceSettings derives colors and pens from the core settings and the
 * active skin, and ApplyLookAndFeel reruns it and then refreshes column colors and highlights.
 */
namespace AutoGRAPHShell.UI.Modules.TripsSelector {
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;

	using DevExpress.Data;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.BandedGrid;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Views.Grid.ViewInfo;
	using DevExpress.XtraGrid.Views.Layout;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.Utils;
	using DevExpress.Utils.Drawing;
	using DevExpress.Utils.Extensions;
	using DevExpress.XtraCharts.Native;

	using TKCommon.UI;
	using DataLoader;

	using AGInterfaces;
	using AGInterfaces.Extenders;
	using AGInterfaces.UI;
	using System.Configuration;
	using AutoGRAPHShell.Modules.TripsSelector;
	using Microsoft.WindowsAPICodePack.Shell;
	using DevExpress.LookAndFeel;
	using DevExpress.Skins;



	public partial class TripsSelectorPanel : ModuleControl {

		/// <summary>
		/// Parameters whose row is None get no column. Otherwise an unbound Object column is
		/// created and either added to the current band or placed in a new band.
		/// </summary>
		void BuildColumn(DevPrmInfo devPrmInfo, GridBandCollection bands, BandedGridColumnCollection columns, ref int footerRowIndex, ref AddValueType modelBandAddValueType, ref string modelBandPrmName, ref GridBand modelBand, ref Size maxStatusImageSize) {
			DevSwitchPrmStatusInfo[] arr_sw = null;
			if (devPrmInfo.row == ValueRow.None) {
				return;
			}
			// The field name joins the parameter name, rowLabel and the add-value type, so one
			// parameter shown with several add-value types gets a distinct field for each.
			BandedGridColumn column = columns.AddField(devPrmInfo.name + rowLabel + devPrmInfo.addValueType.ToString());

			column.UnboundType = UnboundColumnType.Object;
			// A non-blank alias is shown in square brackets instead of the name. The suffix comes
			// from arr_columnNameAdd, indexed by the add-value type's integer value.
			column.Caption = string.IsNullOrWhiteSpace(devPrmInfo.alias) ? devPrmInfo.name + arr_columnNameAdd[(int)devPrmInfo.addValueType] : "[" + devPrmInfo.alias + "]" + arr_columnNameAdd[(int)devPrmInfo.addValueType];
			column.OptionsColumn.ShowCaption = true;
			switch (devPrmInfo.hAlignment) {
			case HAlignment.Default:
				// By default, bitmaps are centered. Strings, texts and formats that both start
				// with '[' and end with ']' align left, and every other type aligns right.
				column.AppearanceCell.TextOptions.HAlignment = devPrmInfo.returnType == ReturnType.BITMAP ? HorzAlignment.Center
					: (devPrmInfo.returnType == ReturnType.STRING || devPrmInfo.returnType == ReturnType.TEXT || (!string.IsNullOrEmpty(devPrmInfo.format) && devPrmInfo.format.First() == '[' && devPrmInfo.format.Last() == ']')) ? HorzAlignment.Near : HorzAlignment.Far;
				break;
			case HAlignment.Left:
				column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
				break;
			case HAlignment.Center:
				column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
				break;
			case HAlignment.Right:
				column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
				break;
			}
			// A non-default add-value type or a requested total switches the column to a custom
			// footer summary instead of a built-in aggregate.
			if (devPrmInfo.addValueType != AddValueType.Default || devPrmInfo.totalValueType != TotalValueType.Non) {
				column.SummaryItem.SummaryType = SummaryItemType.Custom;
			}
			column.Width = devPrmInfo.columnWidth;

			// Close is only honored here when the previous column came from a different parameter.
			// Compare and default types below override this with the parameter's own row.
			ValueRow row = ValueRow.First;
			if (devPrmInfo.row == ValueRow.Close && modelBandPrmName != devPrmInfo.name) {
				row = devPrmInfo.row;
			}

			// Plus, Count and Compare form a chain for one parameter name. For example, Plus for
			// "Fuel" followed by Count for "Fuel" keeps Count, while Count for any other name
			// resets to Default.
			switch (devPrmInfo.addValueType) {
			case AddValueType.Plus:
				modelBandAddValueType = devPrmInfo.addValueType;
				break;
			case AddValueType.Count:
				modelBandAddValueType = modelBandAddValueType == AddValueType.Plus && modelBandPrmName == devPrmInfo.name ? devPrmInfo.addValueType : AddValueType.Default;
				break;
			case AddValueType.Compare:
				modelBandAddValueType = modelBandAddValueType == AddValueType.Count && modelBandPrmName == devPrmInfo.name ? devPrmInfo.addValueType : AddValueType.Default;
				row = devPrmInfo.row;
				break;
			default:
				modelBandAddValueType = AddValueType.Default;
				row = devPrmInfo.row;
				break;
			}
			bool exit = false;
			// A chained Count column goes into the second row of the Plus band, retitles that band
			// and skips creating a new one. A Compare column spans both rows.
			switch (modelBandAddValueType) {
			case AddValueType.Count:
				modelBand.Caption = devPrmInfo.caption;
				column.RowIndex = 1;
				footerRowIndex = 2;
				exit = true;
				break;
			case AddValueType.Compare:
				column.RowCount = 2;
				break;
			}

			if (!exit) {
				switch (row) {
				case ValueRow.Second:
					column.RowCount = 2;
					break;
				case ValueRow.Close:
					// Close stacks this column under the band's last column, but only when that
					// column sits alone in the first row. The band caption becomes three lines:
					// previous caption, rowLabel, current caption. The tooltips are appended with
					// a blank-line separator.
					if (modelBand != null) {
						BandedGridColumn prevColumn = modelBand.Columns[modelBand.Columns.Count - 1];
						if (prevColumn.RowIndex == 0 && prevColumn.RowCount == 1) {
							DevPrmInfo devPrmInfoAdd = ((prevColumn.Tag as TagObject)?.devPrmInfo);
							modelBand.Caption = string.Format("{0}\n{1}\n{2}", devPrmInfoAdd.caption + arr_columnNameAdd[(int)devPrmInfoAdd.addValueType], rowLabel, devPrmInfo.caption + arr_columnNameAdd[(int)devPrmInfo.addValueType]);
							column.RowIndex = 1;

							footerRowIndex = 2;

							if (null != devPrmInfo.toolTip) {
								if (string.IsNullOrEmpty(modelBand.ToolTip)) {
									modelBand.ToolTip = devPrmInfo.toolTip;
									modelBand.ImageIndex = 0;
								} else {
									modelBand.ToolTip += string.Format("{0}{1}{2}", "\n\n", Environment.NewLine, devPrmInfo.toolTip);
								}
							}
							exit = true;
						}
					}
					break;
				}
			}
			// Every column that was not merged into the current band opens a new band. That band
			// shows a right-aligned image, index 0, when a tooltip exists.
			if (!exit) {
				modelBand = bands.AddBand(devPrmInfo.caption + arr_columnNameAdd[(int)devPrmInfo.addValueType]);
				modelBand.ImageAlignment = StringAlignment.Far;
				if (devPrmInfo.toolTip != null) {
					modelBand.ToolTip = devPrmInfo.toolTip;
					modelBand.ImageIndex = 0;
				}
			}
			// Remembered so the next call can recognise a chained or stacked column of the same
			// parameter.
			modelBandPrmName = devPrmInfo.name;

			column.Visible = true;
			column.Tag = new TagObject(devPrmInfo, null);
			modelBand.Columns.Add(column);

			// Static statuses come from the parameter itself. Dynamic ones use the drive set, the
			// passenger set or a per-name group lookup, and None leaves the array null.
			if (!devPrmInfo.hasDynamicStatuses) {
				arr_sw = devPrmInfo.onStatusesInfo;
			} else {
				switch (devPrmInfo.onStatusesDefined) {
				case StatusesDefinedType.None:
					break;
				case StatusesDefinedType.Drive:
					arr_sw = SwitchStatuses;
					break;
				case StatusesDefinedType.Passenger:
					arr_sw = SwitchStatusesAlt;
					break;
				default:
					if (statusesByGroup != null) {
						statusesByGroup.TryGetValue(devPrmInfo.name, out arr_sw);
					}
					break;
				}
			}
			// Grows maxStatusImageSize to fit both the on-status images and the off-status image.
			arr_sw.updateImageSize(ref maxStatusImageSize);
			devPrmInfo.offStatusInfo.updateImageSize(ref maxStatusImageSize);
		}
		void RaiseShellRefresh(object sender, EventArgs e) {
			ApplyCallback(Shell, false, false, false);
		}
		/// <summary>
		/// A status color of 0 leaves the row's default style. Otherwise the color gets alpha 80
		/// and, on selected rows, is mixed at 68 with the focused or unfocused selection color.
		/// HighPriority makes this color override other row appearances.
		/// </summary>
		void ApplyRowStyle(object sender, RowStyleEventArgs e) {
			int statusColor = GetStatusColor(e.RowHandle);
			if (statusColor == 0) {
				return;
			}
			Color rowColor = Color.FromArgb(80, Color.FromArgb(statusColor));
			if ((e.State & GridRowCellState.Selected) != 0) {
				if ((e.State & GridRowCellState.GridFocused) != 0) {
					rowColor = bandedGridView.PaintAppearance.SelectedRow.BackColor.mixedColor(rowColor, 68);
				} else {
					rowColor = bandedGridView.PaintAppearance.HideSelectionRow.BackColor.mixedColor(rowColor, 68);
				}
			}
			e.Appearance.BackColor = rowColor;
			e.HighPriority = true;
		}
		/// <summary>
		/// The trip color fill is painted first, so the drawer or default drawing lands on top of
		/// it. Handled stops the grid from drawing the cell again.
		/// </summary>
		void HandleCellCustomDraw(object sender, RowCellCustomDrawEventArgs e) {
			PaintTripColorCell(e);
			if (e.CellValue is CellCustomDrawer drawer) {
				drawer.draw(e);
			} else {
				e.DefaultDraw();
			}
			e.Handled = true;
		}
		/// <summary>
		/// A line is drawn under each row, except for rows whose bottom reaches the footer's top,
		/// so no separator crosses the footer.
		/// </summary>
		void DrawRowSeparators(object sender, PaintExEventArgs e) {
			if (bandedGridView.GetViewInfo() is GridViewInfo info) {
				foreach (GridRowInfo rowInfo in info.RowsInfo) {
					bool hasFooter = !info.FooterInfo.Bounds.IsEmpty;
					if (hasFooter && rowInfo.Bounds.Bottom >= info.FooterInfo.Bounds.Y) {
						continue;
					}

					e.Cache.DrawLine(gridLinePen, rowInfo.Bounds.LeftBottom(), rowInfo.Bounds.RightBottom());
				}
			}
		}
		/// <summary>
		/// Rows already tinted by a status color are skipped, so the row tint and the column tint
		/// never stack. The column fill uses the parameter's graph color at alpha 80.
		/// </summary>
		void PaintTripColorCell(RowCellCustomDrawEventArgs e) {
			if (GetStatusColor(e.RowHandle) != 0) {
				return;
			}
			TagObject tag = e.Column.Tag as TagObject;
			DevPrmInfo devPrmInfo = tag?.devPrmInfo;

			int graphColor = coloringEnabled && devPrmInfo != null ? devPrmInfo.graphColor : 0;
			if (graphColor != 0) {
				e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(80, Color.FromArgb(graphColor))), e.Bounds.ApplyPadding(new Padding(-1)));
			}
		}
		void HandleFooterCustomDraw(object sender, FooterCellCustomDrawEventArgs e) {
			this.footerCustomDraw(e, this.sharerArray, this.footerFlags);
		}
		void ApplyLookAndFeel(object sender, EventArgs e) {
			LoadAppearanceSettings((UserLookAndFeel)sender, Shell);
			ApplyBandedColumnColors(bandedGridView);
			UpdateSharerHighlight(true);
		}
		void LoadAppearanceSettings(UserLookAndFeel lookAndFeel, AGInterfaces.IAutoGRAPHShell core) {
			// Only the first settings object is read. colors[0], colors[1] and colors[2] feed the
			// default, over-speed and other-notification mixes.
			ModComSettings mySettings = (ModComSettings)core.GetMySettings(SettingsType.Setting, ElementType.CoreSoft)[0];
			lastSearchText = mySettings.tripColorPrmName;
			addValueType = mySettings.tripColorPrmType;
			coloringEnabled = mySettings.coloringColumns;
			Color defaultColor = Color.FromArgb(mySettings.colors[0]);
			Color overSpeedColor = Color.FromArgb(mySettings.colors[1]);
			Color otherNotificationColor = Color.FromArgb(mySettings.colors[2]);
			Skin skin = CommonSkins.GetSkin(lookAndFeel);
			Color textColor = skin.Colors[CommonColors.HighlightText];
			normalColor = textColor.mixedColor(defaultColor, 40);
			hideSelectionRowColor = textColor.mixedColor(overSpeedColor, 40);
			highlightPen = new Pen(Color.FromArgb(96, textColor.mixedColor(otherNotificationColor, 40)));
			Skin gridSkin = GridSkins.GetSkin(lookAndFeel);
			Color color4 = gridSkin[GridSkins.SkinGridRow].Color.ForeColor;
			// The skin's window text color replaces the grid row fore color unless that color is
			// exactly white.
			if (color4 != Color.White) {
				color4 = skin.Colors[CommonColors.WindowText];
			}
			focusedRowColor = color4.mixedColor(defaultColor, 40);
			disabledColor = color4.mixedColor(overSpeedColor, 40);
			disabledPen = new Pen(Color.FromArgb(96, color4.mixedColor(otherNotificationColor, 40)));
			Color pencolor = gridSkin[GridSkins.SkinGridLine].Color.BackColor;
			// rowLabel is part of every field name BuildColumn creates, so it must be set before
			// columns are built.
			rowLabel = "FooterRow";
			gridLinePen = new Pen(pencolor);
		}
	}
}
