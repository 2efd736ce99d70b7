/*
 * Keeps the grouping menu of the selector panel and the status-column editor in step with the
 * panel's state. Each entry of GroupItems becomes a BarCheckItem in ElementMenuItem whose Tag
 * holds its GroupItem; choosing one parses its ParamsList into GroupingInfos, sets GroupType and
 * LastGroupingGuid, and calls sva when an active guid exists. ShowGroupEditor edits the group set,
 * writes it to the DeviceSelector settings and rebuilds the menu, which re-selects the item
 * matching LastGroupingGuid. Checked states are set with OnGroupItemClick detached, so changes
 * made in code do not re-enter the handler. The column-editor handlers swap column presets and
 * rebuild columns when the editor closes.
 */
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Columns;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.Extenders;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.Modules.ElementSelector;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.ElementSelector
{
    /// <summary>
    /// Панель выбранных элементов, подключаемая к TabbedTreeListControl.<para>
    /// Панель TreeList и расширения для нее: группировки и столбцы состояния.</para>
    /// </summary>
    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Открывает редактор группировок и сохраняет измененный набор группировок в настройках.</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowGroupEditor(object sender, ItemClickEventArgs e)
        {
            // The editor is fed the parameter nodes of the active element; with no nodes it is not
            // opened at all.
            var nodes = ((IDeviceSelectorProvider)Shell.DeviceSelector).GetDevPrmTreeListNodes(ResolveActiveGuid(), DevPrmsType.Programs, ImagesSize.Small);
            if (nodes == null || !nodes.Any()) return;

            src.LoadParams(GroupItems, nodes);
            Point position;
            // A bool in src.Tag marks that the dialog has been placed once: the first time it
            // opens at the mouse, later it keeps its last location.
            if (!(src.Tag is bool))
            {
                position = MousePosition;
                src.Top = position.Y;
                position = MousePosition;
                src.Left = position.X;
                src.Tag = true;
            }
            // Whatever the location, the bounds are passed through getCorrectedBounds with the
            // bounds of the screen holding this panel.
            src.Bounds = GraphicsExtenders.getCorrectedBounds(src.Bounds, BoundsSpecified.Location, Screen.GetBounds(this));

            src.ShowDialog();
            if (!src.DialogAccepted) { return; }

            // An unchanged group set ends here, so settings are neither written nor the menu
            // rebuilt.
            if (!InstalledModuleExtenders.settingsEquals(GroupItems, src.GroupItems)) { GroupItems = src.GroupItems; } else { return; }

            // Only the first settings object is updated, and only when it is a ModDevComSettings;
            // the whole array is then written back.
            var settings = Shell.GetMySettings(SettingsType.DeviceSelector, ElementType.ElementSelector, Guid.Empty, InheritType.Inherit);
            if (settings != null && settings.Length >= 1)
            {
                var devSettings = settings[0] as ModDevComSettings;
                if (devSettings != null)
                {
                    devSettings.groupsList = GroupItems;
                    Shell.SetMySettings(settings, SettingsType.DeviceSelector, ElementType.ElementSelector, Guid.Empty);
                }
            }
            // Old menu items are removed before the new set is built, so items of deleted groups
            // cannot stay in the menu.
            RebuildGroupMenu(true);
        }

        /// <summary>
        /// Синхронизирует выбор группировки с отмеченным пунктом меню.</summary>
        internal void SyncGroupSelection()
        {
            // With grouping switched off there is nothing to restore.
            if (!GroupingItem.Checked) { return; }

            // Grouping on but no groups defined: the grouping list is emptied and the grouping
            // item is passed to OnSettingsItemClicked.
            if (GroupItems.Count == 0 && GroupingItem.Checked)
            {
                GroupingInfos.Clear();
                OnSettingsItemClicked(GroupingItem, null);
                return;
            }

            BarCheckItem checkedItem;
            // The first checked item has its grouping applied again through OnGroupItemClick.
            if ((checkedItem = CheckItems.FirstOrDefault(item => item.Checked)) != null)
            {
                checkedItem.CheckedChanged -= OnGroupItemClick;
                OnGroupItemClick(checkedItem, null);
                checkedItem.CheckedChanged += OnGroupItemClick;
            }
        }

        /// <summary>
        /// Заново формирует пункты меню группировок и восстанавливает выбранную группировку.<para>
        /// Если выбранная группировка не найдена, отмечается первая из имеющихся.</para></summary>
        /// <param name="clearItems">если true, ранее созданные пункты меню группировок удаляются</param>
        internal void RebuildGroupMenu(bool clearItems)
        {
            // Removing items also detaches the handler and drops the Tag, so removed items keep no
            // link to their GroupItem.
            if (clearItems)
            {
                foreach (BarCheckItem item in CheckItems)
                {
                    item.CheckedChanged -= OnGroupItemClick;
                    ((BarItem)item).Tag = null;
                    MenuBarManager.Items.Remove(item);
                }
                CheckItems.Clear();
            }

            // index numbers the item names and selects the link before which each item is
            // inserted, so the items keep the order of GroupItems.
            int index = 0; var found = false;
            foreach (var groupItem in GroupItems)
            {
                var checkItem = new BarCheckItem(MenuBarManager);
                // If several groups share LastGroupingGuid, each is checked and the last one's
                // parameters stay in GroupingInfos.
                if (LastGroupingGuid == groupItem.GroupItemGuid)
                {
                    GroupingInfos.Clear();
                    if (groupItem.ParamsList != null)
                    {
                        foreach (var param in groupItem.ParamsList)
                        {
                            var text = param.Trim();
                            GroupingInfo info;
                            // A parameter wrapped in brackets is stored without them and flagged
                            // true; for example "[Speed]" gives ("Speed", true), " Driver " gives
                            // ("Driver", false), and "[]" gives an empty name that is skipped.
                            if (!text.StartsWith(@"[") || !text.EndsWith(@"]"))
                            {
                                info = new GroupingInfo(text, false);
                            }
                            else  info = new GroupingInfo(text.Substring(1, text.Length - 2), true);

                            if (!string.IsNullOrWhiteSpace(info.paramNameOrAlias)) { GroupingInfos.Add(info); }
                        }
                    }
                    GroupType = groupItem.GroupType;
                    // Checked is set before the handler is attached, so marking the restored item
                    // does not fire OnGroupItemClick.
                    checkItem.Checked = true;
                    found = true;
                }

                checkItem.Name = @"Dev_grouping_item" + index;
                CheckItems.Add(checkItem);
                checkItem.Caption = groupItem.caption;
                ((BarLinkContainerItem)ElementMenuItem).InsertItem(((BarLinkContainerItem)ElementMenuItem).LinksPersistInfo[index].Link, checkItem);
                checkItem.CheckedChanged += OnGroupItemClick;
                ((BarItem)checkItem).Tag = groupItem;
                index++;
            }
        
            // When no group matched, the first one is adopted, but only if its ParamsList is not
            // null; otherwise nothing is checked and LastGroupingGuid stays as it was.
            if (!found && CheckItems.Any() && ((BarItem)CheckItems[0]).Tag is GroupItem firstGroup && firstGroup.ParamsList != null)
            {
                LastGroupingGuid = firstGroup.GroupItemGuid;
                GroupingInfos.Clear();
                foreach (var param in firstGroup.ParamsList)
                {
                    var text = param.Trim();
                    GroupingInfo info;
                    if (!text.StartsWith(@"[") || !text.EndsWith(@"]"))
                    {
                        info = new GroupingInfo(text, false);
                    }
                    else  info = new GroupingInfo(text.Substring(1, text.Length - 2), true);
                    if (!string.IsNullOrWhiteSpace(info.paramNameOrAlias)) { GroupingInfos.Add(info); }
                }
                GroupType = firstGroup.GroupType;
                // The handler is detached so the fallback only sets state and does not run
                // OnGroupItemClick.
                CheckItems[0].CheckedChanged -= OnGroupItemClick;
                CheckItems[0].Checked = true;
                CheckItems[0].CheckedChanged += OnGroupItemClick;
            }
        }

        /// <summary>
        /// Обработка выбора группировки в меню</summary>
        /// <param name="sender">BarCheckItem item</param>
        /// <param name="e"></param>
        private void OnGroupItemClick(object sender, ItemClickEventArgs e)
        {
            // Every item is unchecked and the sender rechecked, all with the handler detached, so
            // one item is checked at a time and clicking the checked item again leaves it checked.
            foreach (var item in CheckItems)
            {
                item.CheckedChanged -= OnGroupItemClick;
                item.Checked = false;
                item.CheckedChanged += OnGroupItemClick;
            }
            (sender as BarCheckItem).CheckedChanged -= OnGroupItemClick;
            (sender as BarCheckItem).Checked = true;
            (sender as BarCheckItem).CheckedChanged += OnGroupItemClick;

            var groupItem = ((BarItem)sender).Tag as GroupItem;
            GroupingItem.Checked = true;
            // The list is cleared even when the item has no GroupItem or no ParamsList, leaving
            // grouping on with no parameters; LastGroupingGuid changes only when ParamsList
            // exists.
            GroupingInfos.Clear();
            if (groupItem != null)
            {
                if (groupItem.ParamsList != null)
                {
                    LastGroupingGuid = groupItem.GroupItemGuid;
                    foreach (var param in groupItem.ParamsList)
                    {
                        var text = param.Trim();
                        GroupingInfo info;
                        if (!text.StartsWith(@"[") || !text.EndsWith(@"]"))
                        {
                            info = new GroupingInfo(text, false);
                        }
                        else  info = new GroupingInfo(text.Substring(1, text.Length - 2), true);
                        if (!string.IsNullOrWhiteSpace(info.paramNameOrAlias)) { GroupingInfos.Add(info); }
                    }
                    GroupType = groupItem.GroupType;
                }
            }
            // With no active element (Guid.Empty) sva is not called.
            if (ResolveActiveGuid() != Guid.Empty)  sva(SettingsType.Columns, ElementType.TabbedElementsTreeLists, Shell, ImageStore, false, true, Shell.Guid, false);
        }

        /// <summary>
        /// Отписка от событий окна редактирования столбцов.</summary>
        public void ClearEditFormEvents()
        {
            // Detaching is harmless if a handler was not attached, but ColumnsEditForm itself must
            // exist.
            ColumnsEditForm.VisibleChanged -= OnColumnsEditVisibleChanged;
            ColumnsEditForm.OnChangePresets -= OnColumnsPresetChanged;
            ColumnsEditForm.OnSave -= LoadStatusColumns;
            ColumnsEditForm.OnHighlight -= SetColumnHeaderHighlight;
        }

        /// <summary>
        /// Применяет выбранную заготовку набора столбцов состояния и перестраивает столбцы.</summary>
        /// <param name="preset">выбранная заготовка</param>
        private void OnColumnsPresetChanged(ColumnsPresets preset)
        {
            // Presets other than these two leave StatusColumns as they are, yet still mark columns
            // as initialized and rebuild them.
            switch (preset)
            {
                case ColumnsPresets.Programs:
                    StatusColumns = ModDevComSettings.defFixedColumns();
                break;
                case ColumnsPresets.Empty:
                    StatusColumns = new List<AGStatusColumnInfo>();
                break;
            }
            ColumnsInitialized = true;

            RebuildColumns();
            // The editor is updated after the rebuild so its checks reflect the new column set.
            ColumnsEditForm.UpdateColumnsAndChecked();
        }

        private void RefreshColumnsEditor()
        {
            // A hidden editor is skipped; its changes are applied when it closes through
            // OnColumnsEditVisibleChanged.
            if (ColumnsEditForm != null && ColumnsEditForm.Visible)
            {
                DevPrmTreeListNode[] nodes; DevPrmsGroupInfo[] groups;
                // Nodes and groups come from DeviceGuid, not from ResolveActiveGuid.
                nodes = ((IDeviceSelectorProvider)Shell.DeviceSelector).GetDevPrmTreeListNodes(DeviceGuid, DevPrmsType.Programs, ImagesSize.Small);
                groups = Shell.DeviceSelector.GetDevPrmsGroupInfoArray(DeviceGuid, DevPrmsType.Programs, ImagesSize.Small);

                ColumnsEditForm.ChangeColumns(ElementTree, nodes, groups, IconList);
            }
        }

        /// <summary>
        /// Описание столбца состояния по столбцу дерева с его текущей шириной.</summary>
        /// <param name="column"></param>
        /// <returns></returns>
        private AGStatusColumnInfo CreateStatusColumn(TreeListColumn column)
        {
            // An existing Tag object is reused and changed in place; a column tagged with width 80
            // and resized to 120 returns that same object with width 120.
            var info = column.Tag as AGStatusColumnInfo ?? new AGStatusColumnInfo();
            info.width = column.Width;
            return info;
        }

        /// <summary>
        ///  Кнопка "Показать/Скрыть Предопределенные колонки".</summary>
        private void OnColumnsEditVisibleChanged(object sender, EventArgs e)
        {
            // The toggle button mirrors the editor's visibility, and closing the editor rebuilds
            // the columns from the edited set.
            ColumnsEditItem.Checked = ColumnsEditForm.Visible;
            if (!ColumnsEditForm.Visible)
                RebuildColumns();
        }
    }
}
