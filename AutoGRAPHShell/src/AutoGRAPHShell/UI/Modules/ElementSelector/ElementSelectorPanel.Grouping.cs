/*
 * Manages the element selector's grouping menu and its column-editor links. ShowGroupEditor edits
 * the group list, stores it in the module ModDevCom settings and calls RebuildGroupItems.
 * RebuildGroupItems makes one check item per group in SourceSubMenu. Checking an item runs
 * OnGroupCheckChanged, which keeps that item as the only one checked, fills GroupingInfos and
 * ScrollIndex from the group, and refreshes the element tree. GroupItems, CheckItems,
 * GroupingInfos and SelectedRootGuid are shared by these methods. Checked is always set with
 * OnGroupCheckChanged detached, so setting it in code does not start the handler again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.ElementSelector;
using AutoGRAPHShell.UI;
using AutoGRAPHShell.UI.Extenders;
using AutoGRAPHShell.UI.StartForm;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using TKCommon;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Returns at once when the active element has no device param nodes. Otherwise it shows
        /// the editor as a modal dialog, and acts only when the dialog is accepted and the list
        /// differs from the current GroupItems.
        /// </summary>
        private void ShowGroupEditor(object sender, ItemClickEventArgs e)
        {
            AGInterfaces.IAutoGRAPHShell shell = (AGInterfaces.IAutoGRAPHShell)AutoGraphShell;
            DevPrmTreeListNode[] nodes = ((IDeviceSelectorProvider)shell.DeviceSelector).GetDevPrmTreeListNodes(GetActiveGuid(), DevPrmsType.All, ImagesSize.Small);
            if (nodes == null || !nodes.Any())
                return;

            GroupListEditor.LoadParams(GroupItems, nodes);
            // Tag marks the first showing. Only then is the editor placed at the mouse cursor.
            // Later showings start from the editor's last location.
            if (!(GroupListEditor.Tag is bool))
            {
                GroupListEditor.Left = Control.MousePosition.X;
                GroupListEditor.Top = Control.MousePosition.Y;
                GroupListEditor.Tag = true;
            }
            // Moves the editor's location so it fits inside the bounds of the screen that holds
            // this panel.
            GroupListEditor.Bounds = GraphicsExtenders.getCorrectedBounds(GroupListEditor.Bounds, BoundsSpecified.Location, Screen.GetBounds(this));
            GroupListEditor.ShowDialog();
            if (!GroupListEditor.DialogAccepted)
                return;
            if (InstalledModuleExtenders.settingsEquals(GroupItems, GroupListEditor.GroupItems))
                return;

            GroupItems = GroupListEditor.GroupItems;
            // Reads the inherited module-level settings and uses the first entry only if it is
            // ModDevComSettings. If it is missing or of another type, GroupItems changes in memory
            // and the menu is rebuilt, but nothing is saved and the scheme state is not refreshed.
            IAutoGRAPHSettings[] settings = shell.GetMySettings(SettingsType.ModDevCom, ElementType.Module, default(Guid), InheritType.Inherited);
            if (settings != null && settings.Length >= 1)
            {
                ModDevComSettings comSettings = settings[0] as ModDevComSettings;
                if (comSettings != null)
                {
                    comSettings.groupsList = GroupItems;
                    shell.SetMySettings(settings, SettingsType.ModDevCom, ElementType.Module, default(Guid));
                    AppState.RefreshSchemeState();
                }
            }
            RebuildGroupItems(true);
        }

        /// <summary>
        /// Does nothing unless FilterItem is checked. With no groups, it clears the grouping and
        /// calls the settings click handler with null args. Otherwise it runs OnGroupCheckChanged
        /// again for the first checked item.
        /// </summary>
        internal void SyncGroupingCheckState()
        {
            if (!FilterItem.Checked)
                return;

            if (GroupItems.Count == 0)
            {
                GroupingInfos.Clear();
                OnShowSettingsClick(FilterItem, null);
                return;
            }

            BarCheckItem checkedItem = CheckItems.FirstOrDefault(item => item.Checked);
            if (checkedItem != null)
            {
                checkedItem.CheckedChanged -= OnGroupCheckChanged;
                OnGroupCheckChanged(checkedItem, null);
                checkedItem.CheckedChanged += OnGroupCheckChanged;
            }
        }

        /// <summary>
        /// Adds each new check item before the link at the same index in
        /// SourceSubMenu.LinksPersistInfo, so that list needs at least as many entries as
        /// GroupItems. The group whose guid equals SelectedRootGuid is checked and loads the
        /// grouping. If none matches, the first group is selected.
        /// </summary>
        internal void RebuildGroupItems(bool clearItems)
        {
            if (clearItems)
            {
                // Before removal, each old item has its Tag cleared and its handler detached, so a
                // removed item can neither fire nor keep its group.
                foreach (BarCheckItem item in CheckItems)
                {
                    item.Tag = null;
                    item.CheckedChanged -= OnGroupCheckChanged;
                    barManager.Items.Remove(item);
                }
                CheckItems.Clear();
            }

            int index = 0;
            bool found = false;
            foreach (GroupItem groupItem in GroupItems)
            {
                BarCheckItem checkItem = new BarCheckItem(barManager);
                if (SelectedRootGuid == groupItem.GroupItemGuid)
                {
                    GroupingInfos.Clear();
                    if (groupItem.ParamsList != null)
                    {
                        foreach (string param in groupItem.ParamsList)
                        {
                            string name = param.Trim();
                            GroupingInfo info;
                            // After trimming, a param that starts and ends with the decoded
                            // markers loses its first and last characters and is flagged true. For
                            // example, a five-character name becomes its inner three characters.
                            // Other names are kept whole and flagged false. Blank results are
                            // dropped.
                            if (name.StartsWith(StringDecoder.DecodeString("", 57655)) && name.EndsWith(StringDecoder.DecodeString("", 61969)))
                                info = new GroupingInfo(name.Substring(1, name.Length - 2), true);
                            else
                                info = new GroupingInfo(name, false);
                            if (!string.IsNullOrWhiteSpace(info.paramNameOrAlias))
                                GroupingInfos.Add(info);
                        }
                    }
                    // ScrollIndex takes the group's GroupType.
                    ScrollIndex = groupItem.GroupType;
                    checkItem.Checked = true;
                    found = true;
                }
                // Each name is a decoded prefix followed by the item's zero-based position, so the
                // third item ends in "2".
                checkItem.Name = StringDecoder.DecodeString("", 59042) + index.ToString();
                checkItem.Caption = groupItem.caption;
                checkItem.Tag = groupItem;
                checkItem.CheckedChanged += OnGroupCheckChanged;
                CheckItems.Add(checkItem);
                SourceSubMenu.InsertItem(SourceSubMenu.LinksPersistInfo[index].Link, checkItem);
                index++;
            }

            // The fallback runs only when no group matched SelectedRootGuid and at least one item
            // exists. If the first group has a null ParamsList, no item is selected.
            if (found || !CheckItems.Any())
                return;

            GroupItem firstGroup = CheckItems[0].Tag as GroupItem;
            if (firstGroup == null || firstGroup.ParamsList == null)
                return;

            SelectedRootGuid = firstGroup.GroupItemGuid;
            GroupingInfos.Clear();
            foreach (string param in firstGroup.ParamsList)
            {
                string name = param.Trim();
                GroupingInfo info;
                if (name.StartsWith(StringDecoder.DecodeString("", 57655)) && name.EndsWith(StringDecoder.DecodeString("", 61969)))
                    info = new GroupingInfo(name.Substring(1, name.Length - 2), true);
                else
                    info = new GroupingInfo(name, false);
                if (!string.IsNullOrWhiteSpace(info.paramNameOrAlias))
                    GroupingInfos.Add(info);
            }
            ScrollIndex = firstGroup.GroupType;
            // The first item is checked with its handler detached, so no tree refresh happens
            // during a rebuild.
            CheckItems[0].CheckedChanged -= OnGroupCheckChanged;
            CheckItems[0].Checked = true;
            CheckItems[0].CheckedChanged += OnGroupCheckChanged;
        }

        /// <summary>
        /// Makes the menu act like radio buttons: it clears every item, then checks the sender,
        /// with each write made while the handler is detached. It also turns FilterItem on.
        /// </summary>
        private void OnGroupCheckChanged(object sender, ItemClickEventArgs e)
        {
            foreach (BarCheckItem item in CheckItems)
            {
                item.CheckedChanged -= OnGroupCheckChanged;
                item.Checked = false;
                item.CheckedChanged += OnGroupCheckChanged;
            }

            BarCheckItem senderItem = sender as BarCheckItem;
            senderItem.CheckedChanged -= OnGroupCheckChanged;
            senderItem.Checked = true;
            senderItem.CheckedChanged += OnGroupCheckChanged;
            GroupItem groupItem = senderItem.Tag as GroupItem;

            FilterItem.Checked = true;
            GroupingInfos.Clear();
            // When the group is null or has no params, GroupingInfos stays empty and
            // SelectedRootGuid keeps its old value.
            if (groupItem != null && groupItem.ParamsList != null)
            {
                SelectedRootGuid = groupItem.GroupItemGuid;
                foreach (string param in groupItem.ParamsList)
                {
                    string name = param.Trim();
                    GroupingInfo info;
                    if (name.StartsWith(StringDecoder.DecodeString("", 60461)) && name.EndsWith(StringDecoder.DecodeString("", 62746)))
                        info = new GroupingInfo(name.Substring(1, name.Length - 2), true);
                    else
                        info = new GroupingInfo(name, false);
                    if (!string.IsNullOrWhiteSpace(info.paramNameOrAlias))
                        GroupingInfos.Add(info);
                }
                ScrollIndex = groupItem.GroupType;
            }

            // The tree is refreshed only when an active element exists, that is, when its guid is
            // not Guid.Empty.
            if (GetActiveGuid() != Guid.Empty)
                RefreshElementTree(SettingsType.ElementSelector, ElementType.Device, AutoGraphShell, imagesContainer, false, true, ((AGInterfaces.IAutoGRAPHShell)AutoGraphShell).Guid, false);
        }

        /// <summary>
        /// Detaches the four handlers this panel attaches to ColumnsEditForm. Without this,
        /// attaching them again would make each handler run more than once per event.
        /// </summary>
        public void ClearEditFormEvents()
        {
            ColumnsEditForm.VisibleChanged -= OnEditFormVisibleChanged;
            ColumnsEditForm.OnChangePresets -= HandlePresetsChanged;
            ColumnsEditForm.OnSave -= SaveColumnSettings;
            ColumnsEditForm.OnHighlight -= SetColumnHeaderHighlight;
        }

        /// <summary>
        /// FixedColumns loads the default fixed columns and Empty uses an empty list. Any other
        /// preset keeps StatusColumns. Every preset still marks the panel dirty, rebuilds the
        /// columns and updates the form's column list.
        /// </summary>
        private void HandlePresetsChanged(ColumnsPresets preset)
        {
            if (preset == ColumnsPresets.FixedColumns)
                StatusColumns = ModDevComSettings.defFixedColumns();
            else if (preset == ColumnsPresets.Empty)
                StatusColumns = new List<AGStatusColumnInfo>();

            IsDirty = true;
            RebuildColumns();
            ColumnsEditForm.UpdateColumnsAndChecked();
        }

        /// <summary>
        /// Runs only while the form is visible. It builds the column list from elementGuid, not
        /// from GetActiveGuid.
        /// </summary>
        private void UpdateEditFormColumns()
        {
            if (ColumnsEditForm == null || !ColumnsEditForm.Visible)
                return;

            AGInterfaces.IAutoGRAPHShell shell = (AGInterfaces.IAutoGRAPHShell)AutoGraphShell;
            DevPrmTreeListNode[] nodes = ((IDeviceSelectorProvider)shell.DeviceSelector).GetDevPrmTreeListNodes(elementGuid, DevPrmsType.All, ImagesSize.Small);
            DevPrmsGroupInfo[] groups = ((AGInterfaces.UI.ModuleProviders.IDeviceSelectorProvider)shell.DeviceSelector).GetDevPrmsGroupInfoArray(elementGuid, DevPrmsType.All, ImagesSize.Small);
            ColumnsEditForm.ChangeColumns(treeList, nodes, groups, ElementImages);
        }

        /// <summary>
        /// Uses the AGStatusColumnInfo already in the column's Tag and writes the current width
        /// into that same object. A new info is made only when the Tag holds none.
        /// </summary>
        private AGStatusColumnInfo CreateColumnInfo(TreeListColumn column)
        {
            AGStatusColumnInfo info = column.Tag as AGStatusColumnInfo;
            if (info == null)
                info = new AGStatusColumnInfo();
            info.width = column.Width;
            return info;
        }

        /// <summary>
        /// The ShowMonitoringItem check state always follows the form's visibility, and the columns
        /// are rebuilt each time the form is hidden.
        /// </summary>
        private void OnEditFormVisibleChanged(object sender, EventArgs e)
        {
            ShowMonitoringItem.Checked = ColumnsEditForm.Visible;
            if (!ColumnsEditForm.Visible)
                RebuildColumns();
        }

        /// <summary>
        /// Lists the columns in VisibleIndex order and skips any column whose Tag is not an
        /// AGStatusColumnInfo. AllColumnInfos is replaced even when the ModDevInd settings are
        /// missing and nothing is saved.
        /// </summary>
        private void SaveColumnSettings()
        {
            AllColumnInfos = new List<AGStatusColumnInfo>();
            foreach (TreeListColumn column in treeList.Columns.OrderBy(c => c.VisibleIndex))
            {
                if (column.Tag is AGStatusColumnInfo)
                    AllColumnInfos.Add(CreateColumnInfo(column));
            }

            AGInterfaces.IAutoGRAPHShell shell = (AGInterfaces.IAutoGRAPHShell)AutoGraphShell;
            IAutoGRAPHSettings[] settings = shell.GetMySettings(SettingsType.ModDevInd, ElementType.Module, default(Guid), InheritType.Inherited);
            if (settings == null || settings.Length < 1)
                return;

            ModDevIndSettings indSettings = settings[0] as ModDevIndSettings;
            if (indSettings != null)
            {
                indSettings.bands = AllColumnInfos;
                shell.SetMySettings(settings, SettingsType.ModDevInd, ElementType.Module, default(Guid));
            }
        }
    }
}
