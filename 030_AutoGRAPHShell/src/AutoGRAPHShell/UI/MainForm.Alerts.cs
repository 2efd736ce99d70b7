/*
 * Shows and clears alert popups on the main form and passes the result of a closed scheme-update
 * alert to a callback. ShowNotification moves to the UI thread, closes open alerts of both alert
 * controls, then shows a new one only when the form can take focus.
 */
#region

using System;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.UI.Controls;
using DevExpress.XtraBars.Alerter;
using Microsoft.WindowsAPICodePack.Taskbar;

#endregion

namespace AutoGRAPHShell.UI
{
  public partial class MainForm
    : CustomMainForm
    , IProgressStatus
  {
    private static readonly bool _isWindowTaskbarSupported = TaskbarManager.IsPlatformSupported;

    private static readonly Padding _alertPadding = new Padding(5, 24, 5, 5);

    #region IProgressStatus Members

    private void ShowNotification(string message, string fullMessage, Action<bool, int> action)
    {
      if (InvokeRequired)
      {
        // Invoke blocks until the call re-runs on the UI thread.
        Invoke(new Action(() => ShowNotification(message, fullMessage, action)));
        return;
      }

      ClearAlerts();
      // When the form cannot take focus, old alerts are still closed but none is shown.
      if (CanFocus)
      {
        agAlertControl.Show(this, message, fullMessage, null,
                            null, action);
      }
    }

    internal void ClearAlerts()
    {
      CloseAlertForms(agAlertControl);
      CloseAlertForms(notificationAlert);
    }

    #endregion IProgressStatus Members

    #region Event handler invoked by the background thread

    private void OnSchemeUpdatedAlertClosed(object sender, EventArgs eArgs)
    {
      var control = sender as SchemeUpdatedNotificationControl;
      if (control == null)
      {
        return;
      }
      var form = control.Parent as AlertForm;
      if (form == null)
      {
        return;
      }
      form.Close();
      // The callback gets true only for an OK result, plus the control's mode.
      var action = form.AlertInfo.Tag as Action<bool, int>;
      if (action != null)
      {
        action(control.DialogResult == DialogResult.OK, control.Mode);
      }
    }

    private void PerformClickOnFirstFocus(object sender, EventArgs e)
    {
      // Unsubscribing first makes the click fire only on the first focus.
      GotFocus -= PerformClickOnFirstFocus;
      checkUpdatesItem.PerformClick();
    }

    #endregion Event handler invoked by the background thread
  }
}
