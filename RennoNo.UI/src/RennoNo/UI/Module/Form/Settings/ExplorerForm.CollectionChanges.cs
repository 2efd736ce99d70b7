/*
 * Keeps the explorer view in step with its directory collections and handles navigation, view
 * style and module settings. When a collection raises ListChanged, OnItemsChanged moves to the UI
 * thread and runs four steps in order: server and kit availability, device node info, breadcrumb
 * children, then client file sizes. Each step handles ItemAdded by looking only at the item at
 * e.NewIndex, and handles Reset or ItemDeleted by walking the whole collection again; other change
 * types are ignored. The steps share breadCrumb.SelectedNode, serverDeviceProvider.ServerKits and
 * fileProvider. ApplySettings fills explorerItems from the settings object, and SaveSettings
 * writes the server list back only when it has changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using AGInterfaces.UI;
using DevExpress.XtraEditors;
using System.Collections.ObjectModel;
using RennoNo.UI.Module.Form.ExplorerItems;
using System.Windows.Forms;
using RennoNo.UI.Module.Loading;
using ServerProtocol;

namespace RennoNo.UI.Module.Form.Settings
{
    public sealed partial class ExplorerForm : ModuleControl
    {
        #region イベントハンドラ

        /// <summary>
        /// Can be raised from a worker thread, so it re-invokes itself on the UI thread. An
        /// InvalidOperationException from Invoke is swallowed only when the window handle does not
        /// exist; otherwise it is rethrown.
        /// </summary>
        void UpdateLoadingState(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                try { Invoke(new Action(() => UpdateLoadingState(sender, e))); }
                catch (InvalidOperationException) { if (IsHandleCreated) throw; }
                return;
            }

            var deviceProc = sender as DirectoryCollection;
            if (deviceProc == null) return;

            progressBar.Properties.Paused = false;
            // The progress bar follows the sender's state, but the refresh button image follows
            // DirectoryDataSource: index 4 while it is loading and 3 otherwise. The two can differ
            // when the sender is a different collection.
            progressBar.Properties.Stopped = deviceProc.CollectionState != DirectoryCollectionState.Loading;
            refreshButton.ImageIndex = DirectoryDataSource.CollectionState == DirectoryCollectionState.Loading ? 4 : 3;
            gridControl.Refresh();
        }

        /// <summary>
        /// Uses the same UI-thread marshalling as UpdateLoadingState. A sender that is not a
        /// DirectoryCollection is ignored.
        /// </summary>
        void OnItemsChanged(object sender, ListChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                try { Invoke(new Action(() => OnItemsChanged(sender, e))); }
                catch (InvalidOperationException) { if (IsHandleCreated) throw; }
                return;
            }

            var parent = sender as DirectoryCollection;
            if (parent == null) return;

            ApplyServerChange(parent, e);
            // Device node info is applied only for server nodes other than ServerUserCollection,
            // or for DeviceCollection.
            if ((parent is ServerNodeBase && !(parent is ServerUserCollection)) || parent is DeviceCollection)
                ApplyDeviceChange(parent, e);

            RebuildBreadCrumbNodes(parent, e);
            UpdateFileSizes(parent, e);
        }

        /// <summary>
        /// For ItemAdded, the new item is updated against the current kits only if it implements
        /// IReadyState. For Reset or ItemDeleted, the whole collection is handed to ProcessNode.
        /// </summary>
        void ApplyServerChange(DirectoryCollection rootItems, ListChangedEventArgs e)
        {
            if (rootItems == null) return;
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    var item = rootItems[e.NewIndex] as IReadyState;
                    if (item == null) return;
                    UpdateServerItem(item, serverDeviceProvider.ServerKits);
                    break;

                case ListChangedType.Reset:
                case ListChangedType.ItemDeleted:
                    ProcessNode(rootItems);
                    break;
            }
        }

        /// <summary>
        /// DirectoryItemCollection is checked first. Any type other than DirectoryItemCollection or
        /// ServerUserCollection is left unchanged.
        /// </summary>
        void ProcessNode(DirectoryCollection rootItems)
        {
            var serverItems = rootItems as DirectoryItemCollection;
            if (serverItems != null)
            {
                RefreshServerItems(serverItems);
                return;
            }

            var userItems = rootItems as ServerUserCollection;
            if (userItems != null)
                RefreshKitItems(userItems);
        }

        /// <summary>
        /// Dispatches on the item's runtime type. Server nodes get server availability and device
        /// collections get kit availability; anything else is skipped.
        /// </summary>
        static void UpdateServerItem(IReadyState item, ReadOnlyCollection<ServerDeviceProvider.ServerKit> kits)
        {
            var server = item as ServerNodeBase;
            if (server != null)
            {
                UpdateServerAvailability(server, kits);
                return;
            }

            var devices = item as DeviceCollection;
            if (devices != null)
                UpdateKitAvailability(devices, kits);
        }

        void RefreshServerItems(DirectoryItemCollection rootItems)
        {
            var kits = serverDeviceProvider.ServerKits;
            foreach (var server in rootItems.OfType<ServerNodeBase>())
                UpdateServerAvailability(server, kits);
        }

        /// <summary>
        /// Each DeviceCollection goes through UpdateServerItem, which sends it to
        /// UpdateKitAvailability with the current kit list.
        /// </summary>
        void RefreshKitItems(ServerUserCollection rootItems)
        {
            var kits = serverDeviceProvider.ServerKits;
            foreach (var devices in rootItems.OfType<DeviceCollection>())
                UpdateServerItem(devices, kits);
        }

        /// <summary>
        /// Device file lists are matched to nodes by their SerialNumber. On Reset or ItemDeleted,
        /// every DeviceFileList still in the collection is matched again.
        /// </summary>
        void ApplyDeviceChange(DirectoryCollection rootItems, ListChangedEventArgs e)
        {
            if (rootItems == null) return;
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    var item = rootItems[e.NewIndex] as DeviceFileList;
                    if (item == null) return;
                    ApplyNodeInfo(item, FindNode(item.SerialNumber));
                    break;

                case ListChangedType.Reset:
                case ListChangedType.ItemDeleted:
                    foreach (var deviceFileList in rootItems.OfType<DeviceFileList>())
                        ApplyNodeInfo(deviceFileList, FindNode(deviceFileList.SerialNumber));
                    break;
            }
        }

        /// <summary>
        /// Children are written under whatever node is currently selected in the breadcrumb. A
        /// single added child is inserted in nameComparer order. Reset or delete clears the
        /// children and rebuilds them from every DirectoryCollection item, sorted by GetSortKey.
        /// </summary>
        void RebuildBreadCrumbNodes(DirectoryCollection rootItems, ListChangedEventArgs e)
        {
            if (rootItems == null) return;
            var selectedNode = breadCrumb.SelectedNode;
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    var child = rootItems[e.NewIndex] as DirectoryCollection;
                    if (child == null) return;
                    var node = CreateNode(child);
                    InsertSorted(selectedNode.ChildNodes, new BreadCrumbNode[] { node }, nameComparer);
                    break;

                case ListChangedType.Reset:
                case ListChangedType.ItemDeleted:
                    selectedNode.ChildNodes.Clear();
                    selectedNode.ChildNodes.AddRange(rootItems.OfType<DirectoryCollection>()
                        .Select(new Func<DirectoryCollection, BreadCrumbNode>(CreateNode))
                        .OrderBy(new Func<BreadCrumbNode, string>(SelectionFilters.FilterPredicates.GetSortKey), nameComparer));
                    break;
            }
        }

        private void UpdateFileSizes(DirectoryCollection rootItems, ListChangedEventArgs e)
        {
            if (rootItems == null) return;
            // When fileProvider is not available, SizeOnClient values are left as they were.
            if (!fileProvider.IsAvailable) return;
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    var item = rootItems[e.NewIndex] as BinaryFileItem;
                    if (item == null) return;
                    item.SizeOnClient = GetFileSize(item);
                    break;

                case ListChangedType.Reset:
                case ListChangedType.ItemDeleted:
                    foreach (var item1 in rootItems.OfType<BinaryFileItem>())
                        item1.SizeOnClient = GetFileSize(item1);
                    break;
            }
        }

        /// <summary>
        /// Returns 0 when the provider gives no file, so unknown files show a size of zero.
        /// </summary>
        private int GetFileSize(BinaryFileItem item)
        {
            var file = fileProvider.GetFile(item.BinaryFile, false);
            if (file == null) return 0;
            return file.SizeOnClient;
        }

        void OnFileLoadingProgress(object sender, ServerProtocol.FileLoadingProgressEventArgs e)
        {
        }

        #endregion

        #region BreadCrumb

        void OnGoUpClick(object sender, EventArgs e)
        {
            GoUp();
        }

        void OnGoBackClick(object sender, EventArgs e)
        {
            GoBack();
        }

        void OnGoForwardClick(object sender, EventArgs e)
        {
            GoForward();
        }

        void OnRefreshClick(object sender, EventArgs e)
        {
            ReloadDirectory();
        }

        void GoUp()
        {
            breadCrumb.GoUp();
        }

        void GoBack()
        {
            breadCrumb.GoBack();
        }

        void GoForward()
        {
            breadCrumb.GoForward();
        }

        /// <summary>
        /// The refresh button toggles: while DirectoryDataSource is loading it stops the refresh,
        /// otherwise it starts a refresh through RefreshItem. This matches the button image chosen
        /// in UpdateLoadingState.
        /// </summary>
        void ReloadDirectory()
        {
            if (DirectoryDataSource.CollectionState == DirectoryCollectionState.Loading)
                DirectoryDataSource.StopRefreshing();
            else DirectoryDataSource.RefreshItem(this);
        }

        #endregion

        #region View

        #region SetControlSettings

        /// <summary>
        /// Reads ExplorerViewSettings from the first ViewSettings in the device template settings
        /// and selects the matching entry in styleLookUp. Any exception is ignored, so the lookup
        /// keeps its previous value.
        /// </summary>
        void LoadViewStyle()
        {
            try
            {
                var expset = AutoGraphSettingsExtensions.FirstSettingOfType<RennoNo.Module.Settings.ViewSettings>(autoGraphShell.GetMySettings(AGInterfaces.SettingsType.Template, AGInterfaces.ElementType.Device, new Guid(), AGInterfaces.InheritType.ThisElement)).ExplorerViewSettings;
                styleLookUp.EditValue = ViewAndStyle.GetViewAndStyle(expset.ViewStyle);
            }
            catch (Exception){}
        }

        /// <summary>
        /// Gets the same settings object as LoadViewStyle and writes the chosen ViewStyle into it.
        /// A missing setting or an EditValue that is not a ViewAndStyle ends in an ignored
        /// exception.
        /// </summary>
        void SaveViewStyle()
        {
            try
            {
                var expset = AutoGraphSettingsExtensions.FirstSettingOfType<RennoNo.Module.Settings.ViewSettings>(autoGraphShell.GetMySettings(AGInterfaces.SettingsType.Template, AGInterfaces.ElementType.Device, new Guid(), AGInterfaces.InheritType.ThisElement)).ExplorerViewSettings;
                expset.ViewStyle = ((ViewAndStyle) styleLookUp.EditValue).ViewStyle;
            }
            catch (Exception){}
        }

        #endregion

        #endregion

        #region メニュー

        /// <summary>
        /// Walks from the selected breadcrumb node up through its parents and returns the first Tag
        /// that is a ServerNodeBase. Returns null when nothing is selected or no ancestor holds a
        /// server.
        /// </summary>
        ServerNodeBase GetSelectedServer()
        {
            var node = breadCrumb.SelectedNode;
            while (node != null)
            {
                var server = node.Tag as ServerNodeBase;
                if (server != null)
                    return server;
                node = node.Parent;
            }
            return null;
        }

        #endregion

        /// <summary>
        /// The view style is loaded even when the settings object is not ModIndSettings. Shell and
        /// HostControl are set before server items are added.
        /// </summary>
        void ApplySettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
        {
            LoadViewStyle();

            var item = e.SettingsObject as RennoNo.Module.Settings.ModIndSettings;

            if (item != null)
            {
                explorerItems.Shell = autoGraphShell;
                explorerItems.HostControl = this;

                // TempServers takes priority; the stored servers list is used only when
                // TempServers is null.
                if (item.TempServers != null)
                    explorerItems.AddRange(item.TempServers.Select(new Func<ServerProtocol.Structure.Server, ServerNodeBase>(CreateServerItem)));
                else explorerItems.AddRange(servers.Select(new Func<ServerProtocol.Structure.Server, ServerNodeBase>(CreateServerItem)));

                disallowDownloadOldData = item.DisallowDownloadOldData;
                ageOfOldData = item.AgeOfOldData;
            }
        }

        /// <summary>
        /// Saves server changes only when the explorer's list differs from servers according to
        /// ListEquals. For example, with servers [A, B] and explorer [A], TempServers and
        /// ServersOnly both become [A] and servers is refilled with [A]. The view style is saved in
        /// every case.
        /// </summary>
        void SaveSettings(object sender, AGInterfaces.UI.ControlSettingsEventArgs e)
        {
            var item = e.SettingsObject as RennoNo.Module.Settings.ModIndSettings;

            if (item != null)
            {
                var selectedServer = explorerItems.GetServers().ToList();
                if (!servers.ListEquals(selectedServer))
                {
                    item.TempServers = selectedServer;
                    item.ServersOnly = selectedServer;
                    servers.Clear();
                    servers.AddRange(selectedServer);
                }
            }

            SaveViewStyle();
        }
    }
}
