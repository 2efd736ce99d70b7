/*
 * Handles the photo grid's display, editor choice, custom drawing, keyboard and menu events for
 * the loader control, and writes failure messages to the info memo. The path column shows a
 * photo's status as text, and while loading it also shows a progress bar drawn with overlayBrush.
 * The status column shows an image for loaded photos. Selection changes either toggle the selected
 * rows (ToggleSelection) or set every row in the list data source at once (SetAllSelected).
 */
#define TRACE

using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using AutoGRAPHShell.UI.Properties;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using NLog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
	public partial class PhotoLoaderUC : UserControl
	{
		#region Methods

		/// <summary>
		/// Turns the path column's raw value, cast to PhotoStatuses, into localized text; a null
		/// value keeps the grid's own text, and unknown statuses show empty text.
		/// </summary>
		private void OnCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
		{
			if (e.Column == pathColumn)
			{
				if (e.Value==null)
				{
					return;
				}

				PhotoStatuses status =(PhotoStatuses) e.Value;

				switch (status)
				{
					case PhotoStatuses.OnServer:
						e.DisplayText = str_OnServer;
						break;
					case PhotoStatuses.OnDevice:
						e.DisplayText = str_OnDevice;
						break;
					case PhotoStatuses.LoadingFromServer:
						e.DisplayText = str_LoadingFromServer;
						break;
					case PhotoStatuses.LoadingFromDevice:
						e.DisplayText = str_LoadingFromDevice;
						break;
					case PhotoStatuses.Loaded:
						e.DisplayText = str_Loaded;
						break;
					default:
						e.DisplayText = "";
						break;
				}
			}
		}

		/// <summary>
		/// Only data rows are handled: negative handles (such as group rows) and rows that are not
		/// PhotoInfoExt keep their normal editor.
		/// </summary>
		private void OnCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
		{
			if (e.RowHandle < 0)
			{
				return;
			}

			PhotoInfoExt info = gridView.GetRow(e.RowHandle) as PhotoInfoExt;

			if (info == null)
			{
				return;
			}

			if (e.Column == statusColumn)
			{
				if (info.Status == PhotoStatuses.Loaded)
				{
					// Loaded rows get the placeholder editor, and OnRowCellCustomDraw draws the
					// loaded image over that cell.
					e.RepositoryItem = placeholderRepository;
				}
			}
		}

		private void OnRowCellCustomDraw(object sender, RowCellCustomDrawEventArgs e)
		{
			if (e.RowHandle < 0)
			{
				return;
			}

			PhotoInfoExt info = (gridView.GetRow(e.RowHandle) as PhotoInfoExt);

			if (info == null)
			{
				return;
			}

			if (e.Column == pathColumn)
			{
				switch (info.Status)
				{
					case PhotoStatuses.OnServer:
						{
							e.DisplayText = str_OnServer;
							break;
						}
					case PhotoStatuses.OnDevice:
						{
							e.DisplayText = str_OnDevice;
							break;
						}
					case PhotoStatuses.LoadingFromServer:
						{
							// At zero percent, the method returns before DisplayText is set, so no
							// bar or loading text is drawn.
							if (info.Percent == 0)
							{
								return;
							}

							// The bar width is a share of the cell width, e.g. a 200 px cell at 30
							// percent gives 60 px; a very narrow cell can round down to 0 and also
							// return early.
							int progressBarPartWidth =
								(int)(e.Bounds.Width * info.Percent / 100);

							if (progressBarPartWidth == 0)
							{
								return;
							}

							e.Graphics.FillRectangle(
								overlayBrush,
								e.Bounds.Left,
								e.Bounds.Top,
								progressBarPartWidth,
								e.Bounds.Height);

							e.DisplayText = str_LoadingFromServer;
							break;
						}
					case PhotoStatuses.LoadingFromDevice:
						{
							if (info.Percent == 0)
							{
								return;
							}

							int progressBarPartWidth =
								(int)(e.Bounds.Width * info.Percent / 100);

							if (progressBarPartWidth == 0)
							{
								return;
							}

							e.Graphics.FillRectangle(
								overlayBrush,
								e.Bounds.Left,
								e.Bounds.Top,
								progressBarPartWidth,
								e.Bounds.Height);

							e.DisplayText = str_LoadingFromDevice;
							break;
						}
					case PhotoStatuses.Loaded:
						{
							// A loaded photo fills the whole cell with the overlay, as if at 100
							// percent.
							e.Graphics.FillRectangle(
								overlayBrush,
								e.Bounds.Left,
								e.Bounds.Top,
								e.Bounds.Width,
								e.Bounds.Height);

							e.DisplayText = str_Loaded;
							break;
						}
					default:
						{
							e.DisplayText = "";
							break;
						}
				}
			}
			else if (e.Column == statusColumn)
			{
				if (info.Status == PhotoStatuses.Loaded)
				{
					Image image = Resources.LoadedPhoto;

					// The image is centred horizontally and drawn at the cell's top, unscaled.
					e.Graphics.DrawImageUnscaled(
						image,
						e.Bounds.Left +(e.Bounds.Width-image.Width)/2,
						e.Bounds.Top);
				}
			}
		}

		/// <summary>
		/// BeginUpdate/EndUpdate put off redrawing until every selected row has been changed.
		/// </summary>
		private void ToggleSelection()
		{
			gridView.BeginUpdate();

			List<Tuple<int, PhotoInfoExt>> selectedPhotoInfoTuples =
			gridView.GetSelectedRows()
					.Select(handle => new Tuple<int, PhotoInfoExt>(handle, gridView.GetRow(handle) as PhotoInfoExt))
					.Where(tuple => tuple.Item2 != null)
					.ToList();

			// If every selected row is already checked, they are all unchecked; otherwise all are
			// checked. For example, two checked out of three makes all three checked. With no
			// selected rows, All returns true and the loop does nothing.
			bool setSelected = !selectedPhotoInfoTuples.All(tuple => tuple.Item2.Selected);

			foreach (var tuple in selectedPhotoInfoTuples)
			{
				tuple.Item2.Selected = setSelected;

				// LoadPhoto is called with each row handle after its flag changes.
				LoadPhoto(tuple.Item1);
			}
			
			gridView.EndUpdate();
		}

		/// <summary>
		/// Space toggles the selection, and Handled stops the grid's own handling of the key.
		/// </summary>
		private void OnViewKeyPress(object sender, KeyPressEventArgs e)
		{
			if(' '==e.KeyChar)
			{
				ToggleSelection();

				e.Handled = true;
			}
		}

		private void OnSecondaryViewKeyPress(object sender, KeyPressEventArgs e)
		{
			if (' ' == e.KeyChar)
			{
				ToggleSelection();

				e.Handled = true;
			}
		}

		private void AppendLogMessage(String error)
		{
			// Returns when the control is being disposed or has no window handle, since Invoke
			// needs a handle.
			if (this.Disposing || this.IsHandleCreated == false)
			{
				return;
			}

			if (this.InvokeRequired)
			{
				// Calls this method again on the UI thread, where the checks are repeated.
				this.Invoke(new Action(() => AppendLogMessage(error)));

				return;
			}

			if (error != null)
			{
				// Adds a timestamped line with the error text, then moves the caret to the end and
				// scrolls so the newest line shows.
				infoMemo.Text = System.String.Concat(infoMemo.Text, "", DateTime.Now.ToString("HH:mm:ss"), " Не получилось загрузить фотографии. ", error, Environment.NewLine);

				infoMemo.SelectionStart = infoMemo.Text.Length;

				infoMemo.ScrollToCaret();
			}
		}

		private void OnToggleGroupingClick(object sender, ItemClickEventArgs e)
		{
			// Only the isGrouped flag is inverted here.
			isGrouped = !isGrouped;
		}

		private void SetAllSelected(bool select)
		{
			// Works only when the grid is bound to a List<PhotoInfoExt>; any other data source is
			// left alone.
			List<PhotoInfoExt> infos = (photoGrid.DataSource as List<PhotoInfoExt>);

			if(infos==null)
			{
				return;
			}

			foreach (var info in infos)
			{
				bool selected = select;

				info.Selected = selected;
			}

			// Refreshes the grid so it shows the changed flags.
			photoGrid.RefreshDataSource();
		}

		private void OnSelectAllClick(object sender, ItemClickEventArgs e)
		{
			SetAllSelected(true);
		}

		private void OnDeselectAllClick(object sender, ItemClickEventArgs e)
		{
			SetAllSelected(false);
		}

		protected override void Dispose(bool disposing)
		{
			// components can be null when no designer components were created.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion
	}
}
