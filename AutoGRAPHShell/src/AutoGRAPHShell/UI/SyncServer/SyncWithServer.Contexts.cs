/*
 * Support types for the server synchronization form. They filter and project the sync grid items,
 * carry captured state into callbacks for download progress and batch completion, and run a
 * synchronization step that starts only when a file grid has data. Delegate-backed callbacks read
 * the form's fields directly, such as progressBar, lastSyncTime and installedModule, so they act
 * on the live form rather than on copies. The form's grid cell-change handlers all pass into
 * UpdateButtonState, tagged with a kind that identifies which grid fired. After scheme loading, a
 * prompt closes the form and can offer to open the loaded scheme.
 */
using AGInterfaces;
using AGInterfaces.Classes;
using AutoGRAPHShell.Classes;
using static AutoGRAPHShell.Classes.GlobalSettings;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.SchemesSynchronization;
using DataLoader;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.SyncServer
{
	public partial class SyncWithServer : XtraForm
	{
		/// <summary>
		/// Static, so one value is shared by every instance of the form.
		/// </summary>
		internal static string ErrorMessage = "";

		/// <summary>
		/// Fixed file names, held in one read-only array shared by all instances.
		/// </summary>
		private static readonly string[] LookupStrings = new string[]
		{
			"FastReport.dll",
			"FastReport.Bars.dll",
			"FastReport.VSPreview.dll",
			"FastReport.Editor.exe",
			"FastReport.ExpressionEditor.exe",
			"KKZSetting.exe"
		};
		/// <summary>
		/// Gives every request created by this client a 3000 ms timeout instead of the WebRequest
		/// default.
		/// </summary>
		private sealed class TimeoutWebClient : WebClient
		{
			protected override WebRequest GetWebRequest(Uri address)
			{
				WebRequest webRequest = base.GetWebRequest(address);
				// WebRequest.Timeout is in milliseconds and governs synchronous GetResponse and
				// GetRequestStream calls, which then fail with a WebException after 3 seconds.
				webRequest.Timeout = 3000;
				return webRequest;
			}
		}
		/// <summary>
		/// The static fields start as null and are filled on first use: a caller checks the field,
		/// builds a delegate over Instance's matching method, and stores it, as UpdateProgress does
		/// for ItemNumberSelector. The many IsItem* methods all return IsChecked, so each filter
		/// field selects the same items.
		/// </summary>
		[Serializable]
		private sealed class DelegateCache
		{
			public static readonly SyncWithServer.DelegateCache Instance = new SyncWithServer.DelegateCache();

			public static Func<InstalledModule, bool> ReporterModuleFilter;

			public static Func<RecentConnectionInfo, string> RecentHostSelector;

			public static Func<SyncFileItem, bool> CheckedItemFilter;

			public static Func<SyncFileItem, bool> CheckedItemFilterTwo;

			public static Func<SyncFileItem, bool> CheckedItemFilterThree;

			public static Func<SyncFileItem, bool> CheckedItemFilterFour;

			public static Func<SyncFileItem, bool> CheckedItemFilterFive;

			public static Func<SyncFileItem, bool> CheckedItemFilterSix;

			public static Func<SyncFileItem, IEnumerable<SyncFileItem>> LinkedFilesSelector;

			public static Func<SyncFileItem, int> ServerLengthSelector;

			public static Func<SyncFileItem, ResponseFileItem> ResponseItemSelector;

			public static Func<SyncFileItem, int> ItemNumberSelector;

			public static Func<SchemeOpeningResult, bool> OpenedSchemeFilter;

			public static Func<string, string, string> LineJoiner;

			public static Func<SyncFileItem, bool> CheckedItemFilterSeven;

			public static Func<SyncFileItem, string> ItemKeySelector;

			public static Func<SyncFileItem, bool> CheckedItemFilterEight;

			public static Func<SyncFileItem, string> SchemaNameSelector;

			public static Func<SyncFileItem, bool> CheckedItemFilterNine;

			public static Func<ServerMapItem, SyncFileItem> MapItemWrapper;

			public static Func<ServerSchemaItem, SyncFileItem> SchemaItemWrapper;

			public static Func<SyncFileItem, bool> SchemeItemFilter;

			public static Func<SyncFileItem, string> SchemaNameSelectorTwo;

			public static Func<SyncFileItem, bool> MapItemFilter;

			public static Func<SyncFileItem, bool> ReportItemFilter;

			public static Func<SyncFileItem, string> SchemaNameSelectorThree;

			public static Func<SyncFileItem, bool> ExtensionFilter;

			public static Func<SyncFileItem, string> SchemaNameSelectorFour;

			public static Func<string, UserItem> UserItemWrapper;

			public static Func<RecentConnectionInfo, string> RecentLoginSelector;

			internal bool IsReporterModule(InstalledModule e)
			{
				return e.Module is IReporter;
			}

			internal string GetHost(RecentConnectionInfo e)
			{
				return e.Host;
			}

			internal bool IsItemChecked(SyncFileItem e)
			{
				return e.IsChecked;
			}

			internal bool IsItemSelected(SyncFileItem e)
			{
				return e.IsChecked;
			}

			internal bool IsItemChosen(SyncFileItem e)
			{
				return e.IsChecked;
			}

			internal bool IsItemPicked(SyncFileItem e)
			{
				return e.IsChecked;
			}

			internal bool IsItemMarked(SyncFileItem e)
			{
				return e.IsChecked;
			}

			internal bool IsItemTicked(SyncFileItem e)
			{
				return e.IsChecked;
			}

			/// <summary>
			/// Union yields the item first, then its linked files, dropping duplicates by the
			/// items' default equality.
			/// </summary>
			internal IEnumerable<SyncFileItem> GetLinkedWithSelf(SyncFileItem e)
			{
				return new SyncFileItem[] { e }.Union(e.LinkedFiles);
			}

			/// <summary>
			/// A null ServerLength counts as 0, so summing sizes never fails on items whose size is
			/// unknown.
			/// </summary>
			internal int GetServerLength(SyncFileItem e)
			{
				return e.ServerLength.GetValueOrDefault();
			}

			/// <summary>
			/// Builds a response entry from the item's server path and its owner.
			/// </summary>
			internal ResponseFileItem ToResponseItem(SyncFileItem e)
			{
				ResponseFileItem responseFileItem = new ResponseFileItem();
				responseFileItem.FileName = e.ServerFullName;
				responseFileItem.User = e.Owner;
				return responseFileItem;
			}

			internal int GetItemNumber(SyncFileItem e)
			{
				return e.Index;
			}

			/// <summary>
			/// Reads the current scheme from AppState on every call, so the result follows later
			/// scheme changes.
			/// </summary>
			internal bool IsCurrentScheme(SchemeOpeningResult e)
			{
				return e.SchemeStore.GUID == AppState.AppSettings.CurrentScheme.GUID;
			}

			/// <summary>
			/// Joins two strings with the platform newline, for example "a" and "b" become "a\r\nb"
			/// on Windows.
			/// </summary>
			internal string JoinWithNewLine(string e, string f)
			{
				return e + Environment.NewLine + f;
			}

			internal bool IsItemEnabled(SyncFileItem e)
			{
				return e.IsChecked;
			}

			internal string GetItemKeyText(SyncFileItem e)
			{
				return e.UniqueId.ToString();
			}

			internal bool IsItemActive(SyncFileItem e)
			{
				return e.IsChecked;
			}

			internal string GetSchemaName(SyncFileItem e)
			{
				return e.SchemaName;
			}

			internal bool IsItemIncluded(SyncFileItem e)
			{
				return e.IsChecked;
			}

			internal SyncFileItem WrapMapItem(ServerMapItem e)
			{
				return new SyncFileItem(e);
			}

			/// <summary>
			/// Unlike WrapMapItem, this also copies the server UID into UniqueId, so schema items
			/// can be keyed by GetItemKeyText.
			/// </summary>
			internal SyncFileItem WrapSchemaItem(ServerSchemaItem e)
			{
				SyncFileItem result = new SyncFileItem(e);
				result.UniqueId = e.UID;
				return result;
			}

			internal bool IsSchemeFile(SyncFileItem e)
			{
				return e.FileType == SyncFileType.Scheme;
			}

			internal string GetSchemeSchemaName(SyncFileItem e)
			{
				return e.SchemaName;
			}

			/// <summary>
			/// EndsWith(string) is case-sensitive and culture-aware, so a name ending in ".MAP"
			/// does not match.
			/// </summary>
			internal bool IsServerFileWithSuffix(SyncFileItem e)
			{
				return e.ServerFullName.EndsWith(".map");
			}

			internal bool IsMapFile(SyncFileItem e)
			{
				return e.FileType == SyncFileType.Map;
			}

			internal string GetMapSchemaName(SyncFileItem e)
			{
				return e.SchemaName;
			}

			internal bool IsReportFile(SyncFileItem e)
			{
				return e.FileType == SyncFileType.Report;
			}

			internal string GetReportSchemaName(SyncFileItem e)
			{
				return e.SchemaName;
			}

			internal UserItem WrapUser(string e)
			{
				return new UserItem(e);
			}

			internal string GetLogin(RecentConnectionInfo e)
			{
				return e.Login;
			}
		}
		/// <summary>
		/// The cell-changed handlers differ only in the kind they pass, which lets
		/// UpdateButtonState tell the grids apart.
		/// </summary>
		private void OnCellChangedMode0(object e, CellValueChangedEventArgs f)
		{
			this.UpdateButtonState(e, f, SyncWithServer.CellChangeKind.Mode0);
		}
		private void OnCellChangedMode1(object e, CellValueChangedEventArgs f)
		{
			this.UpdateButtonState(e, f, SyncWithServer.CellChangeKind.Mode1);
		}
		private void OnCellChangedMode2(object e, CellValueChangedEventArgs f)
		{
			this.UpdateButtonState(e, f, SyncWithServer.CellChangeKind.Mode2);
		}
		private void OnCellChangedMode4(object e, CellValueChangedEventArgs f)
		{
			this.UpdateButtonState(e, f, SyncWithServer.CellChangeKind.Mode4);
		}
		/// <summary>
		/// Zeroes and hides the bar so the next transfer starts from an empty display.
		/// </summary>
		private void ResetProgress()
		{
			this.progressBar.Position = 0;
			this.progressBar.Visible = false;
		}
		/// <summary>
		/// Requires installedModule to hold an IReporter module; otherwise the as-cast yields null
		/// and the call throws.
		/// </summary>
		private void ReloadTemplates()
		{
			(this.installedModule.Module as IReporter).TemplateDirectoryReload();
		}
		/// <summary>
		/// A recent connection matches only when host, login and web mode all equal the current
		/// inputs; the string comparisons are ordinal and case-sensitive.
		/// </summary>
		private bool MatchesRecentConnection(RecentConnectionInfo e)
		{
			bool sameHost = e.Host == this.hostEdit.Text;
			if (!sameHost)
			{
				return false;
			}
			if (e.Login != this.LoginEdit.Text)
			{
				return false;
			}
			return e.IsWeb == this.WebModeCheck.Checked;
		}
		/// <summary>
		/// IsDifferentRow ignores the item and compares only the row index with the edited row's
		/// handle, so as a filter it keeps every row except the one just changed.
		/// </summary>
		private sealed class CellChangeState
		{
			public CellValueChangedEventArgs RowEventArgs;

			internal bool IsDifferentRow(SyncFileItem e, int f)
			{
				return f != this.RowEventArgs.RowHandle;
			}
		}
		private sealed class ControlStateUpdater
		{
			public SyncWithServer Owner;

			public bool IsEnabledState;

			/// <summary>
			/// The chained assignment gives the menu button and all connection inputs the same
			/// enabled value in one statement.
			/// </summary>
			internal void ApplyEnabledState()
			{
				SyncWithServer owner = this.Owner;
				owner.menuButton.Enabled = (owner.hostEdit.Enabled = (owner.portSpin.Enabled = (owner.LoginEdit.Enabled = (owner.loginEdit.Enabled = this.IsEnabledState))));
				owner.mapsGroup.Enabled = (owner.layoutGroup.Enabled = this.IsEnabledState);
				// Schemas stay disabled during a sync even when the rest of the form is enabled.
				owner.schemasGroup.Enabled = (!owner.isSyncing && this.IsEnabledState);
				owner.reportsGroup.Enabled = (!this.IsEnabledState && owner.installedModule != null);
			}
		}
		/// <summary>
		/// Drives an async void method. A StateIndex other than 0 means first entry, 0 means
		/// resuming after the await, and -2 means finished.
		/// </summary>
		[StructLayout(LayoutKind.Auto)]
		private struct SyncAsyncStateMachine : IAsyncStateMachine
		{
			public int StateIndex;

			public AsyncVoidMethodBuilder MethodBuilder;

			public SyncWithServer OwnerForm;

			private TaskAwaiter Awaiter;

			void IAsyncStateMachine.MoveNext()
			{
				int state = this.StateIndex;
				SyncWithServer syncWithServer = this.OwnerForm;
				try
				{
					TaskAwaiter awaiter;
					if (state != 0)
					{
						// Synchronization runs only if at least one of the three grids has a data
						// source; otherwise the method completes at once.
						bool hasData = syncWithServer.changedFiles.DataSource != null || syncWithServer.localFiles.DataSource != null || syncWithServer.missingFiles.DataSource != null;
						if (hasData)
						{
							// Web mode awaits SynchronizeFilesAsync, while the other mode calls
							// PrepareFileLists synchronously.
							if (syncWithServer.WebModeCheck.Checked)
							{
								awaiter = syncWithServer.SynchronizeFilesAsync().GetAwaiter();
								if (!awaiter.IsCompleted)
								{
									this.StateIndex = 0;
									this.Awaiter = awaiter;
									// Stores the awaiter and state 0 before suspending, so the
									// continuation's MoveNext call takes the resume branch.
									this.MethodBuilder.AwaitUnsafeOnCompleted(ref awaiter, ref this);
									return;
								}
								awaiter.GetResult();
							}
							else
							{
								syncWithServer.PrepareFileLists();
							}
						}
					}
					else
					{
						// Clears the saved awaiter before reading its result, so GetResult
						// rethrows any failure of SynchronizeFilesAsync into the catch below.
						awaiter = this.Awaiter;
						this.Awaiter = default(TaskAwaiter);
						this.StateIndex = -1;
						awaiter.GetResult();
					}
				}
				catch (System.Exception exception)
				{
					this.StateIndex = -2;
					// With AsyncVoidMethodBuilder, the exception is raised on the captured
					// synchronization context, which on a WinForms form is the UI thread.
					this.MethodBuilder.SetException(exception);
					return;
				}
				this.StateIndex = -2;
				this.MethodBuilder.SetResult();
			}
			[DebuggerHidden]
			void IAsyncStateMachine.SetStateMachine(IAsyncStateMachine stateMachine)
			{
				this.MethodBuilder.SetStateMachine(stateMachine);
			}
		}
		/// <summary>
		/// Binds the form to one batch of items, so the progress callback and the completion
		/// continuation both work on the same array.
		/// </summary>
		private sealed class BatchSyncContext
		{
			public SyncWithServer OwnerForm;

			public SyncFileItem[] Items;

			/// <summary>
			/// Only the name and the two sizes are passed on; repositoryItemIndex and userParam are
			/// ignored.
			/// </summary>
			internal bool IsSyncItem(string formName, int repositoryItemIndex, int receivedSize, int fileSize, object userParam)
			{
				return this.OwnerForm.HandleDownloadProgress(formName, receivedSize, fileSize, this.Items);
			}

			internal void OnFilesLoaded(Task<IEnumerable<GetFileItem>> t)
			{
				this.OwnerForm.ApplyDownloadedFiles(t, this.Items);
			}
		}
		private sealed class ProgressUpdateContext
		{
			public string ServerName;

			public SyncWithServer OwnerForm;

			public SyncFileItem[] Files;

			internal bool MatchesServerName(SyncFileItem item)
			{
				return item.ServerFullName == this.ServerName;
			}

			/// <summary>
			/// The position is the sum of the files' Index values, and the rate is position divided
			/// by seconds since lastSyncTime. For example, a position of 204800 after 10 s gives
			/// 20480 per second, shown as "20" KB/s. With a Maximum of 409600, the time left is
			/// 204800 / 20480 = 10 s.
			/// </summary>
			internal void UpdateProgress()
			{
				double bytesPerSecond = 0.0;
				ProgressBarControl progressBarControl = this.OwnerForm.progressBar;
				string text = this.ServerName;
				progressBarControl.Text = text;
				Func<SyncFileItem, int> selector = SyncWithServer.DelegateCache.ItemNumberSelector;
				if (selector == null)
				{
					selector = new Func<SyncFileItem, int>(SyncWithServer.DelegateCache.Instance.GetItemNumber);
					SyncWithServer.DelegateCache.ItemNumberSelector = selector;
				}
				int progressPosition = this.Files.Sum(selector);
				this.OwnerForm.progressBar.Position = progressPosition;
				DateTime now = DateTime.Now;
				TimeSpan elapsed = now.Subtract(this.OwnerForm.lastSyncTime);
				bytesPerSecond = (double)progressPosition / elapsed.TotalSeconds;
				this.OwnerForm.progressBar.ToolTip = string.Format(CommonFields.str_KBSec, (bytesPerSecond / 1024.0).ToString("F0", CultureInfo.InvariantCulture));
				// Stops before estimating time left when no progress has been made, which avoids
				// dividing by a zero rate.
				if (bytesPerSecond <= 0.0)
				{
					return;
				}
				TimeSpan remaining = TimeSpan.FromSeconds((double)(this.OwnerForm.progressBar.Properties.Maximum - progressPosition) / bytesPerSecond);
				// TimeSpan.Seconds is only the 0–59 seconds part, so an estimate of exactly 60 s
				// has Seconds 0 and clears the label.
				this.OwnerForm.statusLabel.Text = ((remaining.Seconds > 0) ? string.Format(CommonFields.str_Remaining, TimeSpanExtensions.ToReadableString(remaining)) : string.Empty);
			}
		}
		private sealed class SchemeOpenPrompt
		{
			public List<SchemeOpeningResult> OpenedSchemes;

			public SyncWithServer OwnerForm;

			/// <summary>
			/// Closes the form and refreshes the local scheme list first. It then offers to open a
			/// scheme only when exactly one scheme was opened and its GUID is among the included
			/// schemes. On Yes, it imports that scheme in copy mode.
			/// </summary>
			internal void PromptOpenScheme()
			{
				SyncWithServer.SchemeGuidMatcher matcher = new SyncWithServer.SchemeGuidMatcher();
				this.OwnerForm.Hide();
				this.OwnerForm.Close();
				AppState.AppSettings.RefreshLocalSchemesList();
				if (this.OpenedSchemes.Count != 1)
				{
					return;
				}
				matcher.SchemeGuid = this.OpenedSchemes[0].SchemeStore.GUID;
				AGScheme aGScheme = AppState.AppSettings.includedSchemes.FirstOrDefault(new Func<AGScheme, bool>(matcher.MatchesGuid));
				if (aGScheme == null)
				{
					return;
				}
				if (XtraMessageBox.Show(this.OwnerForm, this.OwnerForm.str_OpenSchemeQuestion + StringDecoder.DecodeString("", 60952) + aGScheme.Name + StringDecoder.DecodeString("", 57698), this.OwnerForm.str_FileLoaded, MessageBoxButtons.YesNo) != DialogResult.Yes)
				{
					return;
				}
				AppState.ImportSchemeAsync(aGScheme.GUID, SchemeOpenMode.WithCopy, null);
			}
		}
		/// <summary>
		/// Holds the downloaded file and links to the prompt, so nested callbacks can reach both
		/// the file and the form.
		/// </summary>
		private sealed class FileNameMatcher
		{
			public GetFileItem FileItem;

			public SyncWithServer.SchemeOpenPrompt Parent;

			internal bool MatchesFileName(SyncFileItem item)
			{
				return item.ServerFullName == this.FileItem.FileName;
			}
		}
		private sealed class FileTransferState
		{
			public string FilePath;

			public SyncWithServer.FileNameMatcher Parent;

			/// <summary>
			/// Reaches the form through two Parent links for the text, but writes to the global
			/// AppSettings progress bar, not the form's own bar.
			/// </summary>
			internal void ShowUnpackStatus()
			{
				AppState.AppSettings.progressBar.Text = this.Parent.Parent.OwnerForm.str_FileUnpacking + Path.GetFileName(this.FilePath);
			}
		}
		private sealed class SchemeGuidMatcher
		{
			public Guid SchemeGuid;

			internal bool MatchesGuid(AGScheme ast)
			{
				return ast.GUID == this.SchemeGuid;
			}
		}
		/// <summary>
		/// The lookup item's Value must hold a boxed ServerErrorCode, or a value of its underlying
		/// type, or the unboxing cast throws InvalidCastException.
		/// </summary>
		private sealed class ErrorCodeMatcher
		{
			public DataLoader.DataLoaderException Exception;

			internal bool MatchesErrorCode(LookUpEditItem eui)
			{
				return (ServerErrorCode)eui.Value == this.Exception.ErrorCode;
			}
		}
		private sealed class LoaderErrorInfo
		{
			public LookUpEditItem LookupItem;

			public SyncWithServer.ErrorCodeMatcher Parent;

			/// <summary>
			/// Shows the matching lookup item's display text when an error code matched, and
			/// otherwise falls back to the exception's own message.
			/// </summary>
			internal void ShowErrorMessage()
			{
				XtraMessageBox.Show((this.LookupItem != null) ? this.LookupItem.Display : ((System.Exception)this.Parent.Exception).Message);
			}
		}
		/// <summary>
		/// Captures one exception so its message can be shown later from a delegate.
		/// </summary>
		private sealed class ExceptionDisplay
		{
			public System.Exception Error;

			internal void ShowMessage()
			{
				XtraMessageBox.Show(this.Error.Message);
			}
		}
		private sealed class ExceptionMessageBox
		{
			public System.Exception Error;

			internal void ShowExceptionText()
			{
				XtraMessageBox.Show(this.Error.Message);
			}
		}
		[StructLayout(LayoutKind.Auto)]
		private partial struct LoadAsyncStateMachine : IAsyncStateMachine
		{
			/// <summary>
			/// Fields of an async Task method that persist across awaits. State is the resume
			/// point, Builder completes the returned Task, and Owner is the form the method works
			/// on.
			/// </summary>
			public int State;

			public AsyncTaskMethodBuilder Builder;

			public SyncWithServer Owner;

			private string ImportName;

			private string[] ImportNames;

			private string[] ExportNames;

			private string[] ExportPaths;

			/// <summary>
			/// Step, together with the name arrays, keeps loop progress across suspensions, so a
			/// resumed call continues where it stopped.
			/// </summary>
			private int Step;

			private TaskAwaiter Awaiter;
		}
	}
}
