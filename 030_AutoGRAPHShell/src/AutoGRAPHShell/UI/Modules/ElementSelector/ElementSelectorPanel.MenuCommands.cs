/*
 * Handles the panel's context-menu and toolbar commands for the element tree. Most commands read
 * the focused tree node, map a parameter node to its parent element's GUID, and hand that GUID to
 * the shell's device selector, property registry or clipboard. Device menu items are added when
 * the menu is built and recorded in AddedBarItemLinks; when the menu closes they are removed
 * again, so a build must come before each close. File commands act on CurrentSource and
 * MergeSourceInfo, ask for confirmation first, and log I/O failures through the shell logger
 * instead of letting them escape.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraEditors;
using AutoGRAPHShell.UI.Extenders;
using System.Windows.Forms;
using AGInterfaces;
using DevExpress.XtraBars;
using AutoGRAPHShell.Modules.ElementSelector;
using AGInterfaces.UI;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : AGInterfaces.UI.ModuleControl
    {

        #region Methods
        /// <summary>
        /// Returns the GUID of the element a node belongs to, or Guid.Empty when it cannot be
        /// resolved. For a parameter node the parent is read from the tree's focused node rather
        /// than from the argument, so callers pass the record of the focused node.
        /// </summary>
        private Guid ResolveNodeGuid(ElementTreeListNode node)
        {
            if (node == null)
                return Guid.Empty;

            if (node.Type != AGInterfaces.GroupNodeType.Parameter)
                return node.GUID;

            TreeListNode parentNode = this.ElementTree.FocusedNode.ParentNode;
            if (parentNode == null)
                return Guid.Empty;

            List<ElementTreeListNode> nodes = this.ElementTree.DataSource as List<ElementTreeListNode>;
            if (nodes == null)
                return Guid.Empty;

            // Indexes the data source list by the tree node's Id, which relies on node Ids
            // matching positions in the bound list.
            return nodes[parentNode.Id].GUID;
        }

        private void OnContextMenuClosed(object sender, EventArgs e)
        {
            // Undoes whatever BuildContextMenu added, so items for one element do not pile up on
            // the next opening.
            ClearContextMenuItems();
        }

        private void BuildContextMenu(Guid elementGuid)
        {
            AgContextBarItem[] selectedDeviceItems = GetDeviceMenuItems(elementGuid);
            if (selectedDeviceItems != null)
            {
                // The returned links are kept so ClearContextMenuItems can remove exactly these
                // entries later.
                AddedBarItemLinks = ContextMenu.AddItems(selectedDeviceItems).ToArray();
            }
        }

        private AgContextBarItem[] GetDeviceMenuItems(Guid elementGuid)
        {
            // Only the Record element type gets device items; any other type returns null and the
            // menu is left unchanged.
            if (elementType == AGInterfaces.ElementType.Record)
            {
                return Shell.DeviceContextMenu.GetBarItems(elementGuid);
            }
            return null;
        }

        private void ClearContextMenuItems()
        {
            if (AddedBarItemLinks != null)
            {
                // Each link is removed from the menu and its item from the bar manager, so the
                // item is not left registered after the menu closes.
                foreach (var item in AddedBarItemLinks.Reverse())
                {
                    ContextMenu.ItemLinks.Remove(item);
                    MenuBarManager.Items.Remove(item.Item);
                }
                // Clearing the array means a second close does nothing.
                AddedBarItemLinks = null;
            }
        }

        private void RequestSelectedElementsData(object sender, ItemClickEventArgs e)
        {
            ElementTreeListNode node = (ElementTreeListNode)ElementTree.GetDataRecordByNode(ElementTree.FocusedNode);
            AGInterfaces.GroupOrElementInfo info = Shell.GetElementNodeInfo(AGInterfaces.ElementType.Record, ResolveNodeGuid(node));
            List<AGInterfaces.GroupOrElementInfo> elementInfos = new List<AGInterfaces.GroupOrElementInfo>();
            AGInterfaces.GroupNodeType groupOrElementType = node.Type;

            // A group asks for data on its selected descendants, while a record or parameter asks
            // for data on its own element; any other node type adds nothing.
            switch (groupOrElementType)
            {
                case AGInterfaces.GroupNodeType.Group:
                    List<ElementTreeListNode> nodes = ElementTree.DataSource as List<ElementTreeListNode>;
                    if (nodes == null)
                        break;
                    List<Guid> guids = new List<Guid>();
                    // Fills guids from the focused node's child nodes, using nodes to map tree
                    // nodes back to their records.
                    CollectSelectedGuids(nodes, ElementTree.FocusedNode.Nodes, guids);
                    elementInfos.AddRange(guids.Select(GetElementInfo));
                    break;
                case AGInterfaces.GroupNodeType.Record:
                case AGInterfaces.GroupNodeType.Parameter:
                    if (info != null)
                        elementInfos.Add(info);
                    break;
            }

            // The device selector is called only when at least one element was found.
            if (elementInfos.Any())
                this.Shell.DeviceSelector.RequestDataForElements(elementInfos.ToArray());
        }

        internal void UpdateBarItemStates(object sender, AGInterfaces.UI.AGBarEventArgs e)
        {
            if (!(e.Module is DeviceSelector module))
                return;

            var node = (ElementTreeListNode)ElementTree.GetDataRecordByNode(ElementTree.FocusedNode);
            // The second button needs any focused node; the third is also disabled for groups,
            // since ProcessElementAction ignores them.
            module.SecondSubButton.Enabled = node != null;
            module.ThirdSubButton.Enabled = node != null && node.Type != AGInterfaces.GroupNodeType.Group;
        }
        internal void ExecuteBarAction(object sender, AGInterfaces.UI.AGBarEventArgs e)
        {
            if (!(e.Module is DeviceSelector))
                return;

            // The clicked bar item's Tag carries the interface number, converted with
            // Convert.ToInt32.
            ProcessElementAction(e.ShellProvider, Convert.ToInt32(((AGInterfaces.UI.AGBarItem)sender).Tag));
        }

        private void ProcessElementAction(AGInterfaces.IAutoGRAPHShell shell, int interfaceNo)
        {
            var node = (ElementTreeListNode)ElementTree.GetDataRecordByNode(ElementTree.FocusedNode);

            AGInterfaces.GroupOrElementInfo info = shell.GetElementNodeInfo(AGInterfaces.ElementType.Record, ResolveNodeGuid(node));
            if (info == null)
                return;

            AGInterfaces.GroupNodeType groupOrElementType = node.Type;
            // Only record and parameter nodes act; a group node falls through with no route
            // change.
            switch (groupOrElementType)
            {
                case AGInterfaces.GroupNodeType.Record:
                case AGInterfaces.GroupNodeType.Parameter:
                    // The route status is set before data is requested, so the request runs with
                    // the new interface selected.
                    shell.DeviceSelector.SetRouteStatus(info.GUID, interfaceNo);
                    shell.DeviceSelector.RequestDataForElements(new AGInterfaces.GroupOrElementInfo[] { info });
                    break;
            }
        }

        private void ShowGroupProperties(object sender, ItemClickEventArgs e)
        {
            ElementTreeListNode selectedNode = ElementTree.GetDataRecordByNode(ElementTree.FocusedNode) as ElementTreeListNode;

            // The editor is opened with an unnamed property of type Time.
            RegistryProperty prop = new AGInterfaces.RegistryProperty("") { type = AGInterfaces.PropType.Time };

            this.Shell.PropertiesRegistry.ShowGroupPropertyEditor(AGInterfaces.ElementType.Record, ResolveNodeGuid(selectedNode), prop, false, false);
        }

        private void MergeSourceFiles(object sender, ItemClickEventArgs e)
        {
            var currentSource = this.CurrentSource;
            if (currentSource == null)
                return;

            var mergeSource = this.MergeSourceInfo;
            if (mergeSource == null)
                return;

            // The message shows the direction as "current <--- merged"; any answer other than Yes
            // cancels the merge.
            if (XtraMessageBox.Show(this, MergeFileCaptionStr + string.Format("\n\n({0} <--- {1}){2}{3}",
                currentSource.fileName, mergeSource.fileName, System.Environment.NewLine, MergeWarningMessageStr),
                MergingFileCaptionStr,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }

            try
            {
                // File.OpenWrite opens without truncating, so the position is moved to the end to
                // append; otherwise the merged bytes would overwrite the start of the current
                // file.
                using (var stream1 = File.OpenWrite(currentSource.fullFileName))
                {
                    stream1.Position = stream1.Length;
                    using (var stream2 = File.OpenRead(mergeSource.fullFileName))
                    {
                        stream2.CopyTo(stream1);
                    }
                }
                // The merged file is deleted only after the copy finishes; if opening or copying
                // throws, the delete is skipped and both files stay.
                File.Delete(mergeSource.fullFileName);
            }
            catch (Exception exception)
            {
                var errorMsg = string.Format("Error merging file {0} with file {1}", currentSource.fileName, mergeSource.fileName);
                this.Shell.Logger.LogError(errorMsg, exception);
            }
        }

        private void DeleteSourceFile(object sender, ItemClickEventArgs e)
        {
            var currentSource = this.CurrentSource;
            if (currentSource == null)
                return;

            // The prompt is DeleteFileStr followed by the file name and a question mark.
            if (XtraMessageBox.Show(this, string.Format("{0} {1}?", DeleteFileStr, currentSource.fileName),
                DeletingStr,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }

            try
            {
                File.Delete(currentSource.fullFileName);
            }
            catch (Exception exception)
            {
                this.Shell.Logger.LogError(string.Concat("Error deleting file ", currentSource.fileName), exception);
            }
        }

        private void OpenSourceFolder(object sender, ItemClickEventArgs e)
        {
            var filePath = CurrentSource?.fullFileName;
            // When the source file exists, Explorer opens a new window with that file selected.
            if (filePath != null && !string.IsNullOrEmpty(filePath) && File.Exists(filePath))
            {
                System.Diagnostics.Process.Start("Explorer.exe", "/n, /select,\"" + filePath + "\"");
                return;
            }

            // Otherwise the command falls back to a folder named after the element's serial number
            // inside the data folder.
            int? serialNumber = this.Shell.GetSerialNumber(ResolveActiveGuid());
            if (!serialNumber.HasValue)
                return;

            var dataFolderPath = this.Shell.GetDataFolder();

            if (dataFolderPath == null)
                return;

            if (string.IsNullOrEmpty(dataFolderPath))
                return;

            // Format "D" writes the plain decimal number, so serial 12345 gives the subfolder
            // "12345".
            var folderPath = Path.Combine(dataFolderPath, serialNumber.Value.ToString("D"));

            // If that subfolder does not exist, the data folder itself is opened.
            System.Diagnostics.Process.Start("Explorer.exe", Directory.Exists(folderPath) ? folderPath : dataFolderPath);

        }

        private void OnSearchKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+F toggles the search box through its bar item.
            if (e.Control && e.KeyCode == System.Windows.Forms.Keys.F)
                SearchToggleItem.PerformClick();
        }

        private void CopySerialNumber(object sender, ItemClickEventArgs e)
        {
            // The clipboard is cleared first, so every early return below leaves it empty.
            Clipboard.Clear();

            // Rows are fetched by the focused node's Id.
            ElementTreeListNode selectedNode = ElementTree.GetRow(ElementTree.FocusedNode.Id) as ElementTreeListNode;

            // a parameter node takes the element of its parent
            if (selectedNode != null && selectedNode.Type == AGInterfaces.GroupNodeType.Parameter)
                selectedNode = ElementTree.GetRow(ElementTree.FocusedNode.ParentNode.Id) as ElementTreeListNode;

            // Also covers a parameter whose parent row is not an ElementTreeListNode.
            if (selectedNode == null)
                return;

            var deviceSerialNumber = selectedNode.SerialNo;
            // Elements without a serial number copy nothing.
            if (deviceSerialNumber == null)
                return;

            var serialNumberStr = deviceSerialNumber.Value.ToString("D");

            //put into clipboard
            Clipboard.SetText(serialNumberStr);
        }

        private void CopyElementValue(object sender, ItemClickEventArgs e)
        {
            // Cleared first, so the clipboard is empty whenever no value is found.
            Clipboard.Clear();

            ElementTreeListNode selectedNode = ElementTree.GetRow(ElementTree.FocusedNode.Id) as ElementTreeListNode;

            // a parameter node takes the element of its parent
            if (selectedNode != null && selectedNode.Type == AGInterfaces.GroupNodeType.Parameter)
                selectedNode = ElementTree.GetRow(ElementTree.FocusedNode.ParentNode.Id) as ElementTreeListNode;

            if (selectedNode == null)
                return;

            // A serial number is required here even though only the raw value is copied.
            var deviceSerialNumber = selectedNode.SerialNo;
            if (deviceSerialNumber == null)
                return;

            var onlineInfo = selectedNode.onlineInfo;
            // Takes the first final parameter whose key equals SensorParams.RawValue; when none
            // matches, FirstOrDefault yields a default pair whose Value is null.
            var address = onlineInfo?.finalParams.FirstOrDefault((KeyValuePair<string, object> jv) =>
            {
                KeyValuePair<string, object> keyValuePair = jv;
                string key = keyValuePair.Key;
                keyValuePair = jv;
                return key == SensorParams.RawValue;
            }).Value;

            // A null, empty or whitespace value is not copied, leaving the clipboard cleared.
            var fullAddress = address?.ToString();

            //put into clipboard
            if (!string.IsNullOrWhiteSpace(fullAddress))
                Clipboard.SetText(fullAddress);
        }

        #endregion

    }
}
