using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using AGInterfaces;
using AGInterfaces.UI;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.WinExplorer;
using RennoNo.UI.Module.Form.ExplorerItems;
using RennoNo.UI.Module.Loading.LoadingTask;
using ServerProtocol.Universal;

namespace RennoNo.UI.Module.Form.Settings
{
    /// <summary>
    /// The explorer's members its parts call and no part holds, written from their callers.
    /// </summary>
    public sealed partial class ExplorerForm
    {
        /// <summary>The selected items (the rows of the selected handles).</summary>
        private IEnumerable<INamedItem> AllItems =>
            SelectedRowHandles.Select(handle => ActiveColumnView.GetRow(handle)).OfType<INamedItem>().ToList();

        /// <summary>Keeps the index of the image added under the key.</summary>
        private void RegisterImageIndex(string key, int index)
        {
            indexByKey[key] = index;
        }

        /// <summary>A scheme element with a serial number as the serial number and what the explorer shows of it.</summary>
        private static Tuple<int, ExplorerItemState> ToExplorerItem(GroupOrElementInfo node)
        {
            if (node.SerialNo == null)
                return null;
            return Tuple.Create(node.SerialNo.Value, new ExplorerItemState(node.Name, node.GroupPath, node.Identifier));
        }

        /// <summary>Makes the breadcrumb's top node, the server list, and goes to it.</summary>
        private void ShowServerList()
        {
            breadCrumb.Properties.Nodes.Clear();
            var root = CreateNode(explorerItems);
            breadCrumb.Properties.Nodes.Add(root);
            breadCrumb.SelectedNode = root;
            breadCrumb.ResetNavigationHistory();
        }

        private void ProcessDirectory()
        {
            ProcessNode(DirectoryDataSource);
        }

        /// <summary>A server is ready when the device provider signed in on it; its last error is the provider's.</summary>
        private static void UpdateServerAvailability(ServerNodeBase server, ReadOnlyCollection<ServerDeviceProvider.ServerKit> kits)
        {
            var kit = kits?.FirstOrDefault(k => Equals(k.Server.Address?.ToString(), server.Address?.ToString()));
            server.IsActive2 = kit != null && kit.LastErrorCode == ServerErrorCode.Authorized;
            if (kit != null)
                server.LastErrorCode = kit.LastErrorCode;
        }

        /// <summary>An account is ready when the device provider signed in on its server with its login.</summary>
        private static void UpdateKitAvailability(DeviceCollection account, ReadOnlyCollection<ServerDeviceProvider.ServerKit> kits)
        {
            var server = account.DeviceSource;
            account.IsActive2 = server != null && kits != null && kits.Any(k =>
                Equals(k.Server.Address?.ToString(), server.Address?.ToString())
                && k.LastErrorCode == ServerErrorCode.Authorized
                && k.UserCredentials?.Login == account.UserCredentials?.Login);
        }

        /// <summary>Opens the focused item: a folder is gone into.</summary>
        private void OpenFocusedItem()
        {
            if (ActiveColumnView.GetRow(ActiveColumnView.FocusedRowHandle) is DirectoryCollection folder)
                NavigateToNode(folder);
        }

        private void OpenSelectedItem() => OpenFocusedItem();

        /// <summary>Shows the folder gone to.</summary>
        private void RefreshDirectoryView()
        {
            ActiveColumnView.RefreshData();
            UpdateButtonStates();
        }

        private void OnItemsRemoved() => UpdateButtonStates();

        private void EnableButtons() => UpdateButtonStates();

        private void UpdateButtonsStates() => UpdateButtonStates();

        /// <summary>Before another folder is shown: the selection of the one shown goes.</summary>
        private void OnDataSourceChanging()
        {
            ActiveColumnView.ClearSelection();
        }

        /// <summary>The rows of a handle: a group row's data rows, or the row itself.</summary>
        private IEnumerable<int> GetChildRowHandles(int handle)
        {
            if (handle >= 0)
                return new[] { handle };
            return Enumerable.Range(0, gridView.GetChildRowCount(handle))
                .SelectMany(index => GetChildRowHandles(gridView.GetChildRowHandle(handle, index)));
        }

        /// <summary>The columns a kind of folder shows (hidden before another kind's are shown).</summary>
        private bool IsGrouping(GridColumn column)
        {
            return column == dateColumn || column == directoryColumn || column == countColumn || column == ownerColumn
                   || column == countColumn2 || column == lastSeenColumn || column == fileCountColumn;
        }

        /// <summary>The images of the explorer view's current style.</summary>
        private ImageCollection GetViewImages(WinExplorerView view)
        {
            switch (view.OptionsView.Style)
            {
                case WinExplorerViewStyle.ExtraLarge:
                    return (ImageCollection)view.ExtraLargeImages;
                case WinExplorerViewStyle.Large:
                    return (ImageCollection)view.LargeImages;
                case WinExplorerViewStyle.Medium:
                case WinExplorerViewStyle.Content:
                case WinExplorerViewStyle.Tiles:
                    return (ImageCollection)view.MediumImages;
                default:
                    return (ImageCollection)view.SmallImages;
            }
        }

        /// <summary>The local folder of the device's files.</summary>
        private string GetDeviceDirectory(DeviceFileList device) => fileProvider.GetDirectoryPath(device.SerialNumber, false);

        /// <summary>A file was loaded: the shown files' local sizes are read again.</summary>
        private void FileLoadingTaskProvider_FileLoaded(object sender, FileLoadedEventArgs e)
        {
            if (InvokeRequired)
            {
                try
                {
                    BeginInvoke(new Action(() => FileLoadingTaskProvider_FileLoaded(sender, e)));
                }
                catch (InvalidOperationException)
                {
                    // the form is gone
                }
                return;
            }

            if (DirectoryDataSource is DeviceFileList files && files.SerialNumber == e.FileLoadedInfo.DeviceSerialNumber)
            {
                UpdateFileSizes(files, new ListChangedEventArgs(ListChangedType.Reset, 0));
                ActiveColumnView.RefreshData();
            }
        }
    }
}
