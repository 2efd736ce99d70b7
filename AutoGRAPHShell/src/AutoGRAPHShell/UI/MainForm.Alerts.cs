/*
 * Shows the main form's popup alerts with a translated notification control inside them. When an
 * alert form loads, a new control takes over the alert's caption and text, and the alert's height
 * is fitted to it. The alert's width is found by measuring a throwaway control. When the user
 * makes a choice, the alert closes and the callback stored with the alert receives the result.
 * Both show methods switch to the UI thread and close any open alerts first.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using Microsoft.WindowsAPICodePack.Taskbar;
using System.Drawing;
using DevExpress.XtraLayout;
using AGInterfaces;
using AutoGRAPHShell.UI.Controls;
using AutoGRAPHShell.UI.Extenders;
using DevExpress.XtraBars.Alerter;

namespace AutoGRAPHShell.UI {
  public partial class MainForm: CustomMainForm, IProgressStatus {
    /// <summary>
    /// Read once when the type is initialised, so the platform check is not repeated.
    /// </summary>
    private static readonly bool IsTaskbarSupported = TaskbarManager.IsPlatformSupported;

    private void OnAlertFormLoad(object sender, AlertFormLoadEventArgs e) {
      var schemeUpdatedNotificationControl = new SchemeUpdatedNotificationControl();
      TranslateExtendersUi.TranslateForm(schemeUpdatedNotificationControl);
      schemeUpdatedNotificationControl.Caption = e.AlertForm.Info.Caption;
      schemeUpdatedNotificationControl.Description = e.AlertForm.Info.Text;
      // The control now shows the caption and text, so the alert's own copies are cleared.
      e.AlertForm.Info.Text = e.AlertForm.Info.Caption = null;
      schemeUpdatedNotificationControl.RadioVisible = false;
      schemeUpdatedNotificationControl.Choise += OnNotificationChoice;
      e.AlertForm.Controls.Add(schemeUpdatedNotificationControl);
      schemeUpdatedNotificationControl.Location = new Point(SchemeUpdatedNotificationControlPadding.Left, SchemeUpdatedNotificationControlPadding.Top);

      // For a client width of 300 the control is laid out in 290; a preferred height of 80 then
      // gives a client height of 80 + 29 = 109.
      var preferredSize = schemeUpdatedNotificationControl.GetPreferredSize(e.AlertForm.ClientSize.Width - SchemeUpdatedNotificationControlPadding.Horizontal);
      schemeUpdatedNotificationControl.Size = preferredSize;
      e.AlertForm.ClientSize = new Size(e.AlertForm.ClientSize.Width, preferredSize.Height + SchemeUpdatedNotificationControlPadding.Vertical);
    }

    void OnAlertFormWidth(object sender, AlertFormWidthEventArgs e) {
      var schemeUpdatedNotificationControl = new SchemeUpdatedNotificationControl();
      TranslateExtendersUi.TranslateForm(schemeUpdatedNotificationControl);
      // This control is only measured, but it is translated first so the width matches the
      // translated text.
      e.Width = GetAlertWidth(schemeUpdatedNotificationControl);
    }

    private static int GetAlertWidth(SchemeUpdatedNotificationControl schemeUpdatedNotificationControl) {
      // With a minimum width of 250 this returns 260.
      return schemeUpdatedNotificationControl.MinSize.Width + SchemeUpdatedNotificationControlPadding.Horizontal;
    }

    private static readonly Padding SchemeUpdatedNotificationControlPadding = new Padding(5, 24, 5, 5);
    private void OnNotificationChoice(object sender, EventArgs e) {
      var schemeUpdatedNotificationControl = sender as SchemeUpdatedNotificationControl;
      // Nothing happens unless the sender is a notification control placed directly on an
      // AlertForm.
      if (schemeUpdatedNotificationControl == null)
        return;

      var form = schemeUpdatedNotificationControl.Parent as AlertForm;
      if (form == null)
        return;

      // The alert is closed before the callback runs.
      form.Close();

      // The callback travels in the alert's Tag; it receives whether the user pressed Update (its
      // button's result is Yes) and the chosen mode. Any other Tag type is ignored.
      var tag = form.AlertInfo.Tag as Action<bool, int>;
      if (tag != null) {
        tag(schemeUpdatedNotificationControl.DialogResult == DialogResult.Yes, schemeUpdatedNotificationControl.Mode);
      }
    }

    private void ShowAlert(string messageText, string detailMessageText, Action<bool, int> onLinkClick) {
      if (InvokeRequired) {
        // Invoke blocks the calling thread until the UI thread has run this method again.
        Invoke(new Action(() => ShowAlert(messageText, detailMessageText,onLinkClick)));
      } else {
        // Open alerts of both controls are closed, so at most one alert is shown at a time.
        CloseAlerts();

        // When the form cannot take focus no alert is shown, though earlier alerts are still
        // closed.
        if (CanFocus)
          alertControl2.Show(this, messageText, detailMessageText, null, null, onLinkClick);
      }
    }

    
    private void ShowUpdateAlert(string messageText, string detailMessageText, Action<bool, int> onLinkClick) {
      if (InvokeRequired) {
        Invoke(new Action(() => ShowUpdateAlert(messageText, detailMessageText, onLinkClick)));
      } else {
        CloseAlerts();

        if (CanFocus)
          updateAlert.Show(this, messageText, detailMessageText, null, null, onLinkClick);
      }
    }
     
    //скрытие всплывающий уведоблений 
    internal void CloseAlerts()
    {
      CloseAlerts(alertControl2);
      CloseAlerts(updateAlert);
    }
    void OnFirstFocus(object sender, EventArgs e) {
      // The handler removes itself first, so the click happens only on the first focus.
      GotFocus -= OnFirstFocus;
      clickItem.PerformClick();
    }
  }
}
