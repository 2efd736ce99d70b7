/*
 * Part of the server sync form: grid cell-change handlers pass a selection state to
 * UpdateButtonsState, and helpers hide the progress bar, reload reporter templates, make web
 * requests with a short timeout, and compare a saved connection with the entered one.
 */
using AGInterfaces;
using AutoGRAPHShell.Classes;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.Net;

namespace AutoGRAPHShell.UI.SyncServer
{
  public partial class SyncWithServer : XtraForm
  {
    internal static string serverRoot = "User.mdb";
    /// <summary>
    /// Six file extensions, each lowercase with a leading dot.
    /// </summary>
    private static readonly string[] masFileTypes = new string[6]
    {
      ".ag",
      ".dgs",
      ".agm",
      ".agp",
      ".agv",
      ".rpx"
    };

    /// <summary>
    /// The handlers differ only in the SelectionState they forward.
    /// </summary>
    private void HandleSyncModeNone(
      object sender,
      CellValueChangedEventArgs e)
    {
      this.UpdateButtonsState(sender, e, SelectionState.Scheme);
    }

    private void HandleSyncModeOne(
      object sender,
      CellValueChangedEventArgs e)
    {
      this.UpdateButtonsState(sender, e, SelectionState.Map);
    }

    private void HandleSyncModeTwo(
      object sender,
      CellValueChangedEventArgs e)
    {
      this.UpdateButtonsState(sender, e, SelectionState.Element);
    }

    private void HandleSyncModeFour(
      object sender,
      CellValueChangedEventArgs e)
    {
      this.UpdateButtonsState(sender, e, SelectionState.Report);
    }

    private void ResetProgressBar()
    {
      // Position is reset before hiding, so the next time the bar is shown it starts empty.
      this.progressBar.Position = 0;
      this.progressBar.Visible = false;
    }

    /// <summary>
    /// The installed module must implement IReporter, because the as-cast gives null otherwise.
    /// </summary>
    private void ReloadReporterTemplates()
    {
      (this.installedModule.Module as IReporter).TemplateDirectoryReload();
    }

    private class TimeoutWebClient : WebClient
    {
      protected override WebRequest GetWebRequest(Uri uriAddress)
      {
        WebRequest request = base.GetWebRequest(uriAddress);
        // The value is in milliseconds, so each request made through this client waits at most
        // three seconds.
        request.Timeout = 3000;
        return request;
      }
    }

    private bool MatchesCurrentConnection(RecentConnectionInfo crm_ConnectionInfo)
    {
      // All three values must match, and the string comparisons are exact and case-sensitive.
      return crm_ConnectionInfo.Host == this.hostEdit.Text && crm_ConnectionInfo.Login == this.loginEdit.Text && crm_ConnectionInfo.IsWeb == this.isWebCheck.Checked;
    }
  }
}
