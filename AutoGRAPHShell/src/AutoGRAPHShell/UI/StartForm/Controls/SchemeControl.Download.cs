using System;
using System.ComponentModel;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI.SchemesSynchronization;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout.Utils;
using DryIoc;
using ServerProtocol.Universal;

namespace AutoGRAPHShell.UI.StartForm.Controls
{
	// The two members SchemeControl.cs calls and does not hold: the download that merges the server scheme with the
	// local one, and showing how a download ended.
	public partial class SchemeControl
	{
		/// <summary>
		/// Downloads the server scheme and merges it with the scheme stored on this PC (nothing is uploaded).
		/// Like <see cref="DownloadSchemeItems"/>, the result is an empty string on success, else what went wrong.
		/// </summary>
		private void MergeDownloadSchemeItems(object sender, DoWorkEventArgs e)
		{
			var sync = new SchemesSynchronizer(SchemeInfo, AppState.AppSettings, GlobalSettings.Container.Resolve<ISchemeItemsStorage>());
			SchemeAccessResult result = sync.Synchronize(m_SchemeLoader, false, ReportProgress, resetEvent: m_CancellationToken);
			e.Result = result == SchemeAccessResult.OK ? string.Empty : result.ToString();
		}

		/// <summary>
		/// Shows how the download ended: the bar turns green on success; on a failure the bar turns red and the
		/// message is shown under the scheme; a cancelled download only empties the bar.
		/// </summary>
		private void ShowDownloadResult(RunWorkerCompletedEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new Action(() => ShowDownloadResult(e)));
				return;
			}

			if (e.Cancelled || e.Error is OperationCanceledException)
			{
				SetDataCorrectnessVisuals(false, true);
				return;
			}

			string message = e.Error != null ? e.Error.Message : Convert.ToString(e.Result);
			if (string.IsNullOrWhiteSpace(message))
			{
				SetDataCorrectnessVisuals(false, false);
				return;
			}

			SetDataCorrectnessVisuals(true, false);
			teSchemeName.Text = message;
			dxep_Status.SetError(teSchemeName, message, ErrorType.Critical);
			lci_TeSchemeName.Visibility = LayoutVisibility.Always;
		}
	}
}
