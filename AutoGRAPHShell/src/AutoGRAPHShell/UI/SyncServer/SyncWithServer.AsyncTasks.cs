/*
 * Sends the names of the selected changed schemes and local map files to the server's sync
 * endpoint, and defines small classes that carry values into the form's callbacks and predicates.
 * SynchronizeAsync reads the selected names from changedFiles and localFiles and sends every
 * scheme name first, then every map name. Each send is awaited before the next one starts. The
 * local scheme list is refreshed once, between the two groups. SyncResultClosure.ApplyEnumResult
 * replaces the four file lists with the contents of a server enumeration.
 */
using AGInterfaces.Classes;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.SchemesSynchronization;
using DataLoader;
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace AutoGRAPHShell.UI.SyncServer
{
	public partial class SyncWithServer : XtraForm
	{
		/// <summary>
		/// Owner must be set before any method runs, because all three methods read strings or
		/// lists from it.
		/// </summary>
		private sealed class SyncResultClosure
		{
			public SyncWithServer Owner;

			public SchemaOperationResult OperationResult;

			public ServerSchemaEnumResult EnumResult;

			internal void ShowOperationError()
			{
				// Falls back to the invalid-response text when there is no result or its msg is
				// null or empty.
				string message = OperationResult != null && !string.IsNullOrEmpty(OperationResult.msg) ? OperationResult.msg : Owner.str_InvalidResponse;
				XtraMessageBox.Show(UserLookAndFeel.Default, string.Format(Owner.str_Error, message));
			}

			internal void ShowInvalidResponse()
			{
				XtraMessageBox.Show(UserLookAndFeel.Default, string.Format(Owner.str_Error, Owner.str_InvalidResponse));
			}

			internal void ApplyEnumResult()
			{
				// Maps fill localFiles and schemas fill changedFiles, while the other two lists
				// are emptied; EnumResult must be non-null here.
				Owner.localFiles.SyncFiles = EnumResult.Maps.Select(map => DelegateCache.Instance.WrapMapItem(map)).ToArray();
				Owner.changedFiles.SyncFiles = EnumResult.Schemas.Select(schema => DelegateCache.Instance.WrapSchemaItem(schema)).ToArray();
				Owner.pageModuleFiles.SyncFiles = new SyncFileItem[0];
				Owner.missingFiles.SyncFiles = new SyncFileItem[0];
				Owner.SaveRecentConnection();
			}
		}

		private sealed class MruItemClosure
		{
			public AddingMRUItemEventArgs Args;

			internal bool MatchesMruItem(RecentConnectionInfo info)
			{
				return info.Host == (string)Args.Item;
			}
		}

		private sealed class HostMatchClosure
		{
			public string Host;

			internal bool MatchesHost(RecentConnectionInfo info)
			{
				return info.Host == Host;
			}
		}

		private sealed class ConnectionMatchClosure
		{
			public string Host;

			public string Login;

			public bool IsWeb;

			internal bool MatchesConnection(RecentConnectionInfo info)
			{
				return info.Host == Host && info.Login == Login && info.IsWeb == IsWeb;
			}
		}

		private sealed class SchemeLoadClosure
		{
			public global::AutoGRAPHShell.SchemeStorage.ISchemeStorage SchemeStorage;

			internal SchemeOpeningResult LoadScheme(AGScheme scheme)
			{
				return SchemeStorage.Load(scheme.GUID);
			}
		}

		/// <summary>
		/// The base values are powers of two (1, 2, 4), and each alias reuses one of them, so
		/// LocalFiles equals Maps (1) and ChangedFiles equals None (0).
		/// </summary>
		private enum CellChangeKind
		{
			None = 0,
			Maps = 1,
			Schemes = 2,
			Files = 4,
			// the names the list handlers pass (one per list, by the same values)
			Mode0 = None,
			ChangedFiles = None,
			Mode1 = Maps,
			LocalFiles = Maps,
			Mode2 = Schemes,
			Mode4 = Files
		}

		private async Task SynchronizeAsync()
		{
			try
			{
				// It is paired with SetBusyState(true) in the finally block, so the form's state
				// is restored even if an upload throws.
				SetBusyState(false);
				string syncUrl = HttpExtenders.BuildEndpointUrl(hostEdit.Text, (int)portSpin.Value, "/api/sync");
				string[] selectedChanged = (from item in changedFiles.SyncFiles ?? new SyncFileItem[0]
					where item.IsSelected
					select item.name).ToArray();
				if (selectedChanged == null)
				{
					selectedChanged = new string[0];
				}
				string[] changedFileNames = selectedChanged;
				string[] selectedLocal = (from item in localFiles.SyncFiles ?? new SyncFileItem[0]
					where item.IsSelected
					select item.name).ToArray();
				if (selectedLocal == null)
				{
					selectedLocal = new string[0];
				}
				string[] localFileNames = selectedLocal;
				// When nothing is selected in either list, nothing is logged or sent.
				if (changedFileNames.Any() || localFileNames.Any())
				{
					LogSelectedFiles();
					string[] changedFilesToSend = changedFileNames;
					foreach (string fileName in changedFilesToSend)
					{
						// Each upload is awaited in turn, so requests go out in list order and an
						// exception stops all later ones.
						await ProcessSchemeAsync(syncUrl, fileName);
					}
					if (changedFileNames.Any())
					{
						// This runs once after all scheme uploads rather than once per file, and
						// only when at least one scheme was sent.
						global::AppState.AppSettings.RefreshLocalSchemesList();
					}
					string[] localFilesToSend = localFileNames;
					foreach (string localFileName in localFilesToSend)
					{
						await SendFileAsync(syncUrl, localFileName);
					}
				}
			}
			finally
			{
				SetBusyState(true);
			}
		}

		private async Task ProcessSchemeAsync(string url, string key)
		{
			await UploadDataAsync(url, "X-SCHEMEFILENAME", key);
		}

		private async Task SendFileAsync(string url, string key)
		{
			await UploadDataAsync(url, "X-MAPFILENAME", key);
		}

		/// <summary>
		/// Sends an HTTP POST with an empty body, so the server learns the target file only from
		/// the named header, for example X-MAPFILENAME set to the map name.
		/// </summary>
		private async Task UploadDataAsync(string address, string headerName, string headerValue)
		{
			WebClient wc = new WebClient();
			wc.AddStandardHeaders(LoginEdit.Text, loginEdit.Text);
			wc.Headers.Add(headerName, headerValue);
			wc.DownloadProgressChanged += OnDownloadProgressChanged;
			wc.UploadDataCompleted += OnUploadDataCompleted;
			await wc.UploadDataTaskAsync(new Uri(address), new byte[0]);
		}
	}
}
