using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using System;

class AlertProgressPopup : AGInterfaces.IAsyncProgressPopup {
	readonly AlertControl ac;
	ProgressBarControl pbc;
	SimpleButton sb;
	AlertInfo ai;
	AlertFormCore afc;                   // Popup form instance.
	bool cancelReq;

	public event AGInterfaces.AsyncProgressPopupCancelClickDelegate OnCancelClick;

	public AlertProgressPopup() {
		// AutoFormDelay is in milliseconds: 24*60*60*1000 = 86,400,000, one day, so the popup in
		// practice stays until closed.
		ac = new AlertControl(AppStartup.MainWindow.Container) {
			FormDisplaySpeed = AlertFormDisplaySpeed.Fast,
			AllowHotTrack = false,
			AllowHtmlText = true,
			AutoFormDelay = 24 * 60 * 60 * 1000
		};
		ac.FormLoad += Ac_FormLoad;
		ac.FormClosing += Ac_FormClosing;
	}
	// Call in AlertControl.FormClosing event.
	void Ac_FormClosing(object sender, AlertFormClosingEventArgs e) {
		// Clearing these on close makes every property setter a no-op and lets Show open a new
		// popup.
		afc = null;
		sb = null;
		ai = null;
		pbc = null;
	}
	// Call in AlertControl.FormLoad event.
	void Ac_FormLoad(object sender, EventArgs e) {
		// On form load, keep the popup form and add the progress bar and cancel button; later calls
		// come from the button click.
		if (afc == null) {
			afc = ((AlertFormLoadEventArgs)e).AlertForm;
			pbc = new ProgressBarControl { Dock = System.Windows.Forms.DockStyle.Bottom, ToolTip = ai?.Tag as string };
			sb = new SimpleButton { Dock = System.Windows.Forms.DockStyle.Bottom, Text = "Cancel" };
			sb.Click += Ac_FormLoad;
			afc.Controls.Add(pbc);
			afc.Controls.Add(sb);
			return;
		}
		// Does nothing while the button is disabled; a handler returning false vetoes the close
		// and the cancel flag.
		bool status = sb.Enabled;
		if (!status)
			return;
		if (OnCancelClick != null) {
			if (!OnCancelClick.Invoke(((AGInterfaces.IAsyncProgressPopup)this).Value))
				return;
		}
		if (afc != null)
			afc.Close();
		// Set only after the handler agreed, so CancelRequested reflects an accepted cancel.
		cancelReq = true;
	}
	#region {IAsyncProgressPopup}...
	// Expose the maximum value of the progress bar.
	int AGInterfaces.IAsyncProgressPopup.Maximum {
		get {
			return pbc?.Properties.Maximum ?? 0;
		}
		set {
			if (pbc != null) try {
				// Marshalled to the UI thread; failures, such as the window being disposed, are
				// swallowed so worker threads never fault.
				AppStartup.MainWindow.Invoke(new Action<int>(f => pbc.Properties.Maximum = f), new object[] { value });
			} catch { }
		}
	}
	// Expose the message text.
	string AGInterfaces.IAsyncProgressPopup.Text {
		get {
			return ai?.Text ?? "";
		}
		set {
			if (ai != null) try {
				AppStartup.MainWindow.Invoke(new Action<string>(f => ai.Text = f), new object[] { value });
			} catch { }
		}
	}
	string AGInterfaces.IAsyncProgressPopup.Caption {
		get {
			return ai?.Caption ?? "";
		}
		set {
			if (ai != null) try {
				AppStartup.MainWindow.Invoke(new Action<string>(f => ai.Caption = f), new object[] { value });
			} catch { }
		}
	}
	// Expose the current value of the progress bar.
	int AGInterfaces.IAsyncProgressPopup.Value {
		get {
			// Local copy so a concurrent close nulling the field cannot cause a null dereference
			// between check and read.
			ProgressBarControl pbc = this.pbc;
			return pbc == null ? 0 : pbc.Position;
		}
		set {
			if (pbc == null)
				return;
			try {
				AppStartup.MainWindow.Invoke(new Action<int>(f => pbc.Position = f), new object[] { value });
			} catch { }
		}
	}
	// Expose the tooltip of the progress bar.
	string AGInterfaces.IAsyncProgressPopup.ProgressTooltip {
		get {
			return pbc?.ToolTip ?? "";
		}
		set {
			if (pbc != null) try {
				AppStartup.MainWindow.Invoke(new Action<string>(f => pbc.ToolTip = f), new object[] { value });
			} catch { }
		}
	}
	// Expose the current title visibility state of the progress bar.
	bool AGInterfaces.IAsyncProgressPopup.ShowTitle {
		get {
			return pbc != null && pbc.Properties.ShowTitle;
		}
		set {
			if (pbc != null) try {
				AppStartup.MainWindow.Invoke(new Action<bool>(f => pbc.Properties.ShowTitle = f), new object[] { value });
			} catch { }
		}
	}
	// Expose the enabled state of the button.
	bool AGInterfaces.IAsyncProgressPopup.ButtonEnabled {
		get {
			return sb != null && sb.Enabled;
		}
		set {
			if (sb != null) try {
				AppStartup.MainWindow.Invoke(new Action<bool>(f => sb.Enabled = f), new object[] { value });
			} catch { }
		}
	}
	// Expose the visibility of the button.
	bool AGInterfaces.IAsyncProgressPopup.ButtonVisible {
		get {
			return sb != null && sb.Visible;
		}
		set {
			if (sb != null) try {
				AppStartup.MainWindow.Invoke(new Action<bool>(f => sb.Visible = f), new object[] { value });
			} catch { }
		}
	}
	// Expose cancel button response result.
	bool AGInterfaces.IAsyncProgressPopup.CancelRequested {
		get {
			return cancelReq;
		}
	}
	// Show a popup message...
	bool AGInterfaces.IAsyncProgressPopup.Show(string text, string caption, string tooltip) {
		// Only one popup at a time; returns false while one is open.
		if (afc != null)
			return false;
		// Reset per Show so a cancel from an earlier popup does not carry over.
		cancelReq = false;
		// Show() can be called from a worker thread, so...
		ai = new AlertInfo(text, caption) { Tag = tooltip };
		AppStartup.MainWindow.Invoke(new Action<AlertInfo>(f => ac.Show(AppStartup.MainWindow, f)), new object[] { ai });
		return true;
	}
	// Clear the current popup...
	void AGInterfaces.IAsyncProgressPopup.Hide() {
		if (afc != null) try {
			AppStartup.MainWindow.Invoke(new Action(() => { afc.Close(); }), new object[] { });
		} catch { }
	}
	#endregion
}
