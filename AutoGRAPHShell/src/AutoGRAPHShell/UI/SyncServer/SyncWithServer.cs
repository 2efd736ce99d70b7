/*
 * Lets the user synchronise files with a server, either through an IDataLoader connection or, in
 * web mode, by an HTTP request. StartSynchronization cancels any earlier run, builds the loader
 * and a SchemeSynchronizer, then starts loading the server version, the user list and the file
 * lists. Results come back on the UI thread through continuations. PrepareFileLists later gathers
 * the ticked files and downloads them through the same dataLoader, so it relies on
 * StartSynchronization having run first. CloseAfterSync signals busyEvent, which PrepareFileLists
 * resets at the start of each transfer.
 */
using AGInterfaces;
using AGInterfaces.Classes;
using AutoGRAPHShell;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Classes;
using DataLoader;
using ServerVersion = DataLoader.ServerVersion;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AutoGRAPHShell.Extenders;
using System.Linq;

using GlobalSettings = AutoGRAPHShell.Classes.GlobalSettings;

namespace AutoGRAPHShell.UI.SyncServer
{
	public partial class SyncWithServer : XtraForm
	{
		private void StartSynchronization(object e, EventArgs f)
		{
			this.folderLookup.EditValue = null;
			this.users.Clear();
			// The earlier source is cancelled, not disposed; Cancel(false) runs every registered
			// callback and gathers their exceptions instead of stopping at the first.
			CancellationTokenSource previousCancellation = this.cancellationSource;
			if (previousCancellation != null)
			{
				previousCancellation.Cancel(false);
			}
			this.menuButton.Enabled = false;
			this.isSyncing = this.WebModeCheck.Checked;
			if (!this.WebModeCheck.Checked)
			{
				this.cancellationSource = new CancellationTokenSource();
				CancellationToken cancellationToken = this.cancellationSource.Token;
				// The login and password come from LoginEdit and loginEdit as they stand; the
				// proxy provider wraps the created loader before it is stored.
				this.dataLoader = ((AGInterfaces.UI.IAutoGRAPHShell)this.autoGraphShell).ProxyProvider.AttachProxy(DataLoaderFactory.Create(ServerVersion.Current, this.hostEdit.Text, (int)this.portSpin.Value, this.LoginEdit.Text, this.loginEdit.Text, false), ProxyTarget.DataLoader);
				this.dataLoader.ConnectionTimeout = 3000;
				IDataLoader loader = this.dataLoader;
				string schemesFolder = GlobalSettings.schemesFolder;
				string olddevicesFolder = GlobalSettings.olddevicesFolder;
				string oldgeoFencesFolder = GlobalSettings.oldgeoFencesFolder;
				string olddriversFolder = GlobalSettings.olddriversFolder;
				string oldtasksFolder = GlobalSettings.oldtasksFolder;
				string oldimplementsFolder = GlobalSettings.oldimplementsFolder;
				string commonFolder = GlobalSettings.commonDataFolder;
				char dSC = GlobalSettings.DSC;
				// Joins the common data folder and the GlobalSettings.DSC separator, so the
				// synchroniser gets a path that already ends in the separator.
				string commonFolderWithSeparator = commonFolder + "" + dSC.ToString();
				// With no installed module the template path is an empty string.
				string basicTemplatePath = this.installedModule != null ? (this.installedModule.Module as IReporter).GetBasicTemplatePath() : string.Empty;
				string desktopsFolder = GlobalSettings.desktopsFolder;
				SchemeSynchronizer schemeSync = new SchemeSynchronizer(loader, schemesFolder, olddevicesFolder, oldgeoFencesFolder, olddriversFolder, oldtasksFolder, oldimplementsFolder, commonFolderWithSeparator, basicTemplatePath, desktopsFolder, this.str_Error, this);
				try
				{
					// Each continuation is scheduled on the UI synchronisation context, so the
					// handlers can touch controls. The catch only sees exceptions thrown while the
					// tasks are being started; failures inside the tasks reach the handlers.
					this.dataLoader.GetServerVersionAsync().ContinueWith(new Action<Task<Version>>(this.ShowVersionTooltip), TaskScheduler.FromCurrentSynchronizationContext());
					this.dataLoader.GetUsersAsync(cancellationToken).ContinueWith(new Action<Task<IEnumerable<string>>>(this.OnUsersLoaded), TaskScheduler.FromCurrentSynchronizationContext());
					schemeSync.LoadFileListAsync(null).ContinueWith(new Action<Task<SyncSelection>>(this.OnSyncFilesLoaded), TaskScheduler.FromCurrentSynchronizationContext());
				}
				catch (Exception exception)
				{
					this.SetBusyState(true);
					this.menuButton.ToolTip = string.Empty;
					if (this.IsHandleCreated)
					{
						XtraMessageBox.Show(UserLookAndFeel.Default, exception.Message);
					}
				}
				return;
			}
			else
			{
				// In web mode an empty body is posted to the schema endpoint, and the reply is
				// handled in OnUploadCompleted.
				string url = HttpExtenders.BuildEndpointUrl(this.hostEdit.Text, (int)this.portSpin.Value, SchemaDownloadPath);
				TimeoutWebClient client = new TimeoutWebClient();
				HttpExtenders.AddStandardHeaders(client, this.LoginEdit.Text, this.loginEdit.Text);
				client.UploadDataCompleted += this.OnUploadCompleted;
				client.UploadDataAsync(new Uri(url), new byte[0]);
				this.SetBusyState(true);
				this.folderLookup.Enabled = false;
				return;
			}
		}

