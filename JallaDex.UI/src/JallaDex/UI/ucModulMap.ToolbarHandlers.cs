/*
 * Toolbar and menu handlers for a map module: most copy a bar item's checked state into a
 * mapViewer setting, then rebuild and invalidate the map so it repaints with the new value. Zoom
 * in and zoom out repeat while the button is held. The press handler zooms once and starts a
 * timer, each tick zooms again while the bottom bar keeps mouse capture, and the click handler
 * stops the timer. The reset handler opens or closes the geofence edit form and disables related
 * menu items when it opens the form.
 */
using SystemParameters = System.Windows.Forms.SystemInformation;
using System;
using System.Windows;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using DevExpress.XtraBars.Docking;
using VisibilityInfo = AGInterfaces.VisibilityInfo;
using System.Xml.Serialization;
using JallaDex;
using System.Linq.Expressions;

namespace JallaDex.UI
{
	public partial class ucModulMap : ModuleControl
	{
		private void OnLayerVisibilityClick(object e, ItemClickEventArgs args)
		{
			if (args.Link == null)
				return;
			BarCheckItem item = args.Item as BarCheckItem;
			// The tag is unboxed straight to int, so every map type item must carry an int tag.
			int tag = (int)item.Tag;
			for (int i = 0; i < MapTypeItems.Length; i++)
			{
				// MapTypeItems is offset by one from the tag, so entry tag + 1 is checked and every other
				// entry, including entry 0, is cleared.
				if (i == tag + 1)
				{
					MapTypeItems[i].Checked = true;
				}
				else
				{
					MapTypeItems[i].Checked = false;
				}
			}
			// The check marks change for any viewport, but only a tile layer tries to load the
			// chosen layer, and it repaints only when CanLoadLayers accepts the tag.
			if (!mapViewer.MapViewport.IsTileLayer)
				return;
			if (mapViewer.MapViewport.CanLoadLayers(tag))
			{
				mapViewer.Invalidate();
			}
		}
		private void OnZoomOutClick(object e, ItemClickEventArgs args)
		{
			progressTimer.Enabled = false;
		}
		private void OnZoomOutPress(object e, ItemClickEventArgs args)
		{
			mapViewer.Zoom(-1d);
			// Initial repeat delay from the keyboard delay setting (0 to 3): a setting of 1 gives
			// 1 * 250 + 250 = 500 ms before the first repeat.
			progressTimer.Interval = SystemParameters.KeyboardDelay * 250 + 250;
			progressTimer.Enabled = true;
		}
		private void OnProgressTimerTick(object e, EventArgs args)
		{
			// Once the bar control loses mouse capture, the button is no longer held, so repeating
			// stops.
			if (!((bottomBar.GetBarControl()).Capture))
			{
				progressTimer.Enabled = false;
				return;
			}
			mapViewer.Zoom(-1d);
			// Later repeats follow the keyboard speed setting (0 to 31): speed 0 gives 400 ms,
			// speed 31 gives 400 - 372 = 28 ms.
			progressTimer.Interval = 400 - SystemParameters.KeyboardSpeed * 12;
		}
		private void OnZoomInClick(object e, ItemClickEventArgs args)
		{
			refreshTimer.Enabled = false;
		}
		private void OnZoomInPress(object e, ItemClickEventArgs args)
		{
			mapViewer.Zoom(1d);
			refreshTimer.Interval = SystemParameters.KeyboardDelay * 250 + 250;
			refreshTimer.Enabled = true;
		}
		/// <summary>
		/// Mirrors OnProgressTimerTick, zooming in on refreshTimer instead of out.
		/// </summary>
		private void OnRefreshTimerTick(object e, EventArgs args)
		{
			if (!((bottomBar.GetBarControl()).Capture))
			{
				refreshTimer.Enabled = false;
				return;
			}
			mapViewer.Zoom(1d);
			refreshTimer.Interval = 400 - SystemParameters.KeyboardSpeed * 12;
		}
		private void OnSetGridCheckedChanged(object e, ItemClickEventArgs args)
		{
			// Here the sender is the check item itself; the map is rebuilt before Invalidate so
			// the repaint uses the new value.
			mapViewer.IsReadOnly = (e as BarCheckItem).Checked;
			mapViewer.RebuildMap();
			mapViewer.Invalidate();
		}
		private void OnDrawRulerCheckedChanged(object e, ItemClickEventArgs args)
		{
			mapViewer.isSnapEnabled = (e as BarCheckItem).Checked;
			mapViewer.RebuildMap();
			mapViewer.Invalidate();
		}
		private void OnPrintClick(object e, ItemClickEventArgs args)
		{
			mapViewer.PrintMap();
		}
		private void OnInfoMapClick(object e, ItemClickEventArgs args)
		{
			infoBar.Visible = infoMapCheck.Checked;
		}
		private void OnShowDirectionCheckedChanged(object e, ItemClickEventArgs args)
		{
			mapViewer.SelectionState.ShowCarIcons = (e as BarCheckItem).Checked;
			mapViewer.SelectionState.InvalidateTrackPicture();
			mapViewer.RebuildMap();
			mapViewer.Invalidate();
		}
		private void OnHideTrackCheckedChanged(object e, ItemClickEventArgs args)
		{
			// Inverted: a checked item hides the track.
			mapViewer.SelectionState.IsVisible = !(e as BarCheckItem).Checked;
			mapViewer.RebuildMap();
			mapViewer.Invalidate();
		}
		private void MyCustomMenuItemClick(object e, ItemClickEventArgs args)
		{
			BarCheckItem item = args.Item as BarCheckItem;
			VisibilityInfo info = (VisibilityInfo)item.Tag;
			bool isChecked = item.Checked;
			if (isChecked)
			{
				if (!drawTrackStatusCheck.Checked)
				{
					// PerformClick runs drawTrackStatusCheck's own handler, so showing any item also turns on its
					// parent option.
					drawTrackStatusCheck.PerformClick();
				}
			}
			// The status selection is updated by name, and track data is reset so the rebuild
			// recomputes it with the new selection.
			info.check = item.Checked;
			mapViewer.SelectionState.UpdateStatusSelection(info.name, info.check);
			mapViewer.SelectionState.ResetTrackData();
			mapViewer.RebuildMap();
			mapViewer.Invalidate();
		}
		private void OnShowTrackPointCheckedChanged(object e, ItemClickEventArgs args)
		{
			mapViewer.SelectionState.ShowTrackLines = ((args.Item) as BarCheckItem).Checked;
			mapViewer.SelectionState.InvalidateTrackPicture();
			mapViewer.RebuildMap();
			mapViewer.Invalidate();
		}
		private void OnShowMarkersClick(object e, ItemClickEventArgs args)
		{
			bool isChecked = ((args.Item) as BarCheckItem).Checked;
			mapViewer.frameSettings.IsVisible = mapViewer.frameSettings.IsActive = isChecked;
			if (isChecked)
			{
				infoStatus.Caption = mapViewer.frameSettings.TotalText();
				infoStatus.Visibility = BarItemVisibility.Always;
				// Turning markers on redraws only when the frame is selectable, and turning them
				// off only when it has changes; otherwise the handler returns without repainting.
				if (!mapViewer.frameSettings.IsSelectable())
					return;
			}
			else
			{
				infoStatus.Visibility = BarItemVisibility.Never;
				if (!mapViewer.frameSettings.HasChanges())
					return;
			}
			mapViewer.RebuildMap();
			mapViewer.Invalidate();
		}
		private void OnGeofenceMenuPopup(object e, EventArgs args)
		{
			// Both items are enabled only when the geofence viewer is present, checked each time
			// the menu opens.
			showHistoryItem.Enabled = drawPolygonItem.Enabled = mapViewer.IsGsViewerPresent();
		}
		private void OnResetClick(object e, ItemClickEventArgs args)
		{
			System.Drawing.Point beakPoint;
			int x, y;
			bool isEditing = resetCheckItem.Checked;
			if(!isEditing) {
				chpEditForm.Close();
			} else if(!mapViewer.IsGsViewerPresent()) {
				resetCheckItem.Checked = false;
				SetMapCheck(false);
				DevExpress.XtraEditors.XtraMessageBox.Show(strNoConnectGeoFenceSelector);
			} else {
				SetMapCheck(true);
				// The warning flyout is informational; the edit form still opens afterwards.
				if (mapViewer.ContainsSegment(mapViewer.chpView)) {
					infoLabel.Text = strGeofenceEditingUnavailable;
					if (!(args.Link == null)) {
						Rectangle bounds = args.Link.ScreenBounds;
						y = bounds.Y + bounds.Height;
						// The beak points at the bottom centre of the clicked link: X=100, W=40,
						// Y=10, H=20 gives (120, 30).
						x = bounds.X + (bounds.Width >> 1);
						beakPoint = new System.Drawing.Point(x, y);
					}
					else beakPoint = System.Windows.Forms.Cursor.Position;
					infoFlyoutPanel.ShowBeakForm(beakPoint);
				}
				bool needsRedraw = false;
				// The current mode is captured before it is forced to 0, so the form receives the
				// mode in effect before the reset.
				ModeViewGeoFence mode = mapViewer.chpView.FenceViewMode;
				if (!(mapViewer.chpView.FenceViewMode == 0))
				{
					RaiseGeoFenceChanged(0, true);
					GeoFenceItems[0].Checked = true;
				}
				if (!mapViewer.chpView.IsVisible)
				{
					needsRedraw = true;
					routeCheckItem.Checked = mapViewer.chpView.IsVisible = true;
				}
				// Route and geofence controls are disabled while editing, so the view settings
				// cannot change under the form.
				routeCheckItem.Enabled = false;
				geofenceSubItem.Enabled = false;
				for (int i = 0; i < GeoFenceItems.Length; i++)
				{
					GeoFenceItems[i].Enabled = false;
				}
				mapViewer.chpView.IsActive = true;
				chpEditForm = new EditChpForm();
				mapViewer.Shell.TranslateForm(chpEditForm);
				chpEditForm.FormClosing += new FormClosingEventHandler(HandleEditFormClosing);
				chpEditForm.ModeView = mode;
				chpEditForm.MapController = mapViewer.chpView;
				chpEditForm.ProjectData = mapViewer.SelectionState;
				chpEditForm.InfoProvider = new ItemFactory(GetMapControl);
				mapViewer.SetTitleAddressValue();
				chpEditForm.ModeNames = mapViewer.drawNameNullText;
				chpEditForm.ApplyStartPosition();
				// The form's location is adjusted against the bounds of the screen that shows this
				// control.
				chpEditForm.Bounds = GraphicsExtenders.getCorrectedBounds(chpEditForm.Bounds, BoundsSpecified.Location, Screen.GetBounds(this));
				chpEditForm.Show(this);
				if (mapViewer.chpView.IsSelectable())
					needsRedraw = true;
				// A redraw is needed only if the route was just made visible or the view is
				// selectable.
				if (needsRedraw)
				{
					mapViewer.RebuildMap();
					mapViewer.Invalidate();
				}
			}
		}
	}
}
