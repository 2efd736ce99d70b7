/*
 * Drives the server synchronization dialog's event handling and keeps its list of recent
 * connections. Closing the server lookup builds a SchemeSynchronizer and loads the file list in
 * the background. The continuation runs on the UI synchronization context and fills the four file
 * lists. An upload reply is parsed first as SharpSerializer XML and then as JSON; a successful
 * schema listing goes to Diff. Recent connections are loaded from, and saved to, a store in the
 * user data folder, keyed by this form's full type name. The login and host MRU editors are
 * refilled from that store.
 */
using AGInterfaces;
using AGInterfaces.Classes;
using AutoGRAPHShell.Classes;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Classes;
using AutoGRAPHShell.UI.Extenders;
using DataLoader;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout.Utils;
using DryIoc;
using Newtonsoft.Json;
using NLog;
using Polenter.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

using GlobalSettings = AutoGRAPHShell.Classes.GlobalSettings;

namespace AutoGRAPHShell.UI.SyncServer
{
    public partial class SyncWithServer
    {
        #region C

        /// <summary>
        /// Handles the server reply to an upload; a cancelled upload or a disposed form ends it
        /// with no message.
        /// </summary>
        private void OnUploadCompleted(object sender, UploadDataCompletedEventArgs e)
        {
            if (e.Cancelled) return;
            if (IsDisposed || Disposing) return;

            // A transport error is shown as it is, and no attempt is made to parse the reply.
            if (e.Error != null)
            {
                SetBusyState(true);
                XtraMessageBox.Show(e.Error.getExMessage(), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            SchemaOperationResult result = null;
            try
            {
                // The reply bytes are first read as a SharpSerializer XML document; any failure
                // falls through to the JSON attempt below.
                result = new SharpSerializer(GlobalSettings.serializerXmlSettings).Deserialize(new MemoryStream(e.Result)) as SchemaOperationResult;
            }
            catch
            {
                try
                {
                    // Converting UTF-8 to the system default code page and decoding with that page
                    // gives the text back; characters the default page cannot hold are replaced.
                    var resultJson = Encoding.Default.GetString(Encoding.Convert(
                        Encoding.UTF8, Encoding.Default, e.Result));
                    // The JSON fallback always deserializes as ServerSchemaEnumResult; a failure
                    // leaves result null, which the check below reports.
                    result = SyncOperation.SettingsSerializer.Deserialize(new JsonTextReader(new StringReader(resultJson)), typeof(ServerSchemaEnumResult)) as SchemaOperationResult;
                }
                catch(Exception ex)
                {
                    Trace.WriteLine(@"Couldn't process server response: " + ex.Message);
                    GlobalSettings.Container.WithCurrentScope(GlobalSettings.Container.CurrentScope).Resolve<ILogger>().Warn(@"Couldn't process server response: " + ex.Message);
                }
            }

            // Busy state is reset on every path past this point, whether or not parsing succeeded.
            SetBusyState(true);

            if (result == null || !result.ok)
            {
                // A null result shows an empty message, because errorInfo is only read through the
                // null-conditional operator.
                Invoke(new Action(() => XtraMessageBox.Show(result?.errorInfo ?? string.Empty, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information)));
                return;
            }

            // Only a ServerSchemaEnumResult can be diffed; any other successful result type is
            // reported as an error.
            var res = result as ServerSchemaEnumResult;

            if (res != null)
                Invoke(new Action(() => Diff(res)));
            else
                Invoke(new Action(() => XtraMessageBox.Show(@"Error processing server response.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error)));
        }

        /// <summary>
        /// Continuation of LoadFileListAsync; it always runs on the UI thread because it was
        /// scheduled with the current synchronization context.
        /// </summary>
        private void OnSyncFilesLoaded(Task<SyncSelection> task)
        {
            // Busy state is reset before the early returns, so a cancelled load still leaves the
            // form usable.
            SetBusyState(true);

            if (task.IsCanceled) return;
            if (IsDisposed || Disposing) return;

            // Server info is refreshed even when the task faulted, so it matches the connection
            // just tried.
            serverInfo = dataLoader.GetServerInfo();

            var exception = task.TaskException();
            if (exception != null)
            {
                XtraMessageBox.Show(string.Format(str_Error, exception.Message), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Each list takes one kind of file, sorted by its schema name; scheme files are also
            // limited to server files that carry a suffix.
            changedFiles.SyncFiles = task.Result.SyncFiles.Where(IsSchemeFile).OrderBy(GetSchemeSchemaName)
                .Where(IsServerFileWithSuffix).ToArray();
            localFiles.SyncFiles = task.Result.SyncFiles.Where(IsMapFile).OrderBy(GetMapSchemaName)
                .ToArray();
            // This list is always emptied on a new load; no files are routed to it here.
            pageModuleFiles.SyncFiles = new SyncFileItem[0];
            missingFiles.SyncFiles = task.Result.SyncFiles.Where(IsReportFile).OrderBy(GetReportSchemaName).ToArray();

            // The connection is remembered only after a load that did not fault.
            SaveRecentConnection();
        }

        /// <summary>
        /// Rebuilds the user list for the folder lookup; a faulted or empty result leaves the
        /// lookup disabled.
        /// </summary>
        private void OnUsersLoaded(Task<IEnumerable<string>> task)
        {
            users.Clear();

            if (task.IsFaulted)
            {
                folderLookup.Enabled = false;
                return;
            }

            var loginsArray = task.Result.ToArray();

            if (!loginsArray.Any())
            {
                folderLookup.Enabled = false;
                return;
            }

            // The typed login is put first when the server did not return it. For example, logins
            // a and b with typed text c give c, a, b.
            if (!loginsArray.Contains(LoginEdit.Text))
                users.Add(new UserItem(LoginEdit.Text));

            users.AddRange(loginsArray.Select(l => new UserItem(l)));
            folderLookup.Properties.TreeList.RefreshDataSource();
            folderLookup.Enabled = true;
            folderLookup.Focus();
        }

        /// <summary>
        /// Enter triggers the menu button; suppressing the key press stops the editor from also
        /// handling it.
        /// </summary>
        private void OnEditKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = true;
                e.Handled = true;

                menuButton.PerformClick();
            }
        }

        private void OnKeepCheckChanged(object sender, EventArgs e)
        {
            var chk = (CheckEdit)sender;
            // The layout group is hidden while the box is checked and shown while it is not.
            layoutGroup.Visibility = chk.Checked ? LayoutVisibility.Never : LayoutVisibility.Always;

            ApplyRecentConnection(LoginEdit.Text, chk.Checked);
        }

        /// <summary>
        /// Cancels adding a host to the MRU list when a saved connection already uses that host, so
        /// each host appears once.
        /// </summary>
        private void OnAddingRecentItem(object sender, AddingMRUItemEventArgs e)
        {
            if (recentConnections.Any(c => c.host == GetHostName(e.NewItem as string)))
                e.Cancel = true;
        }

        /// <summary>
        /// Changing the host refills the login list for that host.
        /// </summary>
        private void OnRecentSelectionChanged(object sender, EventArgs e)
        {
            var value = (string)((MRUEdit)sender).SelectedItem;
            FillRecentItems(value, WebModeCheck.Checked);
        }

        /// <summary>
        /// Picking an entry by index applies it directly.
        /// </summary>
        private void OnRecentSelectedIndexChanged(object sender, EventArgs e)
        {
            var value = (string)((MRUEdit)sender).SelectedItem;
            ApplyRecentConnection(value, WebModeCheck.Checked);
        }

        /// <summary>
        /// Removal only takes effect while the remember-password box is checked; it removes the
        /// form's current connection from the store, the in-memory list and the login items.
        /// </summary>
        private void OnRemoveRecentClicked(object sender, EventArgs e)
        {
            if (rememberPasswordCheck.Checked)
            {
                var connection = CreateConnectionFromForm();

                RecentStorageExtenders.RemoveValues(recentStorage, GetType().FullName, connection, true);
                recentConnections.Remove(connection);

                LoginEdit.Properties.Items.Remove(LoginEdit.Text);
            }
        }

        private void OnServerCloseUp(object sender, CloseUpEventArgs e)
        {
            // A rejected close-up leaves the file lists unchanged.
            if (!e.AcceptValue) return;

            var treeListLookUpEdit = (TreeListLookUpEdit)sender;

            // The basic template path is empty when no reporting module is installed.
            var synchronizer = new SchemeSynchronizer(
                dataLoader,
                GlobalSettings.schemesFolder,
                GlobalSettings.olddevicesFolder,
                GlobalSettings.oldgeoFencesFolder,
                GlobalSettings.olddriversFolder,
                GlobalSettings.oldtasksFolder,
                GlobalSettings.oldimplementsFolder,
                GlobalSettings.commonDataFolder + "\\" + GlobalSettings.DSC,
                installedModule != null ? (installedModule.Module as IReporter).GetBasicTemplatePath() : string.Empty,
                GlobalSettings.desktopsFolder,
                str_Error,
                this);

            // The matching SetBusyState(true) call is made in OnSyncFilesLoaded.
            SetBusyState(false);

            // Refreshing first makes EditValue reflect the node just chosen before it is passed as
            // the folder.
            treeListLookUpEdit.RefreshEditValue();

            synchronizer.LoadFileListAsync(treeListLookUpEdit.EditValue as string)
                .ContinueWith(OnSyncFilesLoaded, TaskScheduler.FromCurrentSynchronizationContext());
        }

        /// <summary>
        /// Makes the popup exactly as wide as the editor.
        /// </summary>
        private void OnServerPopupOpening(object sender, CancelEventArgs e)
        {
            var tl = (TreeListLookUpEdit)sender;
            tl.Properties.PopupFormWidth = tl.Width;
        }
        #endregion

        #region R
        private IEnumerable<RecentConnectionInfo> LoadRecentConnections()
        {
            // The loaded store is kept in a field so that later saves and removals write to the
            // same object.
            recentStorage = RecentStorageExtenders.Load(GlobalSettings.userDataFolder + "\\UrlsLoginsMRU.bin");
            var values = RecentStorageExtenders.GetValues(recentStorage, GetType().FullName);
            return values;
        }
        #endregion

        #region S
        /// <summary>
        /// Nothing is stored unless remember-password is checked.
        /// </summary>
        private void SaveRecentConnections()
        {
            if (rememberPasswordCheck.Checked)
            {
                var value = CreateConnectionFromForm();
                RecentStorageExtenders.SetValues(recentStorage, GetType().FullName, value, true);
            }
        }
        #endregion

        #region F
        /// <summary>
        /// Fills the login list with the saved entries for the host in value and applies the first
        /// one; an unknown host clears both login editors.
        /// </summary>
        private void FillRecentItems(string value, bool needFillInfo)
        {
            // With no saved connections the login list is left as it is.
            if (!recentConnections.Any()) return;

            var info = recentConnections.Where(c => c.host == GetHostName(value)).ToArray();
            var strarr = info.Select(i => i.ToString() as object).ToArray();
            if (info.Any())
            {
                LoginEdit.Properties.Items.Clear();
                LoginEdit.Properties.Items.AddRange(strarr);
                LoginEdit.SelectedIndex = 0;
                ApplyRecentConnection(LoginEdit.Text, needFillInfo);
            }
            else
            {
                LoginEdit.Text = null;
                loginEdit.Text = null;
                LoginEdit.Properties.Items.Clear();
                LoginEdit.SelectedIndex = -1;
            }
        }
        #endregion
    }
}