		private void CloseAfterSync(object e, EventArgs f)
		{
			bool syncEnabled = this.syncButton.Enabled;
			if (!syncEnabled)
			{
				this.busyEvent.Set();
				// Sleep(0) gives up the rest of the time slice, so a thread waiting on busyEvent
				// can run before the form closes.
				Thread.Sleep(0);
			}
			base.Close();
		}

		private void PrepareFileLists()
		{
			BatchSyncContext context = new BatchSyncContext();
			context.OwnerForm = this;
			// Only ticked items from the changed, local and missing lists go on; if none are
			// ticked, the form simply closes.
			SyncFileItem[] tickedItems = Enumerable.Where<SyncFileItem>(EnumerableExtenders.Concat<SyncFileItem>(new IEnumerable<SyncFileItem>[] { this.changedFiles.SyncFiles, this.localFiles.SyncFiles, this.missingFiles.SyncFiles }), DelegateCache.Instance.IsItemTicked).ToArray<SyncFileItem>();
			if (!tickedItems.Any<SyncFileItem>())
			{
				base.Close();
				return;
			}
			this.SetBusyState(false);
			// Each ticked item is expanded through GetLinkedWithSelf with no duplicate removal, so
			// one tick can add several entries.
			context.Items = Enumerable.ToArray<SyncFileItem>(Enumerable.SelectMany<SyncFileItem, SyncFileItem>(tickedItems, DelegateCache.Instance.GetLinkedWithSelf));
			this.progressBar.Position = 0;
			// Progress is measured in server length; for example, two items of 100 and 300 give a
			// Maximum of 400.
			this.progressBar.Properties.Maximum = Enumerable.Sum<SyncFileItem>(context.Items, DelegateCache.Instance.GetServerLength);
			this.progressBar.Visible = true;
			SyncFileItem[] items = context.Items;
			for (int i = 0; i < items.Length; i++)
			{
				// Each item's Index starts at zero before the transfer begins.
				items[i].Index = 0;
			}
			this.lastSyncTime = DateTime.Now;
			this.busyEvent.Reset();
			this.LogSelectedFiles();
			IDataLoader loader = this.dataLoader;
			ResponseFileItem[] responseItems = Enumerable.ToArray<ResponseFileItem>(Enumerable.Select<SyncFileItem, ResponseFileItem>(context.Items, DelegateCache.Instance.ToResponseItem));
			// No scheduler is given here, so OnFilesLoaded runs on TaskScheduler.Current rather
			// than the UI context used above, and context.IsSyncItem receives the per-file
			// progress.
			loader.GetFileAsync(responseItems, new FileProgressDelegate(context.IsSyncItem)).ContinueWith(new Action<Task<IEnumerable<GetFileItem>>>(context.OnFilesLoaded));
		}
	}
}
