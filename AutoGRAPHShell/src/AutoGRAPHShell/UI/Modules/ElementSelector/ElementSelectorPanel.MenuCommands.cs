/*
 * Menu and bar-button handlers for the element selector panel. Most of them read the focused row
 * of the tree list and map it to element info through the shell provider. That info then goes to
 * the device selector provider as a data request or route status change, or to the properties
 * registry for editing. Other handlers merge or delete the current source file after a Yes/No
 * confirmation, open that file or the element's data folder in an external process, or copy the
 * focused element's serial number, raw online value or coordinates to the clipboard. Parameter
 * rows are resolved to their parent element before anything is read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AutoGRAPHShell.Modules.ElementSelector;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        #region Обработка выбора элементов для подписки

        /// <summary>
        /// Запрос данных для выбранных элементов
        /// </summary>
        internal void RequestElementData(object s, AGBarEventArgs e)
        {
            //если другой модуль - выход
            var module = e.Module as DeviceSelector;

            // Bar events arrive for every module, so anything not raised by the device selector is
            // ignored.
            if (module == null)
                return;

            // changed decides whether a request is sent at all; info stays null for the main and
            // first sub buttons, so those send a request with a null element list.
            var changed = false;
            GroupOrElementInfo[] info = null;

            if (s == module.MainButton || s == module.FirstSubButton)
            {
                changed = true;
            }
            else if (s == module.SecondSubButton || s == module.ThirdSubButton)
            {
                // The element info is looked up before the switch but is only checked and used for
                // element and parameter rows.
                var node = (ElementTreeListNode)treeList.GetDataRecordByNode(treeList.FocusedNode);
                var nodeInfo = e.ShellProvider.GetElementNodeInfo(ElementType.Element, GetNodeGuid(node));
                var infoList = new List<GroupOrElementInfo>();

                switch (node.Type)
                {
                    // A group reacts only to the second sub button, which gathers the checked
                    // elements below the group; the third sub button does nothing here, matching
                    // UpdateButtonsState, which disables it for groups.
                    case GroupNodeType.Group:
                        //рекурсивно проходим по детям
                        if (s == module.ThirdSubButton)
                            return;
                        var sourceTreeList = treeList.DataSource as List<ElementTreeListNode>;

                        if (sourceTreeList == null)
                            return;

                        var listOfSelectedNodes = new List<Guid>();

                        // The focused group's child nodes are walked together with the backing row
                        // list, and the checked GUIDs go into listOfSelectedNodes.
                        CollectCheckedGuids(sourceTreeList, treeList.FocusedNode.Nodes, listOfSelectedNodes);
                        infoList.AddRange(listOfSelectedNodes.Select(z => e.ShellProvider.GetElementNodeInfo(ElementType.Element, z)));
                        break;
                    case GroupNodeType.Element:
                    case GroupNodeType.Parameter:
                        if (nodeInfo == null)
                            return;

                        // The second sub button requests every checked element that shares the
                        // focused element's container, not just the focused one.
                        if (s == module.SecondSubButton)
                        {
                            //берём узел, в котором лежит элемент
                            var parentNode = treeList.FocusedNode;
                            // A parameter sits one level below its element, so it climbs one extra
                            // level. For Group > Element > Parameter, a focused parameter goes to
                            // Element and then to Group; a focused element goes straight to Group.
                            if (node.Type == GroupNodeType.Parameter)
                                parentNode = parentNode.ParentNode;
                            parentNode = parentNode.ParentNode;

                            var nodes = treeList.DataSource as List<ElementTreeListNode>;

                            if (nodes == null)
                                return;

                            var guids = new List<Guid>();

                            // An element at the top level has no container, so the request goes
                            // out with a null list and the method returns.
                            if (parentNode == null)
                            {
                                ((IDeviceSelectorProvider) e.ShellProvider.DeviceSelector).RequestDataForElements(null);
                                return;
                            }

                            CollectCheckedGuids(nodes, parentNode.Nodes, guids);
                            infoList.AddRange(guids.Select(z => e.ShellProvider.GetElementNodeInfo(ElementType.Element, z)));
                        }
                        else
                        {
                            // The third sub button requests only the focused element or the
                            // parameter's own element info.
                            infoList.Add(nodeInfo);
                        }
                        break;
                }

                // If nothing was collected, no request is sent.
                if (!infoList.Any())
                    return;

                info = infoList.ToArray();
                changed = true;
            }

            //сообщаем об изменении
            if (changed)
            {
                ((IDeviceSelectorProvider) e.ShellProvider.DeviceSelector).RequestDataForElements(info);
            }
        }

        /// <summary>
        /// The second sub button needs any focused row; the third needs a focused element or
        /// parameter, because it has no effect on groups.
        /// </summary>
        internal void UpdateButtonsState(object s, AGBarEventArgs e)
        {
            //если другой модуль - выход
            var module = e.Module as DeviceSelector;

            if (module == null)
                return;

            var node = (ElementTreeListNode)treeList.GetDataRecordByNode(treeList.FocusedNode);

            module.SecondSubButton.Enabled = node != null;
            module.ThirdSubButton.Enabled = node != null && node.Type != GroupNodeType.Group;
        }

        internal void OnModuleItemClick(object s, AGBarEventArgs e)
        {
            //если другой модуль - выход
            if (!(e.Module is DeviceSelector))
                return;

            // The clicked item's Tag carries the route status code; Convert.ToInt32 turns a null
            // Tag into 0.
            SetRouteStatusForNode(e.ShellProvider, Convert.ToInt32(((AGBarItem) s).Tag));
        }


        private void SetRouteStatusForNode(AGInterfaces.IAutoGRAPHShell s, int i)
	    {
	        //проверяем, выбран ли элемент
	        var node = (ElementTreeListNode)treeList.GetDataRecordByNode(treeList.FocusedNode);
	        // The element info also serves as the check that a row is focused; without it the
	        // method stops.
	        var elementInfo = s.GetElementNodeInfo(ElementType.Element, GetNodeGuid(node));

	        if (elementInfo == null)
	            return;

	        // Group rows are ignored. For an element or parameter the status is set and data for
	        // that element alone is requested again.
	        switch (node.Type)
	        {
	            case GroupNodeType.Element:
	            case GroupNodeType.Parameter:
	                ((IDeviceSelectorProvider) s.DeviceSelector).SetRouteStatus(elementInfo.GUID, i);
	                ((IDeviceSelectorProvider) s.DeviceSelector).RequestDataForElements(new[] {elementInfo});
	                break;
	        }        
	    }
        
        private void ShowNodePropertyEditor(object sender, ItemClickEventArgs e)
        {
            // The focused row may be null here; its GUID is passed on to the group property editor
            // with a SchemeSelectorElement registry property.
            var currentNode = treeList.GetDataRecordByNode(treeList.FocusedNode) as ElementTreeListNode;

            var prop = new RegistryProperty(FileSystemHelper.Settings.KeyMap.Default) { type = PropType.SchemeSelectorElement };

            ((IPropertiesRegistryProvider)((AGInterfaces.IAutoGRAPHShell)AutoGraphShell).PropertiesRegistry)
                .ShowGroupPropertyEditor(ElementType.Element, GetNodeGuid(currentNode), prop, false, false);
        }

        #endregion

        #region Объединения файлов

        /// <summary>
        /// дописываем второй файл в исходный и удаляем его
        /// </summary>        
        void MergeSourceFiles(object sender, ItemClickEventArgs e)
        {
            // Merging needs both the current source and a second source to be known.
            if (CurrentSourceInfo == null || SecondSource == null)
                return;

            // The confirmation names both files and appends the warning text; any answer other
            // than Yes cancels.
            if (XtraMessageBox.Show(this, MergeFileCaptionStr + string.Format("'\n{0}'{1}'\n'{2}'{3}", CurrentSourceInfo.fileName, SecondSource.fileName, Environment.NewLine, MergeWarningMessageStr),
                MergingFileCaptionStr,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question
                ) != DialogResult.Yes)
                return;

		    try
		    {
		        // File.OpenWrite does not truncate an existing file, and setting the position to
		        // its length makes the copy append after the current content.
		        using (var target = File.OpenWrite(CurrentSourceInfo.fullFileName))
		        {
		            target.Position = target.Length;
		            using (var source = File.OpenRead(SecondSource.fullFileName))
		            {
		                source.CopyTo(target);
		            }
		        }

		        // The second file is deleted only after the copy has finished and both streams are
		        // closed; if the copy throws, the second file is kept.
		        File.Delete(SecondSource.fullFileName);
		    }
		    catch (Exception ex)
		    {
		        // Failures are logged with both file names and not rethrown, so the menu command
		        // always returns normally.
		        var error = $"Ошибка при объединении файлов '{CurrentSourceInfo.fileName}' и '{SecondSource.fileName}'";
		        ((AGInterfaces.IAutoGRAPHShell)AutoGraphShell).Logger.LogError(error, ex);
		    }
        }

        /// <summary>
        /// убиваем использованный файл
        /// </summary>        
        void DeleteSourceFile(object sender, ItemClickEventArgs e)
        {
            if (CurrentSourceInfo == null)
                return;

            if (XtraMessageBox.Show(this,
                    $"{DeleteFileStr}'{CurrentSourceInfo.fileName}'?", DeletingStr,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) != DialogResult.Yes)
                return;

		    try
		    {
		        // Only the file is removed; exceptions are logged with the file name.
		        File.Delete(CurrentSourceInfo.fullFileName);
		    }
		    catch (Exception ex)
		    {
		        ((AGInterfaces.IAutoGRAPHShell)AutoGraphShell).Logger.LogError("Не получилось удалить файл '" + CurrentSourceInfo.fileName, ex);
		    }
        }

        /// <summary>
        /// открываем файл источника или папку данных элемента
        /// </summary>
        void OpenElementFolder(object sender, ItemClickEventArgs e)
        {
            // When the current source file exists on disk, that file is opened and the method
            // returns; otherwise it falls back to the element's data folder.
            if (CurrentSourceInfo != null
                && !string.IsNullOrEmpty(CurrentSourceInfo.fullFileName)
                && File.Exists(CurrentSourceInfo.fullFileName))
            {
                Process.Start(StringDecoder.DecodeString("", 61054),
                    StringDecoder.DecodeString("", 57589) + "\"" + CurrentSourceInfo.fullFileName + "\"");
                return;
            }

            // The folder is found by the active element's serial number; without a serial number
            // or a data folder nothing is opened.
            var serialNo = ((AGInterfaces.IAutoGRAPHShell)AutoGraphShell).GetSerialNumber(GetActiveGuid());

            if (!serialNo.HasValue)
                return;

            var dataFolder = AutoGraphShell.GetDataFolder();

            if (string.IsNullOrEmpty(dataFolder))
                return;

            // The element folder is named by the serial number in a fixed format under the data
            // folder; when it doesn't exist, the data folder itself is opened.
            var elementFolder = Path.Combine(dataFolder, serialNo.Value.ToString(StringDecoder.DecodeString("", 58529)));

            Process.Start(StringDecoder.DecodeString("", 59735),
                "\"" + (Directory.Exists(elementFolder) ? elementFolder : dataFolder) + "\"");
        }

        #endregion

        #region Работа с виртуальными деревьями

        /// <summary>
        /// Ctrl+F has the same effect as clicking the Find item.
        /// </summary>
        void HandleFindKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.Control)
            {
                if (e.KeyCode == Keys.F)
                {
                    FindItem.PerformClick();
                }
            }
        }

        #endregion

        #region Управление контекстным меню

        /// <summary>
        /// Копирует серийный номер выбранного устройства в буфер обмена
        /// </summary>
        private void CopySerialNumber(object sender, ItemClickEventArgs e)
        {           
            // The clipboard is cleared first, so it ends up empty whenever the focused row has
            // nothing to copy.
            Clipboard.Clear();

            var val = treeList.GetRow(treeList.FocusedNode.Id) as ElementTreeListNode;
            
            //Параметр - берём его элемент
            if (val != null && val.Type == GroupNodeType.Parameter) 
            { 
                // For a parameter the serial number of its parent element is copied.
                val = treeList.GetRow(treeList.FocusedNode.ParentNode.Id) as ElementTreeListNode;
            } 

            if (val != null && val.SerialNo != null) 
            { 
                Clipboard.SetText(val.SerialNo.Value.ToString(CultureInfo.InvariantCulture)); 
            }
        }

        private void CopyOnlineParameter(object sender, ItemClickEventArgs e)
        {          
            Clipboard.Clear();

            ElementTreeListNode data = treeList.GetRow(treeList.FocusedNode.Id) as ElementTreeListNode;           

            if (data != null && data.Type == GroupNodeType.Parameter)
            {
                data = treeList.GetRow(treeList.FocusedNode.ParentNode.Id) as ElementTreeListNode;
            }

            // Rows without a serial number copy nothing, even when online info is present.
            if (data == null || data.SerialNo == null)
                return;

            if (data.onlineInfo != null)
            {
                // The raw value is taken from the final parameters by key; when the key is
                // missing, the default pair has a null Value and nothing is copied.
                var rawValue = data.onlineInfo.finalParams.FirstOrDefault(z => z.Key == SensorParams.RawValue).Value?.ToString();
                if (!string.IsNullOrWhiteSpace(rawValue))
                {
                    Clipboard.SetText(rawValue);
                }
            }
        }

        private void CopyCoordinates(object sender, ItemClickEventArgs e)
        {
            Clipboard.Clear();

            var item = treeList.GetRow(treeList.FocusedNode.Id) as ElementTreeListNode;

            //Параметр - берём его элемент
            if (item != null && item.Type == GroupNodeType.Parameter)
            {
                item = treeList.GetRow(treeList.FocusedNode.ParentNode.Id) as ElementTreeListNode;
            }

            if (item == null || item.SerialNo == null)
                return;

            if (item.onlineInfo != null)
            {
                var coords = item.onlineInfo.finalFields.Coords;
                
                // Coordinates are written as "latitude, longitude" in invariant culture, e.g.
                // 55.75 and 37.61 become "55.75, 37.61", whatever the user's decimal separator is.
                Clipboard.SetText($"{coords.latitude.ToString(CultureInfo.InvariantCulture)}, {coords.longitude.ToString(CultureInfo.InvariantCulture)}");
            }
        }

        #endregion

        // обновление списка 
        public void RefreshListVirtualTreeComboBox()
        {
            // Assigning the data source again makes the lookup editor pick up the current contents
            // of VirtualTrees.
            LookUpEditor.DataSource = VirtualTrees;
        }

    }
}
