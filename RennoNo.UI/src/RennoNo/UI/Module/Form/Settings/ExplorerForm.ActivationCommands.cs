/*
 * Handles the explorer form's toolbar and keyboard commands. It queues a download of the binary
 * files shown, sets the active flag on server nodes and on the entries inside user collections,
 * and maps Enter, Backspace, F5 and Alt+arrow keys to navigation. Loading groups the files by
 * requested type and builds one task per type, all sharing one data loader, then hands them to the
 * task provider as a single pool. The filtered activation commands refresh the items before
 * reading their match flags. Disposal detaches the handlers hooked to the task provider, the
 * server provider and the current data source.
 */
using AGInterfaces.Operation.FileLoaders.Binary;
using AGInterfaces.UI;
using RennoNo.UI.Module.Form.ExplorerItems;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Loading.LoadingTask;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraLayout.Utils;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version3;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Requests;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RennoNo.UI.Controls;
using RennoNo.UI.Properties;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace RennoNo.UI.Module.Form.Settings
{
    public sealed partial class ExplorerForm : ModuleControl
    {
        #region Clicking events
        private void OnLoadFilesClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only binary file items are loaded; if none are listed, nothing is queued.
            var binaryFiles = AllItems.OfType<BinaryFileItem>().ToList();
            if (!binaryFiles.Any()) {
                return;
            }

            // Files are grouped by requested type, so three files of types A, A and B give two
            // groups and later two tasks.
            var filesByType = binaryFiles.GroupBy(file => file.RequestFileType).ToDictionary(group => group.Key, group => group.ToList());

            // The serial number and password of the ancestor file tag go into every request and
            // into the pool name.
            var deviceFiles = FindAncestorFileTag();
            var server = GetSelectedServer();
            var device = FindAncestorFolderTag();

            // One data loader serves all tasks; when no ancestor folder tag is found, null
            // credentials are passed.
            var dataLoader = proxyDataLoaderCreator.Create(server, device?.UserCredentials, AGInterfaces.ProxyTarget.Files);
            var tasks = new List<IFileLoadingTask>(filesByType.Count);

            foreach (var pair in filesByType) {
                var fileType = pair.Key;

                // Each type gets a single request that carries the local requests of all its
                // files.
                var requests = new List<DeviceFilesRequest> {
                    new DeviceFilesRequest(deviceFiles.SerialNumber, deviceFiles.Password, pair.Value.Select(file => file.LocalRequest()).ToList())
                };

                var fileRequests = requests;

                tasks.Add(new SelectedFileLoadingTask(fileType, dataLoader, fileRequests, fileProvider, loadedFileHandler, directoryLocker));
            }

            // The pool size is the number of file types, which equals the number of tasks built
            // above.
            var pool = new FileLoadingTaskPool(filesByType.Keys.Count, tasks);

            // The name uses the total file count across all types, not a per-type count, and the
            // name and priority are set before the pool reaches the provider.
            pool.Name = string.Format(taskNameFormats.str_LoadingFilesTaskName, binaryFiles.Count, deviceFiles.SerialNumber);
            pool.Priority = 3;
            taskProvider.Add(pool);
        }

        private void OnSelectAllClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            gridView.SelectAll();
        }
        #endregion

        #region Button States
        /// <summary>
        /// Editing is enabled only at directory level (a user collection or a directory
        /// collection). Loading needs the opposite level plus at least one selected row.
        /// </summary>
        private void UpdateButtonStates()
        {
            var isUserCollection = DirectoryDataSource is ServerUserCollection;
            var isDirectoryLevel = isUserCollection || DirectoryDataSource is DirectoryItemCollection;

            editButton.Enabled = isDirectoryLevel;
            loadButton.Enabled = !isDirectoryLevel && SelectedRowHandles.Any();
        }
        #endregion

        #region Toolbar Actions
        /// <summary>
        /// Runs two other bar items' click handlers in a fixed order: add server first, then
        /// refresh devices.
        /// </summary>
        private void OnRefreshClick2(object sender, EventArgs e)
        {
            addServerItem.PerformClick();
            refreshDevicesItem.PerformClick();
        }

        private void OnUnloadClick(object sender, EventArgs e)
        {
            detailsItem.PerformClick();
        }
        #endregion

        #region Server Activation
        /// <summary>
        /// Ignores the filter: every server node in the list becomes active.
        /// </summary>
        private void OnActivateAllItemsClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            foreach (var item in explorerItems.OfType<ServerNodeBase>())
            {
                item.IsActive = true;
            }
        }

        private void OnActivateFilteredItemsClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The items are refreshed before IsMatch is read, so only nodes matching after the
            // refresh are changed.
            RefreshServerItems(explorerItems);

            foreach (var item in explorerItems.OfType<ServerNodeBase>().Where(y => y.IsMatch))
            {
                item.IsActive = true;
            }
        }

        private void OnDeactivateFilteredItemsClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RefreshServerItems(explorerItems);

            foreach (var item in explorerItems.OfType<ServerNodeBase>().Where(y => y.IsMatch))
            {
                item.IsActive = false;
            }
        }

        private void OnDeactivateAllItemsClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            foreach (var item in explorerItems.OfType<ServerNodeBase>())
            {
                item.IsActive = false;
            }
        }
        #endregion

        #region Device Activation
        /// <summary>
        /// Walks the Content of every user collection, with no filter.
        /// </summary>
        private void OnActivateAllFilesClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            foreach (var item in explorerItems.OfType<ServerUserCollection>().SelectMany(y => y.Content))
            {
                item.IsActive = true;
            }
        }
        
        private void OnActivateFilteredFilesClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Each collection is refreshed before its entries' IsMatch flags are read.
            var collections = explorerItems.OfType<ServerUserCollection>().ToList();
            foreach (var collection in collections)
            {
                RefreshKitItems(collection);
            }

            foreach (var item in collections.SelectMany(y => y.Content).Where(y => y.IsMatch))
            {
                item.IsActive = true;
            }
        }

        private void OnDeactivateFilteredFilesClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var collections = explorerItems.OfType<ServerUserCollection>().ToList();
            foreach (var collection in collections)
            {
                RefreshKitItems(collection);
            }

            // Deactivation walks ContentCheckable, while the activation commands walk Content.
            foreach (var item in collections.SelectMany(y => y.ContentCheckable).Where(y => y.IsMatch))
            {
                item.IsActive = false;
            }
        }
        
        private void OnDeactivateAllFilesClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            foreach (var item in explorerItems.OfType<ServerUserCollection>().SelectMany(y => y.ContentCheckable))
            {
                item.IsActive = false;
            }
        }
        #endregion

        /// <summary>
        /// Returning true marks a key as handled and stops it there. Keys not matched here fall
        /// through to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Return) {
                // Enter opens the selected item only when the grid has focus and the filter or
                // find panel does not. With the panel focused it applies the find text instead,
                // and Enter outside the grid passes through.
                if (gridControl.IsFocused && !IsFilterOrFindFocused) {
                    OpenSelectedItem();
                    return true;
                }

                if (gridControl.IsFocused && IsFilterOrFindFocused) {
                    gridView.ApplyFindFilter(gridView.FindPanelText);
                    return true;
                }
            }

            if (keyData == Keys.Back) {
                // Backspace is left to the filter or find editor when it has focus, so typing
                // there still deletes characters.
                if (!IsFilterOrFindFocused) {
                    GoBack();
                    return true;
                }
            }

            // F5 reloads the directory wherever focus is.
            if (keyData == Keys.F5) {
                ReloadDirectory();
                return true;
            }

            switch (keyData)
            {
                case Keys.Alt | Keys.Up:
                    GoUp();
                    return true;
                case Keys.Alt | Keys.Left:
                    GoBack();
                    return true;
                case Keys.Alt | Keys.Right:
                    GoForward();
                    return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
        /// <summary>
        /// Needs an exact match with the modifiers held now: asking for Control while Control+Shift
        /// is held gives false.
        /// </summary>
        private static bool IsModifierKeyDown(Keys keys)
        {
            return keys == ModifierKeys;
        }
        /// <summary>
        /// True when any requested modifier bit is held, so Control while Control+Shift is held
        /// gives true.
        /// </summary>
        private static bool HasModifierKey(Keys keys)
        {
            return (ModifierKeys & keys) != 0;
        }

        /// <summary>
        /// Yields two names per item, its Name and its log file type text, so GetFileImages returns
        /// two images per item.
        /// </summary>
        private static IEnumerable<string> GetFileNames(INamedItem item) => new[] {
            item.Name,
            item.LogFileType.ToString()
        };
        private static IEnumerable<Image> GetFileImages(INamedItem item, ImageCollection images)
        {
            return GetFileNames(item).Select(y =>
            {
                // TWR and TR3 share the orange image. TTH and ILOG share blue, and any other name
                // gets the undefined image.
                switch (y) {
                    case "TTH":
                    case "ILOG":
                        return DevUIUtils.GetImage(LogFileColor.Blue.ToString(), LogFileColor.Blue, null, images);
                    case "TWR":
                        return DevUIUtils.GetImage(LogFileColor.Orange.ToString(), LogFileColor.Orange, null, images);
                    case "TF2":
                        return DevUIUtils.GetImage(LogFileColor.Purple.ToString(), LogFileColor.Purple, null, images);
                    case "TR3":
                        return DevUIUtils.GetImage(LogFileColor.Orange.ToString(), LogFileColor.Orange, null, images);
                    case "TTR":
                        return DevUIUtils.GetImage(LogFileColor.Red.ToString(), LogFileColor.Red, null, images);
                    default:
                        return DevUIUtils.GetImage(LogFileColor.Undefined.ToString(), LogFileColor.Undefined, null, images);
                }
            });
        }

        /// <summary>
        /// ServerV3 is tested first, so a server matching both checks becomes a ServerV3Node. A
        /// type matching neither throws ArgumentException naming its runtime type.
        /// </summary>
        private ServerNodeBase CreateServerItem(ServerProtocol.Structure.Server server)
        {
            if (server is ServerV3 serverV3) {
                return new ServerV3Node(serverV3, proxyDataLoaderCreator);
            }

            if (server is ServerWithUsers serverWithUsers) {
                return new ServerUserCollection(serverWithUsers, proxyDataLoaderCreator);
            }

            throw new ArgumentException(
                $@"{nameof(ExplorerForm)}.{nameof(CreateServerItem)}() issue:\n {nameof(server)} type value is {server.GetType().Name}", 
                nameof(server));
        }
        private DeviceCollection CreateUserItem(User user)
        {
            return new DeviceCollection(user);
        }
        /// <summary>
        /// After a refresh the current data source is released.
        /// </summary>
        private void OnDataSourceRefreshed(object sender, EventArgs e)
        {
            DirectoryDataSource.Release();
        }
        
        /// <summary>
        /// Each source is checked for null, so the method works when any of them was never
        /// assigned. The data source is also released after its handlers are removed.
        /// </summary>
        private void DetachEventHandlers()
        {
            if (taskProvider != null) {
                taskProvider.FileLoadingProgress -= OnFileLoadingProgress;
                taskProvider.FileLoaded -= FileLoadingTaskProvider_FileLoaded; 
            }

            if (serverDeviceProvider != null) {
                serverDeviceProvider.ServerListChanged -= OnRefreshRequested;
            }

            if (DirectoryDataSource != null) {
                DirectoryDataSource.RefreshException -= OnRefreshException;
                DirectoryDataSource.LoadingStateChanged -= UpdateLoadingState;
                DirectoryDataSource.ListChanged -= OnItemsChanged;
                DirectoryDataSource.Release();
            }
        }
        protected override void Dispose(bool disposing)
        {
            // Handlers and components are cleaned up only when disposing is true; the base class
            // is always called.
            if (disposing) {
                DetachEventHandlers();

                if (components != null) {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
    }
}
