/*
 * A scrollable panel that lets mouse-wheel turns over any nested control scroll the panel itself
 * vertically. Enabling it hooks VisibleChanged; each visibility change then focuses the panel and
 * attaches one wheel handler to every descendant control present at that moment, walked
 * recursively. Disabling removes the hook and detaches the handlers.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;

namespace AutoGRAPHShell.UI.StartForm
{
	public class CustomXtraScrollableControl : XtraScrollableControl
	{
		
		public void EnableScrollOnMouseWheel()
		{
			base.VisibleChanged += CustomXtraScrollableControl_VisibleChanged;
		}

		public void DisableScrollOnMouseWheel()
		{
			base.VisibleChanged -= CustomXtraScrollableControl_VisibleChanged;
			UnsubscribeMouseWheelFromAllControls(base.Controls);
		}

		private void CustomXtraScrollableControl_VisibleChanged(object sender, EventArgs e)
		{
			base.Select();
			// Detaching first keeps repeated visibility changes from stacking duplicate handlers
			// on the same control.
			UnsubscribeMouseWheelFromAllControls(base.Controls);
			SubscribeMouseWheelForAllControls(base.Controls);
		}

		private void SubscribeMouseWheelForAllControls(Control.ControlCollection controls)
		{
			foreach (Control control in controls)
			{
				control.MouseWheel += new MouseEventHandler(CustomXtraScrollableControl_MouseWheel);
				SubscribeMouseWheelForAllControls(control.Controls);
			}
		}

		private void UnsubscribeMouseWheelFromAllControls(Control.ControlCollection controls)
		{
			foreach (Control control in controls)
			{
				control.MouseWheel -= new MouseEventHandler(CustomXtraScrollableControl_MouseWheel);
				UnsubscribeMouseWheelFromAllControls(control.Controls);
			}
		}

		private void CustomXtraScrollableControl_MouseWheel(object sender, MouseEventArgs e)
		{
			// Marking the DevExpress args handled stops the inner control from also acting on the
			// wheel turn.
			DXMouseEventArgs dxMouseWheelArgs = DXMouseEventArgs.GetMouseArgs(e);
			dxMouseWheelArgs.Handled = true;

			int delta = 0;

			if (e.Delta >= 0)
			{
				delta = e.Delta;
			}
			else
			{
				delta = -e.Delta;
			}
			// A positive delta scrolls up; for example, Value 50 with Delta 120 would go negative,
			// so it snaps to 0.
			if (e.Delta >= 0 && base.VerticalScroll.Value < delta)
			{
				base.VerticalScroll.Value = 0;
				return;
			}
			if (e.Delta >= 0)
			{
				base.VerticalScroll.Value += -delta;
			}
			else
			{
				// A negative delta scrolls down; for example, Value 200 with Delta -120 gives
				// min(320, Maximum).
				base.VerticalScroll.Value = Math.Min(base.VerticalScroll.Value + delta, base.VerticalScroll.Maximum);
			}
		}

	}
}
