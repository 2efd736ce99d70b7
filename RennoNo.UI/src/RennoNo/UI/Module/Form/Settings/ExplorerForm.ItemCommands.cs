/*
 * Implements the explorer grid's column layout, custom sort comparisons, empty-list text and the
 * commands that add, edit, remove, export, activate and download items. The commands act on the
 * folder shown in DirectoryDataSource, the rows in SelectedRowHandles and the items from AllItems.
 * Server edits go into explorerItems, and download tasks go to taskProvider. The custom comparers
 * set e.Handled only when they decide an order, so a tie leaves the pair to whatever comparison
 * runs next.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Localization;
using AGInterfaces.UI;
using RennoNo.UI.Module.Form.ExplorerItems;
using ServerProtocol;
using ServerProtocol.Structure;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraBars;

namespace RennoNo.UI.Module.Form.Settings
{
    public sealed partial class ExplorerForm : ModuleControl
    {
        private void SetColumnVisibility(ColumnVisibilityMode mode)
        {
            // Grouping is cleared and every column matching IsGrouping is hidden with VisibleIndex
            // -1 before the mode's own columns are shown; None stops after this reset.
            gridView.ClearGrouping();
            foreach (var column in gridView.Columns.Where(IsGrouping))
                column.VisibleIndex = -1;
            if (mode == ColumnVisibilityMode.None) return;
            // Columns.Count is past every visible index, so each assignment places its column
            // after those already shown, in the order assigned.
            var position = gridView.Columns.Count;
            switch (mode)
            {
                case ColumnVisibilityMode.Files:
                    dateColumn.VisibleIndex = position;
                    directoryColumn.VisibleIndex = position;
                    countColumn.VisibleIndex = position;
                    ownerColumn.VisibleIndex = position;
                    break;
                case ColumnVisibilityMode.Devices:
                    countColumn2.VisibleIndex = position;
                    lastSeenColumn.VisibleIndex = position;
                    fileCountColumn.VisibleIndex = position;
                    break;
            }
        }

        /// <summary>
        /// Matches menu items by a GridStringId stored in Tag; yields null when no item carries
        /// that id.
        /// </summary>
        private static DXMenuItem FindMenuItem(DXPopupMenu menu, GridStringId id) => menu.Items.FirstOrDefault(item => item.Tag is GridStringId stringId && stringId == id);

        private void OnSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            EnableButtons();
        }

        private void OnCustomDrawEmptyMessage(object sender, CustomDrawEventArgs e)
        {
            //Draw text when DirectoryCollection is empty
            if (DirectoryDataSource == null) return;
            // Shows the loading text while the collection is still loading and the empty-list text
            // otherwise, centred both ways in the grid bounds.
            e.Cache.DrawString(DirectoryDataSource.State == ExplorerItems.DirectoryCollectionState.Loading ? str_Loading : str_ListIsEmpty, e.Appearance.Font, e.Appearance.GetForeBrush(e.Cache), e.Bounds, new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            });
        }

        private void ShowContextMenu(Point point)
        {
            // Button states are refreshed first so the popup's items match the current selection.
            EnableButtons();
            contextMenu.ShowPopup(point);
        }

        private static void CompareItems(CustomColumnSortEventArgs e, INamedItem item1, INamedItem item2)
        {
            if (item1 is BinaryFileItem file1 && item2 is BinaryFileItem file2)
            {
                // Two binary files are ordered by date first: if file1 is 90 seconds later,
                // seconds is 90 and Result is 1.
                var seconds = (file1.Date - file2.Date).TotalSeconds;
                e.Result = seconds < 0 ? -1 : seconds > 0 ? 1 : 0;
                if (e.Result != 0) { e.Handled = true; return; }
            }
            // Equal dates, or any pair that is not two files, fall back to a name comparison; a
            // tie there leaves Handled false.
            e.Result = nameComparer2.Compare(item1.Name, item2.Name);
            if (e.Result != 0) e.Handled = true;
        }

        private static void CompareByFolder(CustomColumnSortEventArgs e, INamedItem item1, INamedItem item2)
        {
            // A folder scores 0 and anything else 1, so folder against file gives 0 - 1 = -1 and
            // the folder sorts first.
            e.Result = (item1 is DirectoryCollection ? 0 : 1) - (item2 is DirectoryCollection ? 0 : 1);
            if (e.Result != 0) e.Handled = true;
        }

        private static void CompareByBillingState(CustomColumnSortEventArgs e, INamedItem item1, INamedItem item2)
        {
            var firstList = item1 as DeviceFileList;
            // If either item is not a DeviceFileList the method returns without setting Result or
            // Handled.
            if (firstList == null) return;
            var secondList = item2 as DeviceFileList;
            if (secondList == null) return;
            // Any non-default BillingState counts as 1: billed against unbilled gives 1, or -1
            // after the descending negation below.
            e.Result = (firstList.BillingState != default(BillingState) ? 1 : 0) - (secondList.BillingState != default(BillingState) ? 1 : 0);
            if (e.SortOrder == DevExpress.Data.ColumnSortOrder.Descending) e.Result = -e.Result;
            if (e.Result != 0) e.Handled = true;
        }

        private void ReduceCount(int num)
        {
            SelectedViewStyleIndex -= num;
        }

        #region EventHandlers

        private void OnAddServer(object sender, ItemClickEventArgs e)
        {
            // Only offered on a DirectoryItemCollection; passing null asks EditServer for a new
            // server, and a null result adds nothing.
            if (!(DirectoryDataSource is DirectoryItemCollection)) return;
            var server = SetupServerForm.EditServer(autoGraphShell, explorerItems, null);

            if (server != null) AddHistoryItem(CreateServerItem(server));
        }

        private void OnAddUser(object sender, ItemClickEventArgs e)
        {
            var folder = DirectoryDataSource as ServerUserCollection;
            if (folder == null) return;
            // Runs only while a ServerUserCollection is shown; a null user adds nothing.
            var user = SetupUserForm.CreateCorrectUser(autoGraphShell, proxyDataLoaderCreator, folder, null, false, null);
            if (user != null) AddHistoryItem(CreateUserItem(user));
        }

        private void OnRemoveItems(object sender, ItemClickEventArgs e)
        {
            var selectedHandles = SelectedRowHandles;
            // The question shows the number of selected rows; answering No cancels the removal.
            if (DevExpress.XtraEditors.XtraMessageBox.Show(string.Format(str_RemoveItemsQuestion, selectedHandles.Length), str_RemoveItemsCaption,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No) return;

            try
            {
                // The first selected handle is kept so focus can return to about the same position
                // after removal.
                var maxIndex = selectedHandles[0];
                // Row handles are turned into data indexes and removed from the highest down, so
                // earlier removals never shift the positions still waiting to be removed.
                foreach (var index in selectedHandles.Select(handle => ActiveColumnView.GetDataSourceRowIndex(handle)).OrderByDescending(dataIndex => dataIndex).ToArray())
                    DirectoryDataSource.RemoveAt(index);
                // Navigation history is reset after removal.
                breadCrumb.ResetNavigationHistory();
                OnItemsRemoved();
                // Clamps to the last remaining row: rows 5 and 6 removed from 7 leave 5 rows, so
                // handle 5 becomes 4. An empty list gives -1 and nothing is focused.
                if (maxIndex >= ActiveColumnView.RowCount) maxIndex = ActiveColumnView.RowCount - 1;
                if (maxIndex >= 0)
                {
                    ActiveColumnView.FocusedRowHandle = maxIndex;
                    ActiveColumnView.SelectRow(ActiveColumnView.FocusedRowHandle);
                }
            }
            catch (Exception) { }
        }

        private void OnExportItems(object sender, ItemClickEventArgs e)
        {
            var folder = DirectoryDataSource;
            // Inside a device file list the full paths of its binary files are exported; under a
            // server node or device collection each device list's directory is exported. Other
            // folders export nothing.
            if (folder is DeviceFileList)
            {
                ShellHelper.SelectFilesGroupedByFolder(AllItems.OfType<BinaryFileItem>().Select(fileProvider.GetFullFileName));
                return;
            }
            if (folder is ServerV3Node || folder is DeviceCollection)
                ShellHelper.SelectFilesGroupedByFolder(AllItems.OfType<DeviceFileList>().Select(GetDeviceDirectory));
        }

        private void OnEditItem(object sender, ItemClickEventArgs e)
        {
            var item = AllItems.FirstOrDefault();
            if (item == null) return;

            if (item is ServerNodeBase)
            {
                var oldServer = item as ServerNodeBase;
                var server = SetupServerForm.EditServer(autoGraphShell, explorerItems, oldServer);
                if (server == null) return;
                var newServer = CreateServerItem(server);

                // With the same server class the existing node keeps its place and only name,
                // address and activity are copied. Cached contents are then cleared: each
                // account's content for a user collection, the node's own content otherwise.
                if (oldServer.ServerInstance.GetType() == newServer.ServerInstance.GetType())
                {
                    oldServer.Name = newServer.Name;
                    oldServer.Address = newServer.Address;
                    oldServer.IsActive = newServer.IsActive;
                    if (oldServer is ServerUserCollection)
                    {
                        foreach (DeviceCollection device in (ServerUserCollection)oldServer)
                            device.Clear();
                        return;
                    }
                    oldServer.Clear();
                    return;
                }

                // A change of server class replaces the node in explorerItems.
                explorerItems.Remove(oldServer);
                explorerItems.Add(newServer);
                if (oldServer is ServerUserCollection && newServer is ServerUserCollection)
                {
                    var supportedTypes = newServer.SupportedAuthenticationTypes;
                    foreach (DeviceCollection device in (ServerUserCollection)oldServer)
                    {
                        // Only accounts whose authentication type is among the new server's
                        // supported flags move across, each cleared first; the rest are dropped.
                        if (!supportedTypes.HasFlag(device.UserCredentials.AuthenticationType)) continue;
                        device.Clear();
                        ((ServerUserCollection)newServer).Add(device);
                    }
                }
                return;
            }

            if (!(item is DeviceCollection account)) return;
            // The cast assumes the shown folder implements IServerWithUsers when an account is
            // edited.
            var user = SetupUserForm.CreateCorrectUser(autoGraphShell, proxyDataLoaderCreator, (IServerWithUsers)DirectoryDataSource, account, false, null);
            if (user == null) return;
            account.IsActive = user.IsActive;
            // Activity is always copied; contents are cleared only when the credentials actually
            // changed.
            if (account.UserCredentials.Equals(user.UserCredentials)) return;
            account.UserCredentials = user.UserCredentials;
            account.Clear();
        }

        private void OnActivationToggled(object sender, ItemClickEventArgs e)
        {
            var isActive = ((BarCheckItem)e.Item).Checked;
            // The toggle's checked state is applied to every activatable item, and other items are
            // skipped.
            AllItems.OfType<IActivatable>().ForEach(item => item.IsActive = isActive);
        }

        private void OnDownloadClick(object sender, ItemClickEventArgs e)
        {
            if (!SelectedRowHandles.Any()) return;
            // Download needs a selection, and every item must be a DeviceFileList.
            if (!AllItems.All(item => item is DeviceFileList)) return;

            var files = AllItems.Cast<DeviceFileList>();
            var server = GetSelectedServer();
            var account = FindAncestorFolderTag();

            var form = new DownloadSettingsForm(autoGraphShell, taskNameFormats, server, account?.UserCredentials, files, fileProvider, loadedFileHandler, directoryLocker, photoProvider, photoDirectoryLocker, proxyDataLoaderCreator);
            autoGraphShell.TranslateForm(form);
            form.ShowDialog();

            // The task is read before the form is disposed; null means no download was set up.
            var task = form.LoadingTask;
            form.Dispose();
            if(task != null)
            {
                // Priority 3 is set before the task is handed to taskProvider.
                task.Priority = 3;

                taskProvider.Add(task);
            }
        }

        #endregion Eventhandlers
    }
}
