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
			int tag = (int)item.Tag;
			for (int i = 0; i < byy.Length; i++)
			{
				// byy is offset by one from the tag, so entry tag + 1 is checked and every other
				// entry, including entry 0, is cleared.
				if (i == tag + 1)
				{
					byy[i].Checked = true;
				}
				else
				{
					byy[i].Checked = false;
				}
			}
			// Check states are updated even when the viewport rejects a map type change.
			if (!ccy.MapViewport.dwi)
				return;
			if (ccy.MapViewport.__nf581dfef8831c1633ffe6f53(tag))
			{
				ccy.Invalidate();
			}
		}
		private void OnZoomOutClick(object e, ItemClickEventArgs args)
		{
			ccg.Enabled = false;
		}
		private void OnZoomOutPress(object e, ItemClickEventArgs args)
		{
			ccy.cyt(-1d);
			// The first tick waits for the system keyboard repeat delay: KeyboardDelay runs 0 to
			// 3, giving 250 ms at 0 and 1000 ms at 3.
			ccg.Interval = SystemParameters.KeyboardDelay * 250 + 250;
			ccg.Enabled = true;
		}
		private void OnProgressTimerTick(object e, EventArgs args)
		{
			// Once the bar control loses mouse capture the button is no longer held, so the timer
			// stops itself even if no release event arrived.
			if (!((caz.GetBarControl()).Capture))
			{
				ccg.Enabled = false;
				return;
			}
			ccy.cyt(-1d);
			// Later ticks follow the system repeat rate: KeyboardSpeed runs 0 to 31, giving 400 ms
			// at 0 and 28 ms at 31.
			ccg.Interval = 400 - SystemParameters.KeyboardSpeed * 12;
		}
		private void OnZoomInClick(object e, ItemClickEventArgs args)
		{
			ccf.Enabled = false;
		}
		private void OnZoomInPress(object e, ItemClickEventArgs args)
		{
			ccy.cyt(1d);
			ccf.Interval = SystemParameters.KeyboardDelay * 250 + 250;
			ccf.Enabled = true;
		}
		private void OnRefreshTimerTick(object e, EventArgs args)
		{
			if (!((caz.GetBarControl()).Capture))
			{
				ccf.Enabled = false;
				return;
			}
			ccy.cyt(1d);
			ccf.Interval = 400 - SystemParameters.KeyboardSpeed * 12;
		}
		private void OnSetGridCheckedChanged(object e, ItemClickEventArgs args)
		{
			ccy.IsReadOnly = (e as BarCheckItem).Checked;
			ccy.cza();
			ccy.Invalidate();
		}
		private void OnDrawRulerCheckedChanged(object e, ItemClickEventArgs args)
		{
			ccy.isSnapEnabled = (e as BarCheckItem).Checked;
			ccy.cza();
			ccy.Invalidate();
		}
		private void OnPrintClick(object e, ItemClickEventArgs args)
		{
			clf();
		}
		private void OnInfoMapClick(object e, ItemClickEventArgs args)
		{
			cch.Visible = cci.Checked;
		}
		private void OnShowDirectionCheckedChanged(object e, ItemClickEventArgs args)
		{
			ccy.SelectionState.bdl = (e as BarCheckItem).Checked;
			ccy.SelectionState.__nbd7333b06d436e7cae2560e0();
			ccy.cza();
			ccy.Invalidate();
		}
		private void OnHideTrackCheckedChanged(object e, ItemClickEventArgs args)
		{
			ccy.SelectionState.hv = !(e as BarCheckItem).Checked;
			ccy.cza();
			ccy.Invalidate();
		}
		private void MyCustomMenuItemClick(object e, ItemClickEventArgs args)
		{
			BarCheckItem item = args.Item as BarCheckItem;
			VisibilityInfo info = (VisibilityInfo)item.Tag;
			bool isChecked = item.Checked;
			if (isChecked)
			{
				if (!ccd.Checked)
				{
					// PerformClick runs ccd's own handler, so showing any item also turns on its
					// parent option.
					ccd.PerformClick();
				}
			}
			info.check = item.Checked;
			ccy.SelectionState.bed(info.name, info.check);
			ccy.SelectionState.bed();
			ccy.cza();
			ccy.Invalidate();
		}
		private void OnShowTrackPointCheckedChanged(object e, ItemClickEventArgs args)
		{
			ccy.SelectionState.bdo = ((args.Item) as BarCheckItem).Checked;
			ccy.SelectionState.__nbd7333b06d436e7cae2560e0();
			ccy.cza();
			ccy.Invalidate();
		}
		private void OnShowMarkersClick(object e, ItemClickEventArgs args)
		{
			bool isChecked = ((args.Item) as BarCheckItem).Checked;
			ccy.frameSettings.hv = ccy.frameSettings.hw = isChecked;
			if (isChecked)
			{
				cda.Caption = ccy.frameSettings.TotalText();
				cda.Visibility = BarItemVisibility.Always;
				if (!ccy.frameSettings.IsSelectable())
					return;
			}
			else
			{
				cda.Visibility = BarItemVisibility.Never;
				if (!ccy.frameSettings.HasChanges())
					return;
			}
			ccy.cza();
			ccy.Invalidate();
		}
		private void OnGeofenceMenuPopup(object e, EventArgs args)
		{
			cfj.Enabled = cdy.Enabled = ccy.IsGsViewerPresent();
		}
		private void OnResetClick(object e, ItemClickEventArgs args)
		{
			System.Drawing.Point beakPoint;
			int x, y;
			bool isEditing = cdb.Checked;
			if(!isEditing) {
				bym.Close();
			} else if(!ccy.IsGsViewerPresent()) {
				// Uncheck so the button does not show editing when no editor opens.
				cdb.Checked = false;
				SetMapCheck(false);
				DevExpress.XtraEditors.XtraMessageBox.Show(strNoConnectGeoFenceSelector);
			} else {
				SetMapCheck(true);
				if (ccy.ContainsSegment(ccy.chpView)) {
					cfm.Text = strGeofenceEditingUnavailable;
					if (!(args.Link == null)) {
						Rectangle bounds = args.Link.ScreenBounds;
						y = bounds.Y + bounds.Height;
						// Place the beak at the bottom centre of the button; with X = 100 and
						// Width = 41, x = 120.
						x = bounds.X + (bounds.Width >> 1);
						beakPoint = new System.Drawing.Point(x, y);
					}
					else beakPoint = System.Windows.Forms.Cursor.Position;
					cfk.ShowBeakForm(beakPoint);
				}
				bool needsRedraw = false;
				// Read the mode before it is reset to 0 below, so the editor gets the mode the
				// user had.
				ModeViewGeoFence mode = ccy.chpView.FenceViewMode;
				if (!(ccy.chpView.FenceViewMode == 0))
				{
					RaiseGeoFenceChanged(0, true);
					cah[0].Checked = true;
				}
				if (!ccy.chpView.hv)
				{
					needsRedraw = true;
					cbz.Checked = ccy.chpView.hv = true;
				}
				cbz.Enabled = false;
				cdx.Enabled = false;
				for (int i = 0; i < cah.Length; i++)
				{
					cah[i].Enabled = false;
				}
				ccy.chpView.hw = true;
				bym = new EditChpForm();
				ccy.Shell.TranslateForm(bym);
				bym.FormClosing += new FormClosingEventHandler(HandleEditFormClosing);
				bym.ModeView = mode;
				bym.MapController = ccy.chpView;
				bym.ProjectData = ccy.SelectionState;
				bym.InfoProvider = new ItemFactory(GetMapControl);
				ccy.SetTitleAddressValue();
				bym.ModeNames = ccy.drawNameNullText;
				bym.ApplyStartPosition();
				// Keep the editor within the screen that shows this control.
				bym.Bounds = GraphicsExtenders.getCorrectedBounds(bym.Bounds, BoundsSpecified.Location, Screen.GetBounds(this));
				bym.Show(this);
				if (ccy.chpView.IsSelectable())
					needsRedraw = true;
				if (needsRedraw)
				{
					ccy.cza();
					ccy.Invalidate();
				}
			}
		}
	}
}
